/*
 * Plays whole turns end to end. One test founds a nation, draws a card and paints a tile. The
 * other also saves the game, returns to the start menu and loads the save back.
 */
using System.IO;
using GameText;
using UnityEngine;
using Xunit;

public class TurnTests : GameTest
{
    [Fact]
    public void NewGameFoundsANationThenDrawsAnExpandCardAndPaintsIt()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        KingdomEditor brush = Find<KingdomEditor>();
        CardDeck card = Find<CardDeck>();
        Assert.Equal("Avalon", map.kingdomNames[1]);
        Assert.Equal(1, brush.selectedNation);
        Assert.False(card.nationPanel.activeSelf);

        // Drawing this card shows its name and fills colorPower to normalPower. One click must
        // paint (5, 5) in kingdom 1's colour and spend some of that power.
        Draw(StringTable.GetString18());
        Assert.Equal(StringTable.GetString18(), card.cardText.text);
        Assert.Equal(brush.normalPower, brush.colorPower);
        Do("mouse 0 5 5");
        Assert.Equal(1, Tile(5, 5).kingdomIndex);
        Assert.Equal(map.kingdomColors[1], TileColor(5, 5));
        Assert.True(brush.colorPower < brush.normalPower);
    }

    [Fact]
    public void ASavedGameShowsInTheLoadListAndLoadsWithItsState()
    {
        NewGame();
        Draw(StringTable.GetString18());
        Do("mouse 0 5 5", "set SaveService.saveNameInput first", "click InGameMenu.stopMove", "click InGameMenu.startSaving", "key Return");
        // The save lands in this test's own folder, named from the typed input plus ".json".
        Assert.True(File.Exists(Path.Combine(saves, "first.json")));
        Color color = TileColor(5, 5);

        Do("click InGameMenu.MainMenu", "press loadGames", "press first");
        KingdomMapController map = Find<KingdomMapController>();
        // After loading, the names must be exactly "none" and "Avalon", and the tile owner, tile
        // colour and card text must be restored.
        Assert.Equal(new[] { "none", "Avalon" }, map.kingdomNames);
        Assert.Equal(1, Tile(5, 5).kingdomIndex);
        Assert.Equal(color, TileColor(5, 5));
        Assert.Equal(StringTable.GetString18(), Find<CardDeck>().cardText.text);
    }
}
