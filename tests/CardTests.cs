/*
 * Tests the card deck and the painting brush by driving the host with text commands. Each test
 * starts a fresh game with NewGame, then sets deck, map or tile state directly on the components
 * it finds. It presses buttons, moves sliders or clicks cells through Do, and asserts on fields of
 * CardDeck, KingdomEditor and KingdomMapController. Draw fixes the next card by replacing the deck
 * with one weight-1 card before pressing DrawCard. Tile and TileColor read a cell's data and
 * colour back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GameText;
using UnityEngine;
using Xunit;

public class CardTests : GameTest
{
    [Fact]
    public void WeightSlidersAndConfirmBuildTheDeckAndSetThePower()
    {
        NewGame();
        // Slider i is set to i + 10, and the deck must keep the slider order. For example, "bc" at
        // index 8 is set to 18, so card 8 must have weight 18.
        string[] sliders = { "le", "me", "se", "s", "ss", "u", "nn", "nl", "bc" };
        for (int i = 0; i < 9; i++)
        {
            Do("set CardWeightPanel." + sliders[i] + "Slider " + (i + 10));
        }
        // The draw slider value of 50 must end up as both normalPower and maxPower once
        // confirmWeights is pressed. Confirming must also leave the exit overlay hidden.
        Do("set CardWeightPanel.drawSlider 50", "press confirmWeights");

        List<Card> deck = Find<CardDeck>().allCards;
        Assert.Equal(9, deck.Count);
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(i + 10, deck[i].weight);
        }
        // The last slider's card is the one named by GetString26, which ties the slider order to
        // specific cards.
        Assert.Equal(StringTable.GetString26(), deck[8].cardName);
        Assert.Equal(50, Find<KingdomEditor>().normalPower);
        Assert.Equal(50, Find<KingdomEditor>().maxPower);
        Assert.False(Find<InGameMenu>().exitObject.activeSelf);
    }

    [Fact]
    public void TheDrawNeverPicksAZeroWeightAndSetsThePowerByCard()
    {
        NewGame();
        CardDeck card = Find<CardDeck>();
        KingdomEditor brush = Find<KingdomEditor>();
        // Only the middle card has a non-zero weight, so every one of the 20 draws must pick it.
        // turnCount must rise by one on each press.
        card.allCards = new List<Card>
        {
            new Card { cardName = StringTable.GetString23(), weight = 0 },
            new Card { cardName = StringTable.GetString19(), weight = 1 },
            new Card { cardName = StringTable.GetString26(), weight = 0 },
        };
        for (int i = 1; i <= 20; i++)
        {
            Do("press DrawCard");
            Assert.Equal(StringTable.GetString19(), card.cardName);
            Assert.Equal(i, card.turnCount);
        }

        // Each name pairs with the colorPower at the same index: 1000 and 250 alternate, and the
        // GetString26 card gives 0.
        string[] names = { StringTable.GetString18(), StringTable.GetString20(), StringTable.GetString21(), StringTable.GetString22(), StringTable.GetString26() };
        float[] powers = { 1000, 250, 1000, 250, 0 };
        for (int i = 0; i < names.Length; i++)
        {
            Draw(names[i]);
            Assert.Equal(powers[i], brush.colorPower);
        }
        Assert.False(card.nextTurn);

        // With an empty deck, pressing DrawCard must leave turnCount at 25. That is the 20 loop
        // draws plus the 5 named draws, so no turn is counted for this press.
        card.allCards.Clear();
        Do("press DrawCard");
        Assert.Equal(25, card.turnCount);
    }

    [Fact]
    public void PaintCostFollowsTraitsTerrainAndProtectionAndEmptyPowerEndsTheTurn()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        KingdomEditor brush = Find<KingdomEditor>();
        // Drawing this card fills colorPower up to normalPower, which gives the paint cases below
        // a known budget.
        Draw(StringTable.GetString18());
        // trait, land, owner, origin, terrain, protected, cost
        object[,] cases =
        {
            { "warlord", "grass", 2, 2, 0, false, 5f },
            { "warlord", "grass", 2, 2, 0, true, 13f },
            { "merchant", "sand", 2, 1, 1, true, 14f },
            { "neutral", "water", 0, 1, 2, true, 1f },
            { "mercenary", "sand", 0, 0, 2, false, 7f },
            { "politician", "water", 0, 1, 0, false, 4f },
        };
        // For each row, kingdom 1's leader and terrain traits are overwritten, and tile (i, 0)
        // gets the row's owner, origin, terrain and protection. The cost is the drop in colorPower
        // from one left click. The first two rows differ only in protection, costing 5 and 13, so
        // protection adds 8 in that setup. Every clicked tile must end up owned by kingdom 1.
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            map.leaderTraits[1] = (string)cases[i, 0];
            map.terrainTraits[1] = (string)cases[i, 1];
            TileData tile = Tile(i, 0);
            tile.kingdomIndex = (int)cases[i, 2];
            tile.originIndex = (int)cases[i, 3];
            tile.terrainIndex = (int)cases[i, 4];
            tile.isProtected = (bool)cases[i, 5];
            float before = brush.colorPower;
            Do("mouse 0 " + i + " 0");
            Assert.Equal((float)cases[i, 6], before - brush.colorPower);
            Assert.Equal(1, tile.kingdomIndex);
        }

        // With 1 power left, a click must set nextTurn and reset selectedNation to 0. After a
        // wait, a further click must leave power at 0 and tile (11, 10) with kingdom 0.
        brush.colorPower = 1;
        Do("mouse 0 10 10");
        Assert.True(Find<CardDeck>().nextTurn);
        Assert.Equal(0, brush.selectedNation);
        Do("wait", "mouse 0 11 10");
        Assert.Equal(0, brush.colorPower);
        Assert.Equal(0, Tile(11, 10).kingdomIndex);
    }

    [Fact]
    public void SplitConquersOnlyThePickedNationsTilesAtOnePowerEach()
    {
        NewGame();
        // This card opens the nation panel, so Found creates a second nation, Brittany.
        Draw(StringTable.GetString24());
        Found("Brittany");
        Own(5, 5, 1);
        Do("mouse 0 5 5");
        // After the click on kingdom 1's tile, this draw must record kingdom 1 as splitNation.
        Draw(StringTable.GetString22());
        KingdomEditor brush = Find<KingdomEditor>();
        Assert.Equal(1, brush.splitNation);

        // Tile (5, 5) belongs to kingdom 1 and must switch to kingdom 2. Tile (9, 9) belongs to no
        // kingdom and must stay at 0. Power drops from 250 to 249, one point for the single
        // converted tile.
        Do("mouse 0 5 5", "mouse 0 9 9");
        Assert.Equal(2, Tile(5, 5).kingdomIndex);
        Assert.Equal(0, Tile(9, 9).kingdomIndex);
        Assert.Equal(249, brush.colorPower);
    }

    [Fact]
    public void TheUniteButtonAnnexesThePickedNation()
    {
        NewGame();
        Draw(StringTable.GetString24());
        Found("Brittany");
        Own(5, 5, 1);
        Own(8, 8, 2);
        // A right click selects kingdom 1. After a wait, a left click picks kingdom 2's tile as
        // the other party before the card is drawn.
        Do("mouse 1 5 5", "wait", "mouse 0 8 8");
        Draw(StringTable.GetString23());
        KingdomEditor brush = Find<KingdomEditor>();
        Assert.True(brush.uniteButton.activeSelf);

        // Uniting must move kingdom 2's tile to kingdom 1 and repaint it in kingdom 1's colour. It
        // must also set hasUnited and hide the button again.
        Do("press uniteNations");
        Assert.Equal(1, Tile(8, 8).kingdomIndex);
        Assert.Equal(Find<KingdomMapController>().kingdomColors[1], TileColor(8, 8));
        Assert.True(Find<CardDeck>().hasUnited);
        Assert.False(brush.uniteButton.activeSelf);
    }

    [Fact]
    public void ACastleIsPlacedNamedAndProtectsItsOwnersLandNearby()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        // The three owned cells sit on row 5 at distances 0, 15 and 25 from the click. Only the
        // 15-cell one must end up protected.
        Own(5, 5, 1);
        Own(20, 5, 1);
        Own(30, 5, 1);
        Draw(StringTable.GetString26());
        Do("mouse 0 5 5");
        Assert.True(map.nameCity.activeSelf);
        // The escape handler stays disabled while the city-name panel is open, and is enabled
        // again after naming.
        Assert.False(map.escapeHandler.enabled);

        Do("set KingdomMapController.cityNameInput Camelot", "press NameCity");
        // The typed name must appear on the city's marker label and as the name of the first fort.
        Transform label = map.markers.transform.Find(map.city.name).Find(StringTable.GetString919()).Find(StringTable.GetString920());
        Assert.Equal("Camelot", label.GetComponent<TMPro.TMP_Text>().text);
        Assert.Equal("Camelot", map.forts[0].name);
        Assert.True(map.escapeHandler.enabled);
        Assert.True(Find<CardDeck>().isBuilt);
        Assert.True(Tile(20, 5).isProtected);
        Assert.False(Tile(30, 5).isProtected);

        Draw(StringTable.GetString18());
        // Standard error is swapped for a StringWriter around one wait frame after the next draw,
        // then restored. That frame must write nothing containing "C2".
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        Do("wait");
        Console.SetError(error);
        Assert.DoesNotContain("C2", log.ToString());
    }

    [Fact]
    public void ZonesCoverACircleAndAFortClearsOtherKingdomsProtection()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        // The city zone has radius 2, centred on (10, 10). (11, 11) is about 1.41 away and (12,
        // 10) is exactly 2, so both are inside, boundary included. (12, 11) is about 2.24 away, so
        // it stays out.
        map.ProtectCityZone(new Vector3Int(10, 10, 0), 2, 0);
        Assert.True(Tile(11, 11).isProtected);
        Assert.True(Tile(12, 10).isProtected);
        Assert.False(Tile(12, 11).isProtected);

        Own(10, 10, 1);
        // The fort sits on kingdom 1's tile and must protect it. (11, 11) was protected by the
        // city zone but is not kingdom 1's land, so it must lose that protection.
        map.ProtectFortZone(new Vector3Int(10, 10, 0), 1);
        Assert.True(Tile(10, 10).isProtected);
        Assert.False(Tile(11, 11).isProtected);
    }

    [Fact]
    public void AssigningAnUnknownKingdomLeavesTheTile()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        // After NewGame only kingdom 1 exists, so neither 2 nor -1 is a known kingdom. The tile
        // must keep owner 0 and its white colour.
        map.AssignTileKingdom(new Vector3Int(5, 5, 0), 2, 1, 1);
        map.AssignTileKingdom(new Vector3Int(5, 5, 0), -1, 1, 1);
        Assert.Equal(0, Tile(5, 5).kingdomIndex);
        Assert.Equal(Color.white, TileColor(5, 5));
    }
}
