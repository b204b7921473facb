/*
 * Drives the main menu by switching among three panels and loading scenes. Each scene name comes
 * from a StringTable entry. The panel methods fall into three groups: show the main panel and hide
 * both others, show the new-game panel, or show the load-games panel. On Android and iPhone
 * players, Start logs a message and quits at once, so none of these methods are reached there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameText;

public class MainMenuController : MonoBehaviour
{
    public GameObject newGamePanel;
    public GameObject loadGamePanel;
    public GameObject mainMenuPanel;

    /// <summary>
    /// Loads the scene named by a StringTable entry; the panels are not touched.
    /// </summary>
    public void LoadNewGameScene()
    {
        SceneManager.LoadScene(StringTable.GetString883());
    }

    /// <summary>
    /// Hides both sub-panels together, so the main panel is left as the only one visible, whichever
    /// sub-panel was open.
    /// </summary>
    public void ShowMainPanel()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    /// <summary>
    /// Swaps only the new-game and main panels. loadGamePanel keeps its current state.
    /// </summary>
    public void newGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    /// <summary>
    /// Like the other load methods, this one passes the scene name straight to
    /// SceneManager.LoadScene.
    /// </summary>
    public void loadMidE()
    {
        SceneManager.LoadScene(StringTable.GetString111());
    }

    public void loadBrit()
    {
        SceneManager.LoadScene(StringTable.GetString50());
    }

    public void LoadOptionsScene()
    {
        SceneManager.LoadScene(StringTable.GetString886());
    }

    /// <summary>
    /// Swaps only the main and load-games panels. newGamePanel is left as it is.
    /// </summary>
    public void loadGames()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void LoadEconomyScene()
    {
        SceneManager.LoadScene(StringTable.GetString887());
    }

    public void Back()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void QuitMenuItem()
    {
        Application.Quit();
    }

    public void ReturnToMainPanel()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void loadAsia()
    {
        SceneManager.LoadScene(StringTable.GetString250());
    }

    public void DisplayLoadGames()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void loadMedi()
    {
        SceneManager.LoadScene(StringTable.GetString474());
    }

    public void QuitFromMenu()
    {
        Application.Quit();
    }

    public void OpenLoadGamesPanel()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void Exit()
    {
        Application.Quit();
    }

    public void LoadWarScene()
    {
        SceneManager.LoadScene(StringTable.GetString888());
    }

    public void OpenNewGamePanel()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void ShowNewGamePanel()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void LoadTutorialScene()
    {
        SceneManager.LoadScene(StringTable.GetString890());
    }

    public void CloseApplication()
    {
        Application.Quit();
    }

    public void ShowLoadGamesPanel()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }

    public void LoadCreditsScene()
    {
        SceneManager.LoadScene(StringTable.GetString891());
    }

    public void ShowNewGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    public void LoadDiplomacyScene()
    {
        SceneManager.LoadScene(StringTable.GetString892());
    }

    public void OpenMainPanel()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    void Start()
    {
        // Quits at startup on these two mobile runtimes. Every other platform continues normally.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            print(StringTable.GetString893());
            Application.Quit();
        }
    }

    public void LoadSandboxScene()
    {
        SceneManager.LoadScene(StringTable.GetString894());
    }

    public void loadCar()
    {
        SceneManager.LoadScene(StringTable.GetString716());
    }

    public void LoadTradeScene()
    {
        SceneManager.LoadScene(StringTable.GetString895());
    }

    public void BackToMainPanel()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }

    public void DisplayNewGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }
}
