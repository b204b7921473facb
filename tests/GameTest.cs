using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host on the start menu with an empty save folder of its own, and plays
/// the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saves = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Host.Start(saves);
    }

    public void Dispose()
    {
        Directory.Delete(saves, true);
    }

    protected static T Find<T>() where T : Component => Host.Find<T>();

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Host.Run(command);
        }
    }

    /// <summary>Opens a map from the start menu and founds a nation there, kingdom 1.</summary>
    protected static void NewGame()
    {
        Do("press newGame", "press loadBrit");
        Found("Avalon");
    }

    /// <summary>Types a name into the open nation panel and presses Return.</summary>
    protected static void Found(string nation)
    {
        Do("set CardDeck.nationNameInput " + nation, "click InGameMenu.stopMove", "click InGameMenu.startCreate", "key Return");
    }

    /// <summary>Gives the cell to a kingdom, of that kingdom's origin and leader.</summary>
    protected static void Own(int x, int y, int kingdom)
    {
        Find<KingdomMapController>().AssignTileKingdom(new Vector3Int(x, y, 0), kingdom, kingdom, kingdom);
    }

    /// <summary>Leaves only the named card in the deck and draws it.</summary>
    protected static void Draw(string cardName)
    {
        Find<CardDeck>().allCards = new List<Card> { new Card { cardName = cardName, weight = 1 } };
        Do("press DrawCard");
    }

    protected static Color TileColor(int x, int y) => Find<UnityEngine.Tilemaps.Tilemap>().GetColor(new Vector3Int(x, y, 0));
    protected static TileData Tile(int x, int y) => Find<KingdomMapController>().tileDataDict[new Vector3Int(x, y, 0)];
}
