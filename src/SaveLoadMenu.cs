/*
 * Lists save files and loads the one the player picks. ListSaveNames scans
 * Application.persistentDataPath for files matching a StringTable pattern plus fileExtension and
 * returns their names without extension. The rebuild methods clear loadPanel and create one button
 * per name, wired to LoadSelectedSave. That method reads the JSON into GameSaveData, stores it in
 * GameSession.loadedGameData, and loads the scene named by its map field. Awake must set path
 * before any listing or reading.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using System.Collections.Generic;
using GameText;

public class SaveLoadMenu : MonoBehaviour
{
    public Transform loadPanel;
    public GameObject loadButton;
    /// <summary>
    /// Null until Awake runs. Until then, ListSaveNames returns an empty list, because
    /// Directory.Exists gives false for null.
    /// </summary>
    string path;
    /// <summary>
    /// Appended as-is both to every save name and to the search pattern, so listing and reading
    /// build names the same way.
    /// </summary>
    string fileExtension = StringTable.GetString879();

    void ClearLoadPanel()
    {
        // Destroy is deferred to the end of the frame, so iterating loadPanel's children while
        // destroying them does not skip any.
        foreach (Transform child in loadPanel)
        {
            Destroy(child.gameObject);
        }
    }

    public void PopulateLoadList()
    {
        ClearLoadPanel();
        foreach (string file in ListSaveNames())
        {
            GameObject btn = Instantiate(loadButton, loadPanel);
            btn.GetComponentInChildren<Text>().text = file;
            // The foreach variable is fresh on each pass, so every button's lambda keeps its own
            // file name rather than the last one in the list.
            btn.GetComponent<Button>().onClick.AddListener(() => LoadSelectedSave(file));
        }
    }

    public GameSaveData ReadSaveData(string fileName)
    {
        // A name "slot1" becomes path combined with "slot1" followed by fileExtension.
        string filePath = Path.Combine(path, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string jsonFromFile = File.ReadAllText(filePath);
            GameSaveData data = JsonUtility.FromJson<GameSaveData>(jsonFromFile);
            Debug.Log(StringTable.GetString873() + fileName);
            return data;
        }
        else
        {
            Debug.LogWarning(StringTable.GetString874() + fileName);
            // A missing file logs a warning and yields null, and callers must check for it.
            return null;
        }
    }

    /// <summary>
    /// Loads a saved game from local storage.
    /// </summary>
    /// <param name="fileName">The name of the save file to load.</param>
    /// <returns>The loaded GameSaveData object, or null if the file does not exist.</returns>
    public GameSaveData ReadSaveFile(string fileName)
    {
        string filePath = Path.Combine(path, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string jsonFromFile = File.ReadAllText(filePath);
            GameSaveData data = JsonUtility.FromJson<GameSaveData>(jsonFromFile);
            Debug.Log(StringTable.GetString875() + fileName);
            return data;
        }
        else
        {
            Debug.LogWarning(StringTable.GetString876() + fileName);
            return null;
        }
    }

    public GameSaveData ReadSaveGame(string fileName)
    {
        string filePath = Path.Combine(path, fileName + fileExtension);

        if (File.Exists(filePath))
        {
            string jsonFromFile = File.ReadAllText(filePath);
            GameSaveData data = JsonUtility.FromJson<GameSaveData>(jsonFromFile);
            Debug.Log(StringTable.GetString877() + fileName);
            return data;
        }
        else
        {
            Debug.LogWarning(StringTable.GetString878() + fileName);
            return null;
        }
    }

    public void RefreshLoadButtons()
    {
        ClearLoadPanel();
        foreach (string file in ListSaveNames())
        {
            GameObject btn = Instantiate(loadButton, loadPanel);
            btn.GetComponentInChildren<Text>().text = file;
            btn.GetComponent<Button>().onClick.AddListener(() => LoadSelectedSave(file));
        }
    }

    /// <summary>
    /// Loads a saved game from local storage.
    /// </summary>
    /// <param name="fileName">The name of the save file to load.</param>
    /// <returns>The loaded GameSaveData object, or null if the file does not exist.</returns>
    public GameSaveData ReadSaveEntry(string fileName)
    {
        string filePath = Path.Combine(path, fileName + fileExtension);
        if (File.Exists(filePath))
        {
            string jsonFromFile = File.ReadAllText(filePath);
            GameSaveData data = JsonUtility.FromJson<GameSaveData>(jsonFromFile);
            Debug.Log(StringTable.GetString880() + fileName);
            return data;
        }
        else
        {
            Debug.LogWarning(StringTable.GetString881() + fileName);
            return null;
        }
    }

    void LoadSelectedSave(string selectedFile)
    {
        // Returns null when the file is missing. Clicking the button then only logs a warning and
        // the scene stays.
        GameSaveData saveData = ReadSaveGame(selectedFile);
        if (saveData != null)
        {
            // Static, so the data is still reachable after LoadScene replaces the current scene.
            GameSession.loadedGameData = saveData;
            // Load the corresponding scene
            SceneManager.LoadScene(saveData.map);
        }
    }

    public void RebuildLoadList()
    {
        ClearLoadPanel();
        foreach (string file in ListSaveNames())
        {
            GameObject btn = Instantiate(loadButton, loadPanel);
            btn.GetComponentInChildren<Text>().text = file;
            btn.GetComponent<Button>().onClick.AddListener(() => LoadSelectedSave(file));
        }
    }

    void Awake()
    {
        // Must run before RefreshLoadButtons, because both listing and reading combine against
        // this path.
        path = Application.persistentDataPath;
        RefreshLoadButtons();
    }

    public List<string> ListSaveNames()
    {
        List<string> saveNames = new List<string>();
        // A missing folder gives an empty list, so the panel just ends up with no buttons.
        if (Directory.Exists(path))
        {
            foreach (string file in Directory.GetFiles(path, StringTable.GetString882() + fileExtension))
            {
                // Strips the extension, so each name can be passed back to the read methods, which
                // add fileExtension again.
                saveNames.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        return saveNames;
    }
}
