/*
 * Tests the start menu and the in-game menu, starting from the host's start menu. It covers panel
 * switching, scene-loading handlers, quitting, the Escape overlay and loading saves. Tests that
 * need a map call NewGame or a load handler themselves. Others restart the host with Host.Start to
 * see start-up behaviour.
 */
using System.IO;
using GameText;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartMenuPanelsOpenAndClose()
    {
        MainMenuController menu = Find<MainMenuController>();
        Do("press newGame");
        Assert.True(menu.newGamePanel.activeSelf);
        Assert.False(menu.mainMenuPanel.activeSelf);
        Do("press Back", "press loadGames");
        Assert.True(menu.loadGamePanel.activeSelf);
        Assert.False(menu.newGamePanel.activeSelf);
        Do("press Back");
        Assert.True(menu.mainMenuPanel.activeSelf);
        Assert.False(menu.loadGamePanel.activeSelf);
    }

    [Fact]
    public void MapHandlersLoadTheirScenes()
    {
        // Each handler name pairs with the scene it must make active, and every one of those
        // scenes must contain a KingdomMapController.
        string[,] handlers =
        {
            { "loadBrit", StringTable.GetString50() }, { "loadMidE", StringTable.GetString111() },
            { "loadAsia", StringTable.GetString250() }, { "loadMedi", StringTable.GetString474() },
            { "loadCar", StringTable.GetString716() }, { "LoadNewGameScene", StringTable.GetString883() },
        };
        for (int i = 0; i < handlers.GetLength(0); i++)
        {
            // The host is restarted before each handler, so each load begins from the start menu.
            Host.Start(saves);
            Do("click MainMenuController." + handlers[i, 0]);
            Assert.Equal(handlers[i, 1], SceneManager.GetActiveScene().name);
            Assert.NotNull(Find<KingdomMapController>());
        }
    }

    [Fact]
    public void QuitEndsTheGameAndMobileStartsQuitAtOnce()
    {
        Do("press QuitMenuItem");
        Assert.True(Application.hasQuit);

        // On Android, starting the host must quit at once. The finally block restores LinuxPlayer
        // so later tests in the same process start normally.
        Application.platform = RuntimePlatform.Android;
        try
        {
            Host.Start(saves);
            Assert.True(Application.hasQuit);
        }
        finally
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
        }
    }

    [Fact]
    public void EscapeTogglesTheOverlayAndItsButtonsOpenTheirPanels()
    {
        NewGame();
        InGameMenu menu = Find<InGameMenu>();
        // After NewGame the exit overlay is visible, and Escape hides it.
        Assert.True(menu.exitObject.activeSelf);
        Do("key Escape");
        Assert.False(menu.exitObject.activeSelf);
        Do("key Escape", "press Save");
        Assert.True(menu.saveMenu.activeSelf);
        Assert.False(menu.exitMenu.activeSelf);
        Do("press Back", "press Load");
        Assert.True(menu.loadMenu.activeSelf);
        Do("press Back", "press Weights");
        Assert.True(menu.weightMenu.activeSelf);
        // The two Escapes close the weight menu and reopen the overlay, so MainMenu can be pressed
        // to return to the start menu.
        Do("key Escape", "key Escape", "press MainMenu");
        Assert.NotNull(Find<MainMenuController>());
    }

    [Fact]
    public void TheInGameLoadListLoadsASave()
    {
        NewGame();
        Own(5, 5, 1);
        Do("set SaveService.saveNameInput first", "click InGameMenu.stopMove", "click InGameMenu.startSaving", "key Return");
        KingdomMapController before = Find<KingdomMapController>();
        // This name change is made only in memory after saving. Loading "first" must give a new
        // controller instance with the saved name and tile owner.
        before.kingdomNames[1] = "Changed";

        Do("press Load", "press first");
        KingdomMapController after = Find<KingdomMapController>();
        Assert.NotSame(before, after);
        Assert.Equal("Avalon", after.kingdomNames[1]);
        Assert.Equal(1, Tile(5, 5).kingdomIndex);
    }

    [Fact]
    public void AMissingSaveReadsAsNullAndItsButtonLoadsNothing()
    {
        // ghost.json is written before Host.Start so its button is listed. Reading an unlisted
        // name must return null.
        File.WriteAllText(Path.Combine(saves, "ghost.json"), "{}");
        Host.Start(saves);
        Assert.Null(Find<SaveLoadMenu>().ReadSaveGame("missing"));

        // The file is removed before its button is pressed. The load must then do nothing: the
        // game stays on the start menu and loadedGameData stays null.
        File.Delete(Path.Combine(saves, "ghost.json"));
        Do("press loadGames", "press ghost");
        Assert.NotNull(Find<MainMenuController>());
        Assert.Null(GameSession.loadedGameData);
    }

    [Fact]
    public void AnEmptySaveLoadsTheDefaultDeckOnTheNewNationCard()
    {
        // An empty GameSaveData in the session must yield the default deck with weights 4, 4, 4,
        // 2, 2, 1, 1, 1, 1. The current card must be the GetString24 card with the nation panel
        // open, and loadedGameData must be cleared once used.
        GameSession.loadedGameData = new GameSaveData();
        Do("press newGame", "press loadBrit");
        CardDeck card = Find<CardDeck>();
        float[] weights = { 4, 4, 4, 2, 2, 1, 1, 1, 1 };
        Assert.Equal(9, card.allCards.Count);
        for (int i = 0; i < 9; i++)
        {
            Assert.Equal(weights[i], card.allCards[i].weight);
        }
        Assert.Equal(StringTable.GetString18(), card.allCards[0].cardName);
        Assert.Equal(StringTable.GetString24(), card.cardName);
        Assert.True(card.nationPanel.activeSelf);
        Assert.False(Find<InGameMenu>().weightMenu.activeSelf);
        Assert.Null(GameSession.loadedGameData);
    }
}
