/*
 * Lets the player paint tiles of a Unity tilemap into a chosen kingdom by spending a power budget,
 * and inspect, rename, recolour and merge kingdoms. Input is handled by coroutines kept in
 * currCoroutine: PaintRoutine and ConquestRoutine convert tiles under a round brush while
 * card.nextTurn is false, and when colorPower runs out they raise nextTurn, clear the selection
 * and replace themselves with SelectionRoutine. SelectionRoutine reads the tilePos that Update
 * refreshes each frame. It fills the inspector on a left click and makes a kingdom the painting
 * nation on a right click. The edit handlers swap a TMP label for an input field and write the
 * results back into tileMan's per-kingdom arrays, indexed by pickedNation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Tilemaps;
using TMPro;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class KingdomEditor : MonoBehaviour
{
    /// <summary>
    /// Kingdom index that painting assigns tiles to; 0 means none, and Update sets nationSelected
    /// from whether this is above zero.
    /// </summary>
    public int selectedNation;
    public int selectedOrigin;
    public int selectedLeader;
    public int unitingOrigin;
    public int pickedLeader;
    /// <summary>
    /// Kingdom shown in the inspector and targeted by the name, leader and colour edits; used as an
    /// index into tileMan's arrays.
    /// </summary>
    public int pickedNation = 1;
    public bool nationSelected;
    /// <summary>
    /// Remaining painting budget; each converted tile adds a negative cost to it, and reaching zero
    /// ends the turn.
    /// </summary>
    public float colorPower;
    /// <summary>
    /// Denominator of the power bar; Update raises it whenever colorPower exceeds it and resets it
    /// to normalPower once power is spent.
    /// </summary>
    public float maxPower;
    public float normalPower = 1000;
    /// <summary>
    /// Brush diameter in tiles; the brush methods set it to 1, 5 or 10.
    /// </summary>
    public float brushSize = 1;

    public CardDeck card;
    public Image colorBar;
    public Vector3 mousePos;

    public Tilemap tilemap;

    public KingdomMapController tileMan;
    public Camera cam;

    public Vector3 mouseWorldPos;
    public Vector3Int tilePos;

    /// <summary>
    /// Only tiles owned by this kingdom are taken by ConquestRoutine.
    /// </summary>
    public int splitNation;
    /// <summary>
    /// While true, right clicks in SelectionRoutine do not select a nation.
    /// </summary>
    public bool isUniting;

    public Image[] inspectorColor;
    public TMP_Text inspectorName;
    public TMP_Text inspectorOrigin;
    public TMP_Text tileCountInspector;
    public TMP_Text inspectorLeader;
    public GameObject inspectorObject;
    public int tileCount;
    public TMP_Text traitText;

    public GameObject uniteButton;

    public TMP_InputField editNameInput;
    public TMP_InputField editLeaderInput;

    public GameObject colorEditor;
    public colorPicker colPic;

    public bool isEditingName;
    public bool isEditingLeader;
    public bool isEditingColor;

    public Coroutine currCoroutine;

    /// <summary>
    /// First call loads the leader name into the input field and shows it in place of the label;
    /// the next call writes the field back into leaderNames and restores the label.
    /// ToggleLeaderInput, editLeaderButton, ToggleLeaderField and ToggleLeaderEntry run the same
    /// steps.
    /// </summary>
    public void ToggleLeaderEditing()
    {
        isEditingLeader = !isEditingLeader;

        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
            // The field is cleared on close; opening it again reloads the text from leaderNames.
            editLeaderInput.text = null;
        }
    }

    public void ToggleLeaderInput()
    {
        isEditingLeader = !isEditingLeader;

        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;
        }
    }

    /// <summary>
    /// Runs once per frame and does nothing while the pointer is over UI. For each tile under the
    /// brush, it subtracts a cost built from origin, owner, leader trait, protection and terrain
    /// trait from colorPower, then assigns the tile to selectedNation.
    /// </summary>
    public IEnumerator PaintRoutine()
    {
        while (true)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
                continue;
            }

            print("A2");

            if (Input.GetMouseButton(0) && colorPower > 0 && !card.nextTurn && nationSelected)
            {
                Vector3Int centerTilePos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));

                // The brush scans a square of half-width r = FloorToInt(brushSize/2), and the
                // distance test below cuts it to a disc. For size 1, r = 0, so only the centre
                // tile is scanned; for size 5, r = 2 and the corners at distance 2.83 fall outside
                // 2.5, leaving 21 tiles.
                for (int x = -Mathf.FloorToInt(brushSize / 2); x <= Mathf.FloorToInt(brushSize / 2); x++)
                {
                    for (int y = -Mathf.FloorToInt(brushSize / 2); y <= Mathf.FloorToInt(brushSize / 2); y++)
                    {
                        Vector3Int tileOffset = new Vector3Int(centerTilePos.x + x, centerTilePos.y + y, centerTilePos.z);

                        // The tile must exist in both the tilemap and tileDataDict. Tiles already
                        // owned by selectedNation are skipped, so holding the button over them
                        // costs nothing.
                        if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2 && tilemap.HasTile(tileOffset) && tileMan.tileDataDict.TryGetValue(tileOffset, out TileData tileData) && selectedNation != tileData.kingdomIndex)
                        {
                            // Each matching rule subtracts, and trait strings or terrain indices
                            // that match no rule add nothing. Example: an unowned tile of another
                            // origin on terrain 1, for a mercenary nation with the grass trait,
                            // gives -2 -2 -1 = -5. A protected owned tile of the same origin on
                            // terrain 2, for a merchant nation with the sand trait, gives 0 -4 -8
                            // -3 = -15.
                            float addCost = 0;

                            if (tileData.originIndex == selectedOrigin)
                                addCost -= 0;

                            if (tileData.originIndex != selectedOrigin)
                                addCost -= 2;

                            if (tileData.kingdomIndex == 0)
                            {
                                if (tileMan.leaderTraits[selectedNation] == "neutral")
                                    addCost -= 0;

                                if (tileMan.leaderTraits[selectedNation] == "mercenary")
                                    addCost -= 2;

                                if (tileMan.leaderTraits[selectedNation] == "warlord" || tileMan.leaderTraits[selectedNation] == "merchant" || tileMan.leaderTraits[selectedNation] == "politician")
                                    addCost -= 1;
                            }

                            if (tileData.kingdomIndex > 0)
                            {
                                if (tileMan.leaderTraits[selectedNation] == "warlord")
                                    addCost -= 1;

                                if (tileMan.leaderTraits[selectedNation] == "merchant")
                                    addCost -= 4;

                                if (tileMan.leaderTraits[selectedNation] == "neutral" || tileMan.leaderTraits[selectedNation] == "mercenary" || tileMan.leaderTraits[selectedNation] == "politician")
                                    addCost -= 3;

                                if (tileData.isProtected)
                                {
                                    addCost -= 8;
                                }
                            }

                            if (tileData.terrainIndex == 0)
                            {
                                if (tileMan.terrainTraits[selectedNation] == "sand")
                                    addCost -= 1;

                                if (tileMan.terrainTraits[selectedNation] == "grass")
                                    addCost -= 2;

                                if (tileMan.terrainTraits[selectedNation] == "water")
                                    addCost -= 3;
                            }

                            if (tileData.terrainIndex == 1)
                            {
                                if (tileMan.terrainTraits[selectedNation] == "sand")
                                    addCost -= 2;

                                if (tileMan.terrainTraits[selectedNation] == "grass")
                                    addCost -= 1;

                                if (tileMan.terrainTraits[selectedNation] == "water")
                                    addCost -= 2;
                            }

                            if (tileData.terrainIndex == 2)
                            {
                                if (tileMan.terrainTraits[selectedNation] == "sand")
                                    addCost -= 3;

                                if (tileMan.terrainTraits[selectedNation] == "grass")
                                    addCost -= 2;

                                if (tileMan.terrainTraits[selectedNation] == "water")
                                    addCost -= 1;
                            }


                            // Power is checked only before the brush loop, so the whole footprint
                            // is converted in that frame even if colorPower drops below zero
                            // partway through; Update later clamps it to 0.
                            colorPower += addCost;
                            tileMan.AssignTileKingdom(tileOffset, selectedNation, selectedOrigin, pickedLeader);
                        }
                    }
                }
            }

            // On depletion, the turn is handed back: the coroutine in currCoroutine is stopped,
            // SelectionRoutine is started and stored in its place, and yield break ends this loop.
            if (colorPower <= 0)
            {
                card.nextTurn = true;
                nationSelected = false;
                selectedNation = 0;

                StopCoroutine(currCoroutine);

                currCoroutine = StartCoroutine(SelectionRoutine());
                yield break;
            }
            else
                yield return null;
        }
    }


    /// <summary>
    /// Uses the same disc brush as PaintRoutine, but converts only tiles owned by splitNation, at a
    /// flat cost of 1 each. A size-5 stroke fully inside that kingdom therefore takes 21 tiles for
    /// 21 power.
    /// </summary>
    public IEnumerator ConquestRoutine()
    {
        while (true)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
                continue;
            }

            print("B2");

            if (Input.GetMouseButton(0) && colorPower > 0 && !card.nextTurn && nationSelected)
            {
                Vector3Int centerTilePos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));

                for (int x = -Mathf.FloorToInt(brushSize / 2); x <= Mathf.FloorToInt(brushSize / 2); x++)
                {
                    for (int y = -Mathf.FloorToInt(brushSize / 2); y <= Mathf.FloorToInt(brushSize / 2); y++)
                    {
                        Vector3Int tileOffset = new Vector3Int(centerTilePos.x + x, centerTilePos.y + y, centerTilePos.z);

                        if (Mathf.Sqrt(x * x + y * y) <= brushSize / 2 && tilemap.HasTile(tileOffset) && tileMan.tileDataDict.TryGetValue(tileOffset, out TileData tileData) && splitNation == tileData.kingdomIndex)
                        {
                            tileMan.AssignTileKingdom(tileOffset, selectedNation, selectedOrigin, pickedLeader);
                            colorPower -= 1;
                        }
                    }
                }
            }

            if (colorPower <= 0)
            {
                card.nextTurn = true;
                nationSelected = false;
                selectedNation = 0;

                StopCoroutine(currCoroutine);

                currCoroutine = StartCoroutine(SelectionRoutine());
                yield break;
            }
            else
                yield return null;
        }
    }

    /// <summary>
    /// Active while card.nextTurn is true. It uses GetMouseButtonDown, so each click acts once, and
    /// it reads tilePos from Update instead of recomputing it.
    /// </summary>
    public IEnumerator SelectionRoutine()
    {
        while (true)
        {
            if (EventSystem.current.IsPointerOverGameObject())
            {
                yield return null;
                continue;
            }

            print("C2");

            if (Input.GetMouseButtonDown(0) && card.nextTurn && tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out TileData tileData))
            {
                // A click on an owned tile loads that kingdom into the inspector. A click on an
                // unowned tile hides the inspector and closes name editing without saving the
                // field.
                if (tileData.kingdomIndex != 0)
                {
                    pickedNation = tileData.kingdomIndex;
                    selectedOrigin = tileData.originIndex;
                    pickedLeader = tileData.leaderIndex;
                    // Records the nation that was selected at the time of the click; uniteNations
                    // later passes it to AnnexKingdomTiles.
                    selectedLeader = selectedNation;
                    inspectorObject.SetActive(true);
                    tileCount = tileMan.CountKingdomTiles(pickedNation);
                    tileCountInspector.text = "Tiles: " + tileCount;

                    Color newColor = tileData.tileColor;
                    // The inspector swatches use the kingdom colour at 0.8 alpha.
                    newColor.a = 0.8f;

                    for (int i = 0; i < inspectorColor.Length; i++)
                    {
                        inspectorColor[i].color = newColor;
                    }

                    inspectorName.text = tileMan.kingdomNames[pickedNation];

                    // The origin and leader labels are indexed by the tile's originIndex and
                    // leaderIndex, while the trait line is indexed by the kingdom.
                    inspectorOrigin.text = "Origin: " + tileMan.originNames[selectedOrigin];

                    inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedLeader];

                    traitText.text = "Aggressiveness: " + tileMan.leaderTraits[pickedNation] + " - " + "Land: " + tileMan.terrainTraits[pickedNation];
                }
                else
                {
                    inspectorObject.SetActive(false);
                    inspectorName.gameObject.SetActive(true);
                    editNameInput.gameObject.SetActive(false);
                    editNameInput.text = null;
                    isEditingName = false;
                }
            }

            // A right click copies the same fields and then calls selectNation. Because
            // selectedLeader is set first, it still holds the previously selected nation when
            // selectNation replaces selectedNation.
            if (Input.GetMouseButtonDown(1) && card.nextTurn && !isUniting && tilemap.HasTile(tilePos) && tileMan.tileDataDict.TryGetValue(tilePos, out TileData tileData2) && tileData2.kingdomIndex != 0)
            {
                pickedNation = tileData2.kingdomIndex;
                selectedOrigin = tileData2.originIndex;
                pickedLeader = tileData2.leaderIndex;
                selectedLeader = selectedNation;


                selectNation();
            }

            yield return null;
        }
    }

    /// <summary>
    /// While the button is held during a painting turn, it calls PlaceCityCentered each frame on
    /// the single cell under the cursor, if that cell belongs to selectedNation.
    /// </summary>
    public IEnumerator EraseRoutine()
    {
        while (true)
        {
            if (Input.GetMouseButton(0) && !card.nextTurn)
            {
                Vector3Int centerTilePos = tilemap.WorldToCell(cam.ScreenToWorldPoint(Input.mousePosition));
                Vector3Int tileOffset = new Vector3Int(centerTilePos.x, centerTilePos.y, centerTilePos.z);

                if (tilemap.HasTile(tileOffset) && tileMan.tileDataDict.TryGetValue(tileOffset, out TileData tileData) && selectedNation == tileData.kingdomIndex)
                {
                    tileMan.PlaceCityCentered(tileOffset);
                }
            }

            yield return null;
        }
    }

    private void Start()
    {
    }

    void Update()
    {
        // tilePos comes from cam and is what SelectionRoutine tests; it stays cell-accurate even
        // though the sprite position is replaced below.
        mouseWorldPos = cam.ScreenToWorldPoint(Input.mousePosition);
        tilePos = tilemap.WorldToCell(mouseWorldPos);
        Vector3 offset = tilemap.GetCellCenterWorld(tilePos);
        // Overwritten a few lines later by the raw mouse world point, so the brush sprite follows
        // the pointer instead of snapping to cell centres.
        transform.position = offset;

        // With no nation selected this uses kingdomColors[0].
        GetComponent<SpriteRenderer>().color = tileMan.kingdomColors[selectedNation];

        // Example: 600 power of a 1000 maximum fills the bar to 0.6.
        colorBar.fillAmount = colorPower / maxPower;

        mousePos = Input.mousePosition;
        mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        mousePos.z = 0;
        transform.position = mousePos;

        colorBar.color = tileMan.kingdomColors[selectedNation];

        // Growing the maximum keeps the fill ratio at or below 1 when power is gained beyond it.
        if (colorPower > maxPower)
            maxPower = colorPower;

        // Negative power left by a brush stroke is clamped here, and the bar scale returns to
        // normalPower for the next turn.
        if (colorPower <= 0)
        {
            colorPower = 0;
            maxPower = normalPower;
        }

        // Recomputed every frame, so this overrides any value set elsewhere, such as by
        // selectNation or the coroutines.
        if (selectedNation > 0)
        {
            nationSelected = true;
        }
        else
        {
            nationSelected = false;
        }

        // The keys are tested independently; if several are held, the last matching call wins, so
        // key 3 takes precedence.
        if (Input.GetKey(KeyCode.Alpha1))
        {
            smallBrush();
        }
        if (Input.GetKey(KeyCode.Alpha2))
        {
            mediumBrush();
        }
        if (Input.GetKey(KeyCode.Alpha3))
        {
            bigBrush();
        }
    }

    /// <summary>
    /// Opening shows the colour panel. Closing commits colPic.currColor to the picked kingdom,
    /// updates the swatches at 0.8 alpha and recolours all of that kingdom's tiles through tileMan.
    /// </summary>
    public void editColorButton()
    {
        isEditingColor = !isEditingColor;

        if (isEditingColor)
        {
            colorEditor.SetActive(true);
        }
        else
        {
            colorEditor.SetActive(false);
            tileMan.kingdomColors[pickedNation] = colPic.currColor;

            Color newColor = tileMan.kingdomColors[pickedNation];
            newColor.a = 0.8f;

            for (int i = 0; i < inspectorColor.Length; i++)
            {
                inspectorColor[i].color = newColor;
            }

            tileMan.RecolorKingdomTiles(pickedNation, tileMan.kingdomColors[pickedNation]);
        }
    }

    /// <summary>
    /// Same toggle pattern as the leader editors, applied to kingdomNames and the name label.
    /// </summary>
    public void editNationNameButton()
    {
        isEditingName = !isEditingName;

        if (isEditingName)
        {
            editNameInput.text = tileMan.kingdomNames[pickedNation];
            inspectorName.gameObject.SetActive(false);
            editNameInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorName.gameObject.SetActive(true);
            editNameInput.gameObject.SetActive(false);
            tileMan.kingdomNames[pickedNation] = editNameInput.text;
            inspectorName.text = tileMan.kingdomNames[pickedNation];
            editNameInput.text = null;
        }
    }

    public void editLeaderButton()
    {
        isEditingLeader = !isEditingLeader;

        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;
        }
    }

    public void ToggleLeaderField()
    {
        isEditingLeader = !isEditingLeader;

        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;
        }
    }

    /// <summary>
    /// A one-shot commit that stores the field into kingdomNames and closes the editor whatever its
    /// current state. CommitNationName, ApplyNationName, FinishNationName and ConfirmNationName do
    /// the same.
    /// </summary>
    public void SubmitNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }

    public void CommitNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }
    public void ApplyNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }

    public void FinishNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }

    /// <summary>
    /// Makes the inspected kingdom the painting nation and captures its origin for a later union.
    /// SelectPickedNation is identical.
    /// </summary>
    public void selectNation()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;
        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    public void SelectPickedNation()
    {
        selectedNation = pickedNation;
        unitingOrigin = selectedOrigin;
        nationSelected = true;
        inspectorObject.SetActive(false);
    }

    /// <summary>
    /// Sets the brush diameter together with the cursor sprite scale; medium and big use 5/15 and
    /// 10/25.
    /// </summary>
    public void smallBrush()
    {
        brushSize = 1;
        gameObject.transform.localScale = new Vector3(5, 5, 1);
    }

    public void mediumBrush()
    {
        brushSize = 5;
        gameObject.transform.localScale = new Vector3(15, 15, 1);
    }

    public void bigBrush()
    {
        brushSize = 10;
        gameObject.transform.localScale = new Vector3(25, 25, 1);
    }

    public void ToggleLeaderEntry()
    {
        isEditingLeader = !isEditingLeader;

        if (isEditingLeader)
        {
            editLeaderInput.text = tileMan.leaderNames[pickedNation];
            inspectorLeader.gameObject.SetActive(false);
            editLeaderInput.gameObject.SetActive(true);
        }
        else
        {
            inspectorLeader.gameObject.SetActive(true);
            editLeaderInput.gameObject.SetActive(false);
            tileMan.leaderNames[pickedNation] = editLeaderInput.text;
            inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
            editLeaderInput.text = null;
        }
    }

    public void ConfirmNationName()
    {
        tileMan.kingdomNames[pickedNation] = editNameInput.text;
        editNameInput.text = null;
        inspectorName.text = tileMan.kingdomNames[pickedNation];
        isEditingName = false;
        inspectorName.gameObject.SetActive(true);
        editNameInput.gameObject.SetActive(false);
    }

    /// <summary>
    /// One-shot commit of the leader field into leaderNames[pickedNation]; ConfirmLeaderName is
    /// identical.
    /// </summary>
    public void ApplyLeaderName()
    {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);
    }

    public void ConfirmLeaderName()
    {
        tileMan.leaderNames[pickedNation] = editLeaderInput.text;
        editLeaderInput.text = null;
        inspectorLeader.text = "Leader: " + tileMan.leaderNames[pickedNation];
        isEditingLeader = false;
        inspectorLeader.gameObject.SetActive(true);
        editLeaderInput.gameObject.SetActive(false);
    }

    /// <summary>
    /// Passes the inspected kingdom, the selected kingdom, the captured origin and selectedLeader
    /// to AnnexKingdomTiles. It then clears the selection, which Update turns into nationSelected =
    /// false on the next frame. It resets card.isUniting but not this class's own isUniting.
    /// MergeKingdoms, UniteKingdoms and CombineKingdoms do the same.
    /// </summary>
    public void uniteNations()
    {
        tileMan.AnnexKingdomTiles(pickedNation, selectedNation, unitingOrigin, selectedLeader);
        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;
        card.isUniting = false;
    }

    public void MergeKingdoms()
    {
        tileMan.AnnexKingdomTiles(pickedNation, selectedNation, unitingOrigin, selectedLeader);
        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;
        card.isUniting = false;
    }

    public void UniteKingdoms()
    {
        tileMan.AnnexKingdomTiles(pickedNation, selectedNation, unitingOrigin, selectedLeader);
        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;
        card.isUniting = false;
    }

    public void CombineKingdoms()
    {
        tileMan.AnnexKingdomTiles(pickedNation, selectedNation, unitingOrigin, selectedLeader);
        inspectorObject.SetActive(false);
        uniteButton.SetActive(false);
        unitingOrigin = 0;
        selectedNation = 0;
        card.isUniting = false;
    }
}
