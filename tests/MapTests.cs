/*
 * Tests map display and input on a new game. It covers reading terrain from tile colours, the
 * three view modes, the inspector and renaming, the colour picker, brush-size keys, camera
 * control, name tags and the pixel grid. Most tests seed state with Own or by writing fields
 * directly, then drive the host with Do and check the colours, text or values that result.
 */
using GameText;
using UnityEngine;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void TheTerrainScanReadsWhiteGrayAndBlackAndRepaintsMountains()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        // The gray and black cells are set before Start is called again, so the rescan reads them.
        // The untouched cell (3, 3) gives terrain 0, gray gives 1 and black gives 2. The black
        // cell is then repainted with the mountColor renderer's colour.
        map.tilemap.SetColor(new Vector3Int(1, 1, 0), Color.gray);
        map.tilemap.SetColor(new Vector3Int(2, 2, 0), Color.black);
        map.Start();
        Assert.Equal(0, Tile(3, 3).terrainIndex);
        Assert.Equal(1, Tile(1, 1).terrainIndex);
        Assert.Equal(2, Tile(2, 2).terrainIndex);
        Assert.Equal(map.mountColor.GetComponent<SpriteRenderer>().color, TileColor(2, 2));
    }

    [Fact]
    public void ViewModesRecolourTheMapAndSetTheModeText()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        Own(5, 5, 1);
        map.originColors[1] = new Color(0, 0, 1);
        Tile(5, 5).isProtected = true;

        // Fort mode shows the protected tile cyan and the unprotected (6, 6) gray. Origin mode
        // uses originColors, which leaves unowned (6, 6) white. Political mode goes back to
        // kingdomColors.
        Do("press fortMode");
        Assert.Equal(StringTable.GetString913(), map.modeText.text);
        Assert.Equal(Color.cyan, TileColor(5, 5));
        Assert.Equal(Color.gray, TileColor(6, 6));
        Do("press originMode");
        Assert.Equal(StringTable.GetString942(), map.modeText.text);
        Assert.Equal(new Color(0, 0, 1), TileColor(5, 5));
        Assert.Equal(Color.white, TileColor(6, 6));
        Do("press politicalMode");
        Assert.Equal(StringTable.GetString912(), map.modeText.text);
        Assert.Equal(map.kingdomColors[1], TileColor(5, 5));
    }

    [Fact]
    public void ClicksInspectCloseAndSelect()
    {
        NewGame();
        KingdomEditor brush = Find<KingdomEditor>();
        Own(5, 5, 1);
        // A left click on an owned tile opens the inspector with the nation's name and its tile
        // count.
        Do("mouse 0 5 5");
        Assert.True(brush.inspectorObject.activeSelf);
        Assert.Equal("Avalon", brush.inspectorName.text);
        Assert.Equal("Tiles: 1", brush.tileCountInspector.text);

        // After the edit button and a wait, a click on unowned (9, 9) must close the inspector.
        // Reopening it must show the unchanged name in the edit field.
        Do("press editNationNameButton", "wait", "mouse 0 9 9");
        Assert.False(brush.inspectorObject.activeSelf);
        Do("wait", "mouse 0 5 5", "press editNationNameButton");
        Assert.Equal("Avalon", brush.editNameInput.text);
        Assert.Equal("Avalon", Find<KingdomMapController>().kingdomNames[1]);

        brush.selectedNation = 0;
        // With selectedNation cleared, a right click must select the owner of the clicked tile.
        Do("mouse 1 5 5");
        Assert.Equal(1, brush.selectedNation);
    }

    [Fact]
    public void ReturnRenamesTheInspectedNationAndItsLeader()
    {
        NewGame();
        KingdomMapController map = Find<KingdomMapController>();
        Own(5, 5, 1);
        Do("mouse 0 5 5", "press editNationNameButton");
        Assert.Equal("Avalon", Find<KingdomEditor>().editNameInput.text);
        // Return only commits the name after the stopMove and startRenaming clicks. The leader
        // follows the same steps with startLeadering, and the inspector must then show "Leader:
        // Arthur".
        Do("set KingdomEditor.editNameInput Camelot", "click InGameMenu.stopMove", "click InGameMenu.startRenaming", "key Return");
        Assert.Equal("Camelot", map.kingdomNames[1]);

        Do("press editLeaderButton", "set KingdomEditor.editLeaderInput Arthur", "click InGameMenu.stopMove", "click InGameMenu.startLeadering", "key Return");
        Assert.Equal("Arthur", map.leaderNames[1]);
        Assert.Equal("Leader: Arthur", Find<KingdomEditor>().inspectorLeader.text);
    }

    [Fact]
    public void TheColourPickerRecoloursTheInspectedNation()
    {
        NewGame();
        Own(5, 5, 1);
        // Hue 0.5 with saturation and value at 1 is cyan, (0, 1, 1). Pressing editColorButton a
        // second time applies it to the kingdom and its tile and closes the editor.
        Do("mouse 0 5 5", "press editColorButton", "set colorPicker.hueSlider 0.5", "click colorPicker.SetSaturationValue 1 1", "press editColorButton");
        Assert.Equal(Color.cyan, Find<KingdomMapController>().kingdomColors[1]);
        Assert.Equal(Color.cyan, TileColor(5, 5));
        Assert.False(Find<KingdomEditor>().colorEditor.activeSelf);
    }

    [Fact]
    public void KeysOneToThreeSetTheBrushSize()
    {
        NewGame();
        KingdomEditor brush = Find<KingdomEditor>();
        Do("key Alpha3");
        Assert.Equal(10, brush.brushSize);
        Do("key Alpha2");
        Assert.Equal(5, brush.brushSize);
        Do("key Alpha1");
        Assert.Equal(1, brush.brushSize);
    }

    [Fact]
    public void TheCameraMovesZoomsAndPansButNotWhileTyping()
    {
        NewGame();
        Camera camera = Camera.main;
        // One right and one up press must move the camera to (21, 11); positions are compared to
        // three decimals.
        Do("key RightArrow", "key UpArrow");
        Assert.Equal(21, camera.transform.position.x, 3);
        Assert.Equal(11, camera.transform.position.y, 3);

        // The expected sizes are: scroll to 5, Equals to 2, Minus to 12.
        Do("scroll 1");
        Assert.Equal(5, camera.orthographicSize);
        Do("key Equals");
        Assert.Equal(2, camera.orthographicSize);
        Do("key Minus");
        Assert.Equal(12, camera.orthographicSize);

        // A middle-button drag from x 10 to x 30 must move the camera from x 21 back to 11.
        Do("mouse 2 10 10", "mouse 2 30 10");
        Assert.Equal(11, camera.transform.position.x, 3);

        // After stopMove, arrow keys and scrolling must leave both position and size unchanged.
        Do("click InGameMenu.stopMove", "key RightArrow", "scroll 1");
        Assert.Equal(11, camera.transform.position.x, 3);
        Assert.Equal(12, camera.orthographicSize);
    }

    [Fact]
    public void ShowNameFlipsTheNameTags()
    {
        NewGame();
        GameObject markers = Find<NameTagToggle>().nameTag;
        // Each press of ShowName flips whether the name-tag object is active.
        Do("press ShowName");
        Assert.False(markers.activeSelf);
        Do("press ShowName");
        Assert.True(markers.activeSelf);
    }

    [Fact]
    public void PixelGridPaintsACellAndIgnoresOneOutOfRange()
    {
        NewGame();
        // Pixels are given as x, y and an r,g,b colour. The x 10 paint is out of range, so pixel
        // (9, 3) must stay white.
        Do("click PixelGrid.PaintPixel 2 3 0,0,1", "click PixelGrid.PaintPixel 10 3 1,0,0");
        Texture2D texture = Find<PixelGrid>().GetComponent<SpriteRenderer>().sprite.texture;
        Assert.Equal(new Color(0, 0, 1), texture.GetPixel(2, 3));
        Assert.Equal(Color.white, texture.GetPixel(9, 3));

        // The fallback must reset the scale to 1 and keep the painted pixel in the sprite's
        // texture.
        Do("click PixelGrid.ApplySpriteFallback");
        Assert.Equal(new Vector3(1, 1, 1), Find<PixelGrid>().transform.localScale);
        Assert.Equal(new Color(0, 0, 1), Find<PixelGrid>().GetComponent<SpriteRenderer>().sprite.texture.GetPixel(2, 3));
    }
}
