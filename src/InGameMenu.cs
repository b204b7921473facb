/*
 * Runs the in-game pause menu and routes typed input to game actions. Each frame, Escape flips
 * hitEscape. While hitEscape is true, exitObject is shown; while it is false, exitObject is hidden
 * and the submenus are reset to exitMenu. The public methods either swap which panel is active or
 * set one mode flag (create, rename, leader, save, city). When isTyping is set and Return is
 * pressed, Update calls the handler for every set flag, clears those flags, and then clears
 * isTyping. A mode flag therefore acts only after isTyping has also been set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GameText;

public class InGameMenu : MonoBehaviour
{
    /// <summary>
    /// Root object of the menu; Update shows or hides it to match hitEscape.
    /// </summary>
    public GameObject exitObject;
    public GameObject exitMenu;
    public GameObject saveMenu;
    public GameObject loadMenu;
    public GameObject weightMenu;
    public SaveLoadMenu load;
    public CameraController GameCamera;
    public bool isTyping = false;
    public bool isCreating = false;
    public bool isRenaming = false;
    public bool isLeadering = false;
    public bool isSaving = false;
    public bool isCitying = false;
    public CardDeck card;
    public KingdomEditor brush;
    public SaveService save;
    public KingdomMapController tileMan;

    public void ArmRenaming()
    {
        isRenaming = true;
    }

    public void RequestRenaming()
    {
        isRenaming = true;
    }

    public void ShowWeightMenu()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void CancelCityNaming()
    {
        isCitying = false;
    }

    public void CancelLeadering()
    {
        isLeadering = false;
    }

    public void startRenaming()
    {
        isRenaming = true;
    }

    /// <summary>
    /// Hides only the load and save panels. weightMenu stays as it is until Update's reset hides
    /// it.
    /// </summary>
    public void Back()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);

        exitMenu.SetActive(true);
    }

    public void RequestSaving()
    {
        isSaving = true;
    }

    public void ClearCityFlag()
    {
        isCitying = false;
    }

    public void RequestCreate()
    {
        isCreating = true;
    }

    public void stopSaving()
    {
        isSaving = false;
    }

    public void OpenLoadPanel()
    {
        // Rebuilds the save buttons before the panel appears, so the list matches the files on
        // disk at that moment.
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void RequestLeadering()
    {
        isLeadering = true;
    }

    public void ShowWeightsFromExit()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void ReturnToExitMenu()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);

        exitMenu.SetActive(true);
    }

    public void OpenLoadSlots()
    {
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void ReopenLoadMenu()
    {
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Weights()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void CancelSaving()
    {
        isSaving = false;
    }

    /// <summary>
    /// The next Update then hides exitObject and forces the submenus back to exitMenu.
    /// </summary>
    public void CloseEscapeMenu()
    {
        hitEscape = false;
    }

    public void EndSaving()
    {
        isSaving = false;
    }

    public void AbortSaving()
    {
        isSaving = false;
    }

    public void ShowSaveMenu()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }
    /// <summary>
    /// Starts true, so exitObject is visible on the first frame until Escape or a close method
    /// clears it.
    /// </summary>
    public bool hitEscape = true;

    public void ShowExitMenu()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);

        exitMenu.SetActive(true);
    }

    public void OpenWeightMenu()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Save()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void QuitGame()
    {
        Application.Quit();
    }

    public void BeginCreate()
    {
        isCreating = true;
    }

    public void stopCreate()
    {
        isCreating = false;
    }

    public void BeginLeadering()
    {
        isLeadering = true;
    }

    /// <summary>
    /// Sets isTyping, so the next Return press runs whichever mode flags are pending.
    /// </summary>
    public void stopMove()
    {
        isTyping = true;
    }

    public void BeginSavingMode()
    {
        isSaving = true;
    }

    public void BeginRenamingMode()
    {
        isRenaming = true;
    }

    public void stopRenaming()
    {
        isRenaming = false;
    }

    public void EndCityNaming()
    {
        isCitying = false;
    }

    public void EndLeadering()
    {
        isLeadering = false;
    }

    public void EndTyping()
    {
        isTyping = false;
    }

    /// <summary>
    /// Loads the scene named by a StringTable entry. GameSession.loadedGameData is left as it is.
    /// </summary>
    public void LoadMainScene()
    {
        SceneManager.LoadScene(StringTable.GetString866());
    }

    public void CloseMenuFlag()
    {
        hitEscape = false;
    }

    public void stopLeadering()
    {
        isLeadering = false;
    }

    public void startCitying()
    {
        isCitying = true;
    }

    public void DismissEscape()
    {
        hitEscape = false;
    }

    public void Load()
    {
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void startSaving()
    {
        isSaving = true;
    }

    public void startCreate()
    {
        isCreating = true;
    }

    public void CancelCitying()
    {
        isCitying = false;
    }

    public void Exit()
    {
        Application.Quit();
    }

    void Update()
    {
        // A toggle, so each press reverses the previous one. Two presses return to the starting
        // state.
        if (Input.GetKeyDown(KeyCode.Escape))
            hitEscape = !hitEscape;

        if (hitEscape)
            exitObject.SetActive(true);
        else
        {
            // This branch runs every frame while hitEscape is false. A panel opened by the Show or
            // Open methods in that state is undone on the next frame. Panel changes last only
            // while hitEscape is true.
            exitObject.SetActive(false);
            exitMenu.SetActive(true);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
            weightMenu.SetActive(false);
        }

        // Both conditions are needed. A Return press with isTyping false does nothing, even if
        // mode flags are set.
        if (isTyping && Input.GetKeyDown(KeyCode.Return))
        {
            // Flags are checked in a fixed order, and several can fire on one press. For example,
            // with isCreating and isSaving both true, NewNation runs first and then SaveGame.
            if (isCreating)
            {
                card.NewNation();
                isCreating = false;
            }

            if (isRenaming)
            {
                brush.editNationNameButton();
                isRenaming = false;
            }

            if (isLeadering)
            {
                brush.editLeaderButton();
                isLeadering = false;
            }

            if (isSaving)
            {
                save.SaveGame();
                isSaving = false;
            }

            if (isCitying)
            {
                tileMan.NameCity();
                isCitying = false;
            }

            // Logs a StringTable message on every dispatch, including one where no mode flag was
            // set.
            print(StringTable.GetString868());
            // Clearing isTyping disarms Return until something sets isTyping again.
            isTyping = false;
        }
    }

    public void MainMenu()
    {
        SceneManager.LoadScene(StringTable.GetString869());
    }

    public void CancelLeaderInput()
    {
        isLeadering = false;
    }

    public void ClearLeadering()
    {
        isLeadering = false;
    }

    public void HideEscapeMenu()
    {
        hitEscape = false;
    }

    public void ShowWeightPanel()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Resume()
    {
        hitEscape = false;
    }

    public void ClearSaving()
    {
        isSaving = false;
    }

    public void stopCitying()
    {
        isCitying = false;
    }

    public void StopTyping()
    {
        isTyping = false;
    }

    /// <summary>
    /// Clears isTyping, so pending mode flags wait and do not fire on Return.
    /// </summary>
    public void startMove()
    {
        isTyping = false;
    }

    public void ResetTyping()
    {
        isTyping = false;
    }

    public void QuitApplication()
    {
        Application.Quit();
    }

    public void StartRenameFlag()
    {
        isRenaming = true;
    }

    public void ShowLoadMenu()
    {
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void startLeadering()
    {
        isLeadering = true;
    }

}
