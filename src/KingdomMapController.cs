/*
 * Keeps per-cell game state for a tilemap of kingdoms, paints the map in several view modes,
 * changes tile ownership, tracks protected zones around forts, places and names city markers, and
 * restores all of this from saved game data. tileDataDict is the shared store: most methods look a
 * cell up there and create an empty TileData when it is missing, then change its fields and the
 * tilemap color together. Start loads any pending save before it reads terrain from the tile
 * colors. Update then recomputes fort protection every frame from fortLocations. Placing a city
 * stops the brush's coroutine and opens a naming panel, and the confirm step closes the panel and
 * starts the brush coroutine again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using System;
using System.Linq;
using TMPro;
using GameText;

public class KingdomMapController : MonoBehaviour
{
    /// <summary>
    /// Every color change is written here by cell position, and Start reads terrain back from these
    /// colors.
    /// </summary>
    public Tilemap tilemap;
    public KingdomEditor brush;
    public CardDeck card;
    public CardWeightPanel weights;
    public InGameMenu escapeHandler;
    public TMP_Text modeText;
    /// <summary>
    /// Per-cell state keyed by tilemap cell position. Entries are created on demand, and the
    /// view-mode methods add entries for every position in the tilemap bounds, including cells
    /// without a tile.
    /// </summary>
    public Dictionary<Vector3Int, TileData> tileDataDict = new Dictionary<Vector3Int, TileData>();
    public List<string> kingdomNames;
    public List<string> originNames;
    /// <summary>
    /// Indexed by kingdomIndex. The view modes only use entries from index 1 up, and
    /// AssignTileKingdom checks the index against kingdomNames.Count before it reads this list.
    /// </summary>
    public List<Color> kingdomColors;
    public List<Color> originColors;
    public List<string> leaderNames;
    public List<string> leaderTraits;
    public List<string> terrainTraits;
    /// <summary>
    /// Cell positions of placed cities. Update runs a radius-20 protection pass around each of them
    /// every frame.
    /// </summary>
    public List<Vector3Int> fortLocations;
    /// <summary>
    /// Name records for placed cities. Each location is a world position (the value of
    /// cityPosition), not a cell, and LoadGameData instantiates markers at it directly.
    /// </summary>
    public List<Forts> forts;
    /// <summary>
    /// World position of the most recently placed city. It is set by the PlaceCity methods and read
    /// by the naming step.
    /// </summary>
    private Vector3 cityPosition;
    /// <summary>
    /// Only the SpriteRenderer color of this object is used, as the color of terrain type 2.
    /// </summary>
    public GameObject mountColor;
    public GameObject city;
    public GameObject markers;
    public GameObject nameCity;
    /// <summary>
    /// Label of the most recently placed city marker. It is null until a PlaceCity method runs, so
    /// the naming methods must only be called after one of them.
    /// </summary>
    private TMP_Text cityLabel;
    public TMP_InputField cityNameInput;

    /// <summary>
    /// Scans the square of offsets from -radius to radius and keeps those whose Euclidean length is
    /// at most radius, giving a filled disc. For radius 1 this gives five cells: the center and its
    /// four edge neighbours, since the diagonals lie at about 1.414. Radius 0 yields only the
    /// center, and a negative radius yields an empty list. Cells are returned whether or not they
    /// have tiles or dictionary entries.
    /// </summary>
    IEnumerable<Vector3Int> GetTilesInRadius(Vector3Int center, int radius)
    {
        List<Vector3Int> tilesInRadius = new List<Vector3Int>();

        for (int x = -radius; x <= radius; x++)
        {
            for (int y = -radius; y <= radius; y++)
            {
                Vector3Int offset = new Vector3Int(x, y, 0);
                if (Vector3Int.Distance(center, center + offset) <= radius)
                {
                    tilesInRadius.Add(center + offset);
                }
            }
        }

        return tilesInRadius;
    }

    public void SetKingdomColor(int kingdomIndex, Color color)
    {
        // Walks the dictionary, not the tilemap bounds, so entries outside the current bounds are
        // recolored too. kingdomColors is not changed, so a later political view repaints these
        // tiles with the list color.
        foreach (KeyValuePair<Vector3Int, TileData> entry in tileDataDict)
        {
            Vector3Int cellPosition = entry.Key;
            TileData tileData = entry.Value;
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileData.tileColor = color;
                tilemap.SetColor(cellPosition, color);
            }
        }
    }

    // Switch between modes
    public void politicalMode()
    {
        // The political view colors owned tiles by kingdom and shows unowned tiles by terrain.
        modeText.text = StringTable.GetString912();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            // Creating the missing entry here means every position in the bounds ends up in
            // tileDataDict after one call, including empty cells.
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                // A kingdomIndex of 0 or less counts as unowned and falls through to the terrain
                // colors.
                if (d.kingdomIndex >= 1)
                {
                    tilemap.SetColor(c, kingdomColors[d.kingdomIndex]);
                }
                else
                {
                    // Terrain types 0, 1 and 2 map to white, gray and the mountain color. Any
                    // other terrainIndex leaves the cell's current color as it is.
                    if (d.terrainIndex == 0)
                    {
                        tilemap.SetColor(c, Color.white);
                    }

                    if (d.terrainIndex == 1)
                    {
                        tilemap.SetColor(c, Color.gray);
                    }

                    if (d.terrainIndex == 2)
                    {
                        tilemap.SetColor(c, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts dictionary entries, not drawn tiles. Entries added for empty cells by the view modes
    /// are counted too when their kingdomIndex matches.
    /// </summary>
    public int CountKingdomTiles(int kingdomIndex)
    {
        int tileCount = 0;

        foreach (TileData tileData in tileDataDict.Values)
        {
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileCount++;
            }
        }
        return tileCount;
    }
    public void Start()
    {
        modeText.text = StringTable.GetString912();
        // A pending save is applied first, so the color scan below sees the colors LoadGameData
        // just set. Clearing the static field stops the same save from loading again when another
        // scene instance starts.
        if (GameSession.loadedGameData != null)
        {
            LoadGameData(GameSession.loadedGameData);
            GameSession.loadedGameData = null;
        }

        // Derives terrain from tile color: white is type 0, gray is type 1 and black is type 2. A
        // color that matches none of these, such as a loaded kingdom color, leaves the
        // terrainIndex from the save in place.
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (tilemap.HasTile(c))
            {
                Color d = tilemap.GetColor(c);

                if (!tileDataDict.TryGetValue(c, out TileData e))
                {
                    e = new TileData();
                    tileDataDict[c] = e;
                }

                if (d == Color.white)
                {
                    e.terrainIndex = 0;
                }

                if (d == Color.gray)
                {
                    e.terrainIndex = 1;
                }

                // A black cell is repainted in the mountain color. A second scan will not see
                // black there again, while the cell keeps terrainIndex 2.
                if (d == Color.black)
                {
                    e.terrainIndex = 2;
                    tilemap.SetColor(c, mountColor.GetComponent<SpriteRenderer>().color);
                }
            }
        }
    }

    public void fortMode()
    {
        // Shows protection state: protected tiles are cyan and all other tiles are gray, whatever
        // their terrain or owner.
        modeText.text = StringTable.GetString913();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.isProtected == true)
                {
                    tilemap.SetColor(c, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(c, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Moves every in-bounds tile of oldKingdomIndex to newkingdomIndex. The card flags at the end
    /// are set even when no tile matched. Passing the same index for both kingdoms only repaints
    /// that kingdom and resets its origin and leader fields.
    /// </summary>
    public void AnnexKingdomTiles(int oldKingdomIndex, int newkingdomIndex, int originIndex, int leaderIndex)
    {
        foreach (Vector3Int cellPosition in tilemap.cellBounds.allPositionsWithin)
        {
            // Only positions inside the tilemap bounds that already have an entry are considered.
            // Entries elsewhere in the dictionary keep their owner.
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData) && tileData.kingdomIndex == oldKingdomIndex)
            {
                tileData.originIndex = originIndex;
                tileData.kingdomIndex = newkingdomIndex;
                // AssignTileKingdom also sets the leader and the stored tileColor, which the two
                // assignments above do not.
                AssignTileKingdom(cellPosition, newkingdomIndex, originIndex, leaderIndex);
                tilemap.SetColor(cellPosition, kingdomColors[newkingdomIndex]);
            }
        }
        // Ends the uniting step, records that a union happened and allows the next turn.
        card.isUniting = false;
        card.hasUnited = true;
        card.nextTurn = true;
    }

    /// <summary>
    /// Additive protection: tiles of kingdomIndex inside the disc become protected, and no tile is
    /// ever unprotected here. Cells without an entry are skipped rather than created.
    /// </summary>
    public void ProtectCityZone(Vector3Int center, int radius, int kingdomIndex)
    {
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }
    /// <summary>
    /// Does the same work as SetKingdomColor: it updates the stored tileColor and the tilemap for
    /// every dictionary entry of the kingdom.
    /// </summary>
    public void RecolorKingdomTiles(int kingdomIndex, Color color)
    {
        foreach (KeyValuePair<Vector3Int, TileData> entry in tileDataDict)
        {
            Vector3Int cellPosition = entry.Key;
            TileData tileData = entry.Value;
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileData.tileColor = color;
                tilemap.SetColor(cellPosition, color);
            }
        }
    }

    /// <summary>
    /// Counts dictionary entries by owner in the same way as CountKingdomTiles.
    /// </summary>
    public int CountKingdomArea(int kingdomIndex)
    {
        int tileCount = 0;
        foreach (TileData tileData in tileDataDict.Values)
        {
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileCount++;
            }
        }
        return tileCount;
    }

    /// <summary>
    /// Same flow as AnnexKingdomTiles, including the card flags set afterwards.
    /// </summary>
    public void MergeKingdomTiles(int oldKingdomIndex, int newkingdomIndex, int originIndex, int leaderIndex)
    {
        foreach (Vector3Int cellPosition in tilemap.cellBounds.allPositionsWithin)
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData) && tileData.kingdomIndex == oldKingdomIndex)
            {
                tileData.originIndex = originIndex;
                tileData.kingdomIndex = newkingdomIndex;
                AssignTileKingdom(cellPosition, newkingdomIndex, originIndex, leaderIndex);
                tilemap.SetColor(cellPosition, kingdomColors[newkingdomIndex]);
            }
        }
        card.isUniting = false;
        card.hasUnited = true;
        card.nextTurn = true;
    }

    /// <summary>
    /// Runs the radius-20 fort pass once for every fort, with the owner read from the fort's own
    /// cell. Forts are processed in list order and each pass clears first, so a later fort decides
    /// the state of overlapping cells. For example, with fort A of kingdom 1 at (0,0) and fort B of
    /// kingdom 2 at (10,0), cell (5,0) owned by kingdom 1 is protected by A and then cleared by B.
    /// </summary>
    public void ReapplyFortInfluence()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            // An entry is created for a fort cell that has none, so the lookup of its owner always
            // succeeds.
            if (!tileDataDict.TryGetValue(fortLocation, out TileData tileData))
            {
                tileData = new TileData();
                tileDataDict[fortLocation] = tileData;
            }
            int kingdomIndex = tileData.kingdomIndex;
            ProtectFortZone(fortLocation, kingdomIndex);
        }
    }

    /// <summary>
    /// Clear-then-set protection over radius 28: every tile with an entry in the disc is
    /// unprotected first, so only tiles of kingdomIndex end up protected.
    /// </summary>
    public void ProtectNearbyTiles(Vector3Int center, int kingdomIndex)
    {
        int radius = 28;
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                tileData.isProtected = false;
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Same cyan-and-gray protection coloring as fortMode, with its own mode label.
    /// </summary>
    public void ShowProtectionMode()
    {
        modeText.text = StringTable.GetString914();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.isProtected == true)
                {
                    tilemap.SetColor(c, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(c, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Starts placing a city at a cell. It spawns the marker, registers the cell as a fort and
    /// opens the naming panel. ConfirmCityName or NameCity must follow, because they read cityLabel
    /// and cityPosition from here and restart the brush coroutine stopped below.
    /// </summary>
    public void PlaceCity(Vector3Int cellPosition)
    {
        if (!tileDataDict.TryGetValue(cellPosition, out TileData tileData))
        {
            tileData = new TileData();
            tileDataDict[cellPosition] = tileData;
        }

        // CellToWorld gives the cell's origin corner. The offset added next is the cell size
        // divided by 9392, so a cell size of (1,1,0) moves the marker by about 0.000106 on x and
        // y.
        cityPosition = tilemap.CellToWorld(cellPosition);
        cityPosition += tilemap.cellSize / 9392;
        // The escape menu is disabled while the naming panel is open and enabled again by the
        // naming step.
        escapeHandler.enabled = false;
        tileData.CityIndex = true;
        GameObject city_1 = GameObject.Instantiate(city, cityPosition, Quaternion.identity);
        // worldPositionStays is true, so the marker keeps the world position just computed under
        // its new parent.
        city_1.transform.SetParent(markers.transform, true);
        nameCity.SetActive(true);

        brush.selectedNation = 0; //Don't delete please
        // From the next Update on, this cell gets the radius-20 fort protection pass.
        fortLocations.Add(cellPosition);
        // The label is found by child path inside the city prefab. cityLabel is kept so the naming
        // step can write to this particular marker.
        GameObject tempObject = city_1.transform.Find(StringTable.GetString915()).gameObject.transform.Find(StringTable.GetString916()).gameObject;
        cityLabel = tempObject.gameObject.GetComponent<TextMeshProUGUI>();
        // The brush's selection coroutine is paused during naming. The naming step starts a new
        // one and stores its handle back in currCoroutine.
        brush.StopCoroutine(brush.currCoroutine);
        print(StringTable.GetString917());
    }

    public void ConfirmCityName()
    {
        // The label is filled first, and the stored name is then read from the label.
        cityLabel.text = cityNameInput.text;
        nameCity.SetActive(false);
        // The record keeps the world position, not the cell that went into fortLocations.
        forts.Add(new Forts { location = cityPosition, name = cityLabel.text });
        cityNameInput.text = null;
        card.nextTurn = true;
        escapeHandler.enabled = true;
        // The turn is allowed to advance and the build is marked done before brush input resumes.
        card.isBuilt = true;
        brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
    }

    /// <summary>
    /// Validates kingdomIndex against kingdomNames but reads the color from kingdomColors, so both
    /// lists must have matching lengths. Out-of-range indices log a warning and leave the tile
    /// untouched. originIndex and leaderIndex are stored without any check. The tileColor stored
    /// here is what LoadGameData later applies for owned tiles.
    /// </summary>
    public void AssignTileKingdom(Vector3Int cellPosition, int kingdomIndex, int originIndex, int leaderIndex)
    {
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning(StringTable.GetString918());
            return;
        }

        if (!tileDataDict.TryGetValue(cellPosition, out TileData tileData))
        {
            tileData = new TileData();
            tileDataDict[cellPosition] = tileData;
        }
        tileData.originIndex = originIndex;
        tileData.kingdomIndex = kingdomIndex;
        tileData.tileColor = kingdomColors[kingdomIndex];
        tileData.leaderIndex = leaderIndex;
        tilemap.SetColor(cellPosition, tileData.tileColor);
    }

    /// <summary>
    /// Same per-fort radius-20 pass as ReapplyFortInfluence and Update.
    /// </summary>
    public void RestoreFortInfluence()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData tileData))
            {
                tileData = new TileData();
                tileDataDict[fortLocation] = tileData;
            }
            int kingdomIndex = tileData.kingdomIndex;
            ProtectFortZone(fortLocation, kingdomIndex);
        }
    }

    /// <summary>
    /// Restores map, cards, forts, lookup lists and brush and card state from a save. Tiles are
    /// painted from their saved colors, so the kingdom lists can be rebuilt after the tile loop.
    /// </summary>
    private void LoadGameData(GameSaveData saveData)
    {
        // The weights panel is hidden for loaded games.
        weights.gameObject.SetActive(false);
        foreach (var tile in saveData.tiles)
        {
            Vector3Int position = tile.position;
            if (!tileDataDict.TryGetValue(position, out TileData td))
            {

                td = new TileData();
                tileDataDict[position] = td;
            }
            // isProtected is not restored from the save. The fort pass in Update recomputes
            // protection around each fort cell.
            td.kingdomIndex = tile.kingdomIndex;
            td.originIndex = tile.originIndex;

            // For the colors, KEEP them as Unity colors (no Color32 casting!)
            td.tileColor = tile.tileColor;
            td.originColor = tile.originColor;

            // Copy indices
            td.leaderIndex = tile.leaderIndex;
            td.traitIndex = tile.traitIndex;
            td.terrainTraitIndex = tile.terrainTraitIndex;
            td.terrainIndex = tile.terrainIndex;
            td.CityIndex = tile.CityIndex;

            // Apply color to tile
            if (td.terrainIndex == 0)
            {
                tilemap.SetColor(position, Color.white);
            }

            if (td.terrainIndex == 1)
            {
                tilemap.SetColor(position, Color.gray);
            }

            if (td.terrainIndex == 2)
            {
                tilemap.SetColor(position, mountColor.GetComponent<SpriteRenderer>().color);
            }

            if (td.kingdomIndex > 0)
            {
                tilemap.SetColor(position, td.tileColor);
            }
        }
        // Saved cards are appended to whatever allCards already holds, not put in its place.
        foreach (var cardSave in saveData.cards)
        {
            Card newCard = new Card
            {
                cardName = cardSave.cardName,
                weight = cardSave.weight
            };
            card.allCards.Add(newCard);
        }
        // Every saved fort gets a new marker at its stored world position, with the label set from
        // the saved name.
        foreach (var fortSave in saveData.forts)
        {
            Forts fort = new Forts
            {
                location = fortSave.location,
                name = fortSave.name
            };
            forts.Add(fort);

            GameObject cityInstance = GameObject.Instantiate(city, fort.location, Quaternion.identity);
            cityInstance.transform.SetParent(markers.transform, true);

            GameObject tempObject = cityInstance.transform.Find(StringTable.GetString919()).Find(StringTable.GetString920()).gameObject;
            TMP_Text label = tempObject.gameObject.GetComponent<TextMeshProUGUI>();
            label.text = fort.name; // Assign from saved data
        }

        // Rebuild kingdoms
        kingdomNames = new List<string>(saveData.kingdoms.Count);
        kingdomColors = new List<Color>(saveData.kingdoms.Count);
        for (int i = 0; i < saveData.kingdoms.Count; i++)
        {
            kingdomNames.Add(saveData.kingdoms[i].kingdomName);
            kingdomColors.Add(saveData.kingdoms[i].kingdomColor);
        }

        // Rebuild leaders
        leaderNames = new List<string>(saveData.leaders.Count);
        leaderTraits = new List<string>(saveData.leaders.Count);
        // terrainTraits is filled from each leader's terrain field, so it has one entry per
        // leader.
        terrainTraits = new List<string>(saveData.leaders.Count);
        for (int i = 0; i < saveData.leaders.Count; i++)
        {
            leaderNames.Add(saveData.leaders[i].leaderName);
            leaderTraits.Add(saveData.leaders[i].trait);
            terrainTraits.Add(saveData.leaders[i].terrain);
        }

        // Rebuild origins
        originNames = new List<string>(saveData.origins.Count);
        originColors = new List<Color>(saveData.origins.Count);
        for (int i = 0; i < saveData.origins.Count; i++)
        {
            originNames.Add(saveData.origins[i].originName);
            originColors.Add(saveData.origins[i].originColor);
        }

        card.cardName = saveData.cardName;
        card.isCreated = saveData.isCreated;
        brush.colorPower = saveData.colorPower;
        brush.maxPower = saveData.maxPower;
        brush.normalPower = saveData.normalPower;
        brush.selectedNation = saveData.selectedNation;
        brush.selectedOrigin = saveData.selectedOrigin;
        brush.pickedLeader = saveData.pickedLeader;
        brush.splitNation = saveData.splitNation;
        card.hasUnited = saveData.hasUnited;
        card.isBuilt = saveData.isBuilt;
        // The saved list itself becomes fortLocations, so cities placed later are added to it.
        fortLocations = saveData.fortLocations;
        // A missing card name falls back to the same string used by one of the default deck cards.
        if (card.cardName == null)
        {
            card.cardName = StringTable.GetString24();
        }

        // nextTurn and turnCount are restored after PlayCard, so the saved values are the ones
        // left in place even if PlayCard changes them.
        card.PlayCard();
        card.nextTurn = saveData.nextTurn;
        card.turnCount = saveData.turns;
        // An empty deck gets nine default cards weighing 4, 4, 4, 2, 2, 1, 1, 1, 1, a total of 20.
        // Each weight-4 card therefore holds 4/20 of the total weight.
        if (card.allCards.Count == 0)
        {
            card.allCards.Add(new Card { cardName = StringTable.GetString18(), weight = 4f });
            card.allCards.Add(new Card { cardName = StringTable.GetString19(), weight = 4f });
            card.allCards.Add(new Card { cardName = StringTable.GetString20(), weight = 4f });
            card.allCards.Add(new Card { cardName = StringTable.GetString21(), weight = 2f });
            card.allCards.Add(new Card { cardName = StringTable.GetString22(), weight = 2f });
            card.allCards.Add(new Card { cardName = StringTable.GetString23(), weight = 1f });
            card.allCards.Add(new Card { cardName = StringTable.GetString24(), weight = 1f });
            card.allCards.Add(new Card { cardName = StringTable.GetString25(), weight = 1f });
            card.allCards.Add(new Card { cardName = StringTable.GetString26(), weight = 1f });
        }
    }

    /// <summary>
    /// Clear-then-set protection over radius 37, in the same way as ProtectNearbyTiles.
    /// </summary>
    public void ProtectWideTiles(Vector3Int center, int kingdomIndex)
    {
        int radius = 37;
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                tileData.isProtected = false;
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Same validation and updates as AssignTileKingdom, with a different warning text.
    /// </summary>
    public void AssignTileOwner(Vector3Int cellPosition, int kingdomIndex, int originIndex, int leaderIndex)
    {
        if (kingdomIndex < 0 || kingdomIndex >= kingdomNames.Count)
        {
            Debug.LogWarning(StringTable.GetString921());
            return;
        }

        if (!tileDataDict.TryGetValue(cellPosition, out TileData tileData))
        {
            tileData = new TileData();
            tileDataDict[cellPosition] = tileData;
        }
        tileData.originIndex = originIndex;
        tileData.kingdomIndex = kingdomIndex;
        tileData.tileColor = kingdomColors[kingdomIndex];
        tileData.leaderIndex = leaderIndex;
        tilemap.SetColor(cellPosition, tileData.tileColor);
    }

    /// <summary>
    /// Runs the fort protection pass every frame. Each fort checks 41 × 41 = 1681 offsets for
    /// radius 20. Protection added by the additive zone methods to other kingdoms' tiles inside a
    /// fort disc is cleared on the next frame.
    /// </summary>
    public void Update()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData tileData))
            {
                tileData = new TileData();
                tileDataDict[fortLocation] = tileData;
            }
            int kingdomIndex = tileData.kingdomIndex;
            ProtectFortZone(fortLocation, kingdomIndex);
        }
    }

    /// <summary>
    /// Same placement flow as PlaceCity. The offset here is the cell size divided by -2134, which
    /// moves the marker by a very small amount toward negative x and y for a positive cell size.
    /// </summary>
    public void PlaceCityOffset(Vector3Int cellPosition)
    {
        if (!tileDataDict.TryGetValue(cellPosition, out TileData tileData))
        {
            tileData = new TileData();
            tileDataDict[cellPosition] = tileData;
        }

        cityPosition = tilemap.CellToWorld(cellPosition);
        cityPosition += tilemap.cellSize / -2134;
        escapeHandler.enabled = false;
        tileData.CityIndex = true;
        GameObject city_1 = GameObject.Instantiate(city, cityPosition, Quaternion.identity);
        city_1.transform.SetParent(markers.transform, true);
        nameCity.SetActive(true);

        brush.selectedNation = 0; //Don't delete please
        fortLocations.Add(cellPosition);
        GameObject tempObject = city_1.transform.Find(StringTable.GetString934()).gameObject.transform.Find(StringTable.GetString935()).gameObject;
        cityLabel = tempObject.gameObject.GetComponent<TextMeshProUGUI>();
        brush.StopCoroutine(brush.currCoroutine);
        print(StringTable.GetString936());
    }

    /// <summary>
    /// Same kingdom-and-terrain coloring as politicalMode, with its own mode label.
    /// </summary>
    public void ShowKingdomColorMode()
    {
        modeText.text = StringTable.GetString937();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.kingdomIndex >= 1)
                {
                    tilemap.SetColor(c, kingdomColors[d.kingdomIndex]);
                }
                else
                {
                    if (d.terrainIndex == 0)
                    {
                        tilemap.SetColor(c, Color.white);
                    }

                    if (d.terrainIndex == 1)
                    {
                        tilemap.SetColor(c, Color.gray);
                    }

                    if (d.terrainIndex == 2)
                    {
                        tilemap.SetColor(c, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same protection coloring as fortMode, with its own mode label.
    /// </summary>
    public void ShowFortProtectionMode()
    {
        modeText.text = StringTable.GetString938();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.isProtected == true)
                {
                    tilemap.SetColor(c, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(c, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Additive protection in the same way as ProtectCityZone: nothing is cleared and missing cells
    /// are skipped.
    /// </summary>
    public void ProtectCityZoneAlt(Vector3Int center, int radius, int kingdomIndex)
    {
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Counts dictionary entries by owner, like CountKingdomTiles.
    /// </summary>
    public int TallyKingdomTiles(int kingdomIndex)
    {
        int tileCount = 0;
        foreach (TileData tileData in tileDataDict.Values)
        {
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileCount++;
            }
        }
        return tileCount;
    }

    /// <summary>
    /// Clear-then-set protection over radius 34.
    /// </summary>
    public void ProtectMidTiles(Vector3Int center, int kingdomIndex)
    {
        int radius = 34;
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                tileData.isProtected = false;
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Same ownership transfer and card flag updates as AnnexKingdomTiles.
    /// </summary>
    public void ConquerKingdomTiles(int oldKingdomIndex, int newkingdomIndex, int originIndex, int leaderIndex)
    {
        foreach (Vector3Int cellPosition in tilemap.cellBounds.allPositionsWithin)
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData) && tileData.kingdomIndex == oldKingdomIndex)
            {
                tileData.originIndex = originIndex;
                tileData.kingdomIndex = newkingdomIndex;
                AssignTileKingdom(cellPosition, newkingdomIndex, originIndex, leaderIndex);
                tilemap.SetColor(cellPosition, kingdomColors[newkingdomIndex]);
            }
        }
        card.isUniting = false;
        card.hasUnited = true;
        card.nextTurn = true;
    }

    /// <summary>
    /// Same per-fort radius-20 pass as Update.
    /// </summary>
    public void ApplyFortInfluence()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData tileData))
            {
                tileData = new TileData();
                tileDataDict[fortLocation] = tileData;
            }
            int kingdomIndex = tileData.kingdomIndex;
            ProtectFortZone(fortLocation, kingdomIndex);
        }
    }

    /// <summary>
    /// Additive protection over a caller-given radius, like ProtectCityZone.
    /// </summary>
    public void ProtectSectorZone(Vector3Int center, int radius, int kingdomIndex)
    {
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Clears protection on every tile within radius 20, then protects only the tiles owned by
    /// kingdomIndex. Tiles of other kingdoms inside the disc lose any protection set earlier.
    /// </summary>
    public void ProtectFortZone(Vector3Int center, int kingdomIndex)
    {
        // The 41 × 41 scan for radius 20 is repeated for each fort on every Update.
        int radius = 20;
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                tileData.isProtected = false;
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Additive protection over a caller-given radius. Tiles of other kingdoms keep any protection
    /// they already have.
    /// </summary>
    public void ProtectRingZone(Vector3Int center, int radius, int kingdomIndex)
    {
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Additive protection over a caller-given radius, like ProtectRingZone.
    /// </summary>
    public void ProtectOuterZone(Vector3Int center, int radius, int kingdomIndex)
    {
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Same kingdom-and-terrain coloring as politicalMode, with its own mode label.
    /// </summary>
    public void ShowKingdomOverlay()
    {
        modeText.text = StringTable.GetString939();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.kingdomIndex >= 1)
                {
                    tilemap.SetColor(c, kingdomColors[d.kingdomIndex]);
                }
                else
                {
                    if (d.terrainIndex == 0)
                    {
                        tilemap.SetColor(c, Color.white);
                    }

                    if (d.terrainIndex == 1)
                    {
                        tilemap.SetColor(c, Color.gray);
                    }

                    if (d.terrainIndex == 2)
                    {
                        tilemap.SetColor(c, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same protection coloring as fortMode, with its own mode label.
    /// </summary>
    public void ShowProtectedTilesMode()
    {
        modeText.text = StringTable.GetString940();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.isProtected == true)
                {
                    tilemap.SetColor(c, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(c, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Same protection coloring as fortMode, with its own mode label.
    /// </summary>
    public void ShowShieldMode()
    {
        modeText.text = StringTable.GetString941();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.isProtected == true)
                {
                    tilemap.SetColor(c, Color.cyan);
                }
                else
                {
                    tilemap.SetColor(c, Color.gray);
                }
            }
        }
    }

    /// <summary>
    /// Clear-then-set protection over radius 49, the largest fixed radius among these methods.
    /// </summary>
    public void ProtectFarTiles(Vector3Int center, int kingdomIndex)
    {
        int radius = 49;
        foreach (Vector3Int cellPosition in GetTilesInRadius(center, radius))
        {
            if (tileDataDict.TryGetValue(cellPosition, out TileData tileData))
            {
                tileData.isProtected = false;
                if (tileData.kingdomIndex == kingdomIndex)
                {
                    tileData.isProtected = true;
                }
            }
        }
    }

    /// <summary>
    /// Origin view: tiles with originIndex of 1 or more take their color from originColors, and the
    /// rest show terrain colors. originColors must hold an entry for every origin index in use.
    /// </summary>
    public void originMode()
    {
        modeText.text = StringTable.GetString942();
        foreach (Vector3Int c in tilemap.cellBounds.allPositionsWithin)
        {
            if (!tileDataDict.TryGetValue(c, out TileData d))
            {
                d = new TileData();
                tileDataDict[c] = d;
            }

            if (tilemap.HasTile(c))
            {
                if (d.originIndex >= 1)
                {
                    tilemap.SetColor(c, originColors[d.originIndex]);
                }
                else
                {
                    if (d.terrainIndex == 0)
                    {
                        tilemap.SetColor(c, Color.white);
                    }

                    if (d.terrainIndex == 1)
                    {
                        tilemap.SetColor(c, Color.gray);
                    }

                    if (d.terrainIndex == 2)
                    {
                        tilemap.SetColor(c, mountColor.GetComponent<SpriteRenderer>().color);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same per-fort radius-20 pass as Update.
    /// </summary>
    public void RefreshFortInfluence()
    {
        foreach (Vector3Int fortLocation in fortLocations)
        {
            if (!tileDataDict.TryGetValue(fortLocation, out TileData tileData))
            {
                tileData = new TileData();
                tileDataDict[fortLocation] = tileData;
            }
            int kingdomIndex = tileData.kingdomIndex;
            ProtectFortZone(fortLocation, kingdomIndex);
        }
    }

    /// <summary>
    /// Same placement flow as PlaceCity, except that half a cell size is added to the cell's origin
    /// corner, which puts the marker at the cell's center. For a cell size of (1,1,0) the shift is
    /// 0.5 on x and y.
    /// </summary>
    public void PlaceCityCentered(Vector3Int cellPosition)
    {
        if (!tileDataDict.TryGetValue(cellPosition, out TileData tileData))
        {
            tileData = new TileData();
            tileDataDict[cellPosition] = tileData;
        }

        cityPosition = tilemap.CellToWorld(cellPosition);
        cityPosition += tilemap.cellSize / 2;
        escapeHandler.enabled = false;
        tileData.CityIndex = true;
        GameObject city_1 = GameObject.Instantiate(city, cityPosition, Quaternion.identity);
        city_1.transform.SetParent(markers.transform, true);
        nameCity.SetActive(true);

        brush.selectedNation = 0;
        fortLocations.Add(cellPosition);
        // The label is found through the same child path strings that LoadGameData uses.
        GameObject tempObject = city_1.transform.Find(StringTable.GetString919()).gameObject.transform.Find(StringTable.GetString920()).gameObject;
        cityLabel = tempObject.gameObject.GetComponent<TextMeshProUGUI>();
        brush.StopCoroutine(brush.currCoroutine);
        print(StringTable.GetString943());
    }

    /// <summary>
    /// Same as ConfirmCityName. The text is read back from cityLabel, so the stored name equals what
    /// the label shows.
    /// </summary>
    public void NameCity()
    {
        cityLabel.text = cityNameInput.text;
        nameCity.SetActive(false);
        forts.Add(new Forts { location = cityPosition, name = cityLabel.text });
        cityNameInput.text = null;
        // These flags mirror ConfirmCityName, so either naming method ends the build step the same
        // way.
        card.nextTurn = true;
        escapeHandler.enabled = true;
        card.isBuilt = true;
        // The new coroutine handle is stored so the next city placement can stop it.
        brush.currCoroutine = brush.StartCoroutine(brush.SelectionRoutine());
    }

    /// <summary>
    /// Recolors every dictionary entry of the kingdom, like SetKingdomColor. kingdomColors stays as
    /// it is.
    /// </summary>
    public void PaintKingdomTiles(int kingdomIndex, Color color)
    {
        foreach (KeyValuePair<Vector3Int, TileData> entry in tileDataDict)
        {
            Vector3Int cellPosition = entry.Key;
            TileData tileData = entry.Value;
            if (tileData.kingdomIndex == kingdomIndex)
            {
                tileData.tileColor = color;
                tilemap.SetColor(cellPosition, color);
            }
        }
    }
}
