/*
 * Gathers the running game from the map controller, the brush and the card deck into one
 * GameSaveData and writes it as a JSON file. The tile dictionary becomes a flat list of records
 * that each carry their cell. The parallel per-kingdom lists are split into kingdom and leader
 * records, and origins into their own records. Card state and brush state are copied field by
 * field. The file is named by the save field's text plus the extension from StringTable.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using GameText;

/// <summary>
/// Writes the running game as JSON to persistentDataPath, under the name typed in the save field.
/// </summary>
public class SaveService : MonoBehaviour
{
    public KingdomMapController tileMan;
    public KingdomEditor brush;
    public CardDeck card;
    public TMP_InputField saveNameInput;

    /// <summary>
    /// Called by Return while saving. A save of the same name is overwritten.
    /// </summary>
    public void SaveGame()
    {
        GameSaveData data = new GameSaveData();

        // Each dictionary entry is copied into a TileSaveData together with its cell as position.
        // A TileData field that is not listed in this initializer is not written to the save.
        foreach (KeyValuePair<Vector3Int, TileData> entry in tileMan.tileDataDict)
        {
            TileData tile = entry.Value;
            data.tiles.Add(new TileSaveData
            {
                position = entry.Key,
                kingdomIndex = tile.kingdomIndex,
                originIndex = tile.originIndex,
                leaderIndex = tile.leaderIndex,
                traitIndex = tile.traitIndex,
                terrainTraitIndex = tile.terrainTraitIndex,
                terrainIndex = tile.terrainIndex,
                tileColor = tile.tileColor,
                originColor = tile.originColor,
                CityIndex = tile.CityIndex,
                isProtected = tile.isProtected
            });
        }

        // Kingdoms, leaders and traits are parallel lists by kingdom index.
        for (int i = 0; i < tileMan.kingdomNames.Count; i++)
        {
            // The loop is bounded by kingdomNames.Count, so kingdomColors, leaderNames,
            // leaderTraits and terrainTraits must each be at least that long; a shorter list
            // throws ArgumentOutOfRangeException and nothing is written.
            data.kingdoms.Add(new KingdomSaveData { kingdomName = tileMan.kingdomNames[i], kingdomColor = tileMan.kingdomColors[i] });
            data.leaders.Add(new LeaderSaveData { leaderName = tileMan.leaderNames[i], trait = tileMan.leaderTraits[i], terrain = tileMan.terrainTraits[i] });
        }

        // Origins have their own loop and count, because they are indexed by origin index rather
        // than by kingdom index.
        for (int i = 0; i < tileMan.originNames.Count; i++)
        {
            data.origins.Add(new OriginSaveData { originName = tileMan.originNames[i], originColor = tileMan.originColors[i] });
        }

        data.cards.AddRange(card.allCards);
        data.forts.AddRange(tileMan.forts);
        data.fortLocations.AddRange(tileMan.fortLocations);
        data.cardName = card.cardName;
        data.isCreated = card.isCreated;
        data.colorPower = brush.colorPower;
        data.maxPower = brush.maxPower;
        data.normalPower = brush.normalPower;
        data.selectedNation = brush.selectedNation;
        data.selectedOrigin = brush.selectedOrigin;
        data.pickedLeader = brush.pickedLeader;
        data.splitNation = brush.splitNation;
        data.hasUnited = card.hasUnited;
        data.isBuilt = card.isBuilt;
        data.nextTurn = card.nextTurn;
        data.turns = card.turnCount;
        // The active scene's name is saved. Host.Build builds the map for any scene name other
        // than the two menu names, so a loaded map name rebuilds the placeholder map.
        data.map = SceneManager.GetActiveScene().name;

        // An empty save name gives a file named only by the extension. A name that is already used
        // points at the same path, which WriteAllText then replaces.
        string filePath = Path.Combine(Application.persistentDataPath, saveNameInput.text + StringTable.GetString879());
        File.WriteAllText(filePath, JsonUtility.ToJson(data));
    }
}
