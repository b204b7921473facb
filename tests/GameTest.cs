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

    /// <summary>Opens a map from the start menu and founds a nation there.</summary>
    protected static void NewGame(string nation = "Avalon")
    {
        Do("press newGame", "press loadBrit", "set CardDeck.nationNameInput " + nation, "click InGameMenu.stopMove", "click InGameMenu.startCreate", "key Return");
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
