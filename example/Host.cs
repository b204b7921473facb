// The host: stands in for the Unity player that would load this game's scenes and feed it input.
// It builds the start menu and a blank placeholder map as plain objects, as the scenes would, and
// plays the commands read from standard input, one a line. The engine's log goes to standard error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using GameText;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// The map is 40 × 20 = 800 cells. The screen is set to the same size in pixels, and the camera
    /// is centred on (20, 10).
    /// </summary>
    public const int MapWidth = 40;
    public const int MapHeight = 20;
    /// <summary>
    /// Instance fields of any visibility, so print, set and SetField can reach private fields such
    /// as colorPicker's images. Static fields are not included.
    /// </summary>
    const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main(string[] args)
    {
        // The save folder is the first argument, or the current directory when no argument is
        // given.
        Start(args.Length > 0 ? args[0] : ".");
        string line;
        // hasQuit is checked before each read, so once a command quits the game no further line is
        // read. End of input also ends the loop.
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            // Commands that run frames return an empty string and print nothing. Only print, show
            // and unknown commands produce a line here.
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
        }
    }

    /// <summary>Sets the save folder and opens the start menu.</summary>
    public static void Start(string saveFolder)
    {
        // CreateDirectory makes the folder if it is missing and returns it. FullName stores its
        // absolute path.
        Application.persistentDataPath = Directory.CreateDirectory(saveFolder).FullName;
        // Cleared so that a quit from an earlier Start does not end the loop at once.
        Application.hasQuit = false;
        // The builder is registered before the first LoadScene. Build chooses what to create from
        // the scene name it is given.
        Engine.sceneBuilder = Build;
        Engine.LoadScene(StringTable.GetString866());
    }

    /// <summary>The live component of type T, or null.</summary>
    public static T Find<T>() where T : Component
    {
        // When several components of type T exist, the first one returned is used. When none
        // exists, FirstOrDefault gives null and the cast keeps it null.
        return (T)Object.FindObjectsOfType(typeof(T)).FirstOrDefault();
    }

    static void Build(string scene)
    {
        // Two scene names build the start menu. Every other name, including a map name read from a
        // save, builds the placeholder map.
        if (scene == StringTable.GetString866() || scene == StringTable.GetString869())
        {
            BuildMenu();
        }
        else
        {
            BuildMap();
        }
    }

    static void BuildMenu()
    {
        MainMenuController menu = Add<MainMenuController>("Start menu", null);
        SaveLoadMenu saves = menu.gameObject.AddComponent<SaveLoadMenu>();
        // Only the main panel starts active. The new-game and load panels are built inactive.
        menu.mainMenuPanel = Obj("Main", null);
        // Each name must be a parameterless void method of the controller, or CreateDelegate
        // throws and the menu is left half built.
        Buttons(menu.mainMenuPanel, menu, "newGame", "loadGames", "QuitMenuItem");
        menu.newGamePanel = Obj("New game", null, false);
        Buttons(menu.newGamePanel, menu, "loadBrit", "loadMidE", "loadAsia", "loadMedi", "loadCar", "Back");
        menu.loadGamePanel = Obj("Load game", null, false);
        // The holder for listed saves is a child of the load-game panel, so it is hidden whenever
        // that panel is.
        saves.loadPanel = Obj("Saves", menu.loadGamePanel.transform).transform;
        // The template button has an empty label and no action, and sits under an inactive holder
        // of its own.
        saves.loadButton = AddButton(Prefabs(), "", null).gameObject;
        Buttons(menu.loadGamePanel, menu, "Back");
    }

    /// <summary>
    /// A blank placeholder map: a rectangle of white tiles that screen pixels map onto one to one,
    /// and the scene's starting lists with index 0, unowned land.
    /// </summary>
    static void BuildMap()
    {
        Screen.width = MapWidth;
        Screen.height = MapHeight;
        Camera camera = Add<Camera>("Main Camera", null);
        // Orthographic size is half the visible height, so 10 shows 20 rows. At z = -10 the camera
        // is in front of the tiles at z = 0.
        camera.orthographicSize = MapHeight / 2f;
        camera.transform.position = new Vector3(MapWidth / 2f, MapHeight / 2f, -10);
        CameraController cameraController = camera.gameObject.AddComponent<CameraController>();

        Tilemap tilemap = Add<Tilemap>("Tilemap", null);
        // One Tile instance fills every cell. Show reads colours per cell through the tilemap, not
        // from the tile.
        Tile tile = new Tile();
        for (int x = 0; x < MapWidth; x++)
        {
            for (int y = 0; y < MapHeight; y++)
            {
                // The loops cover x 0 to 39 and y 0 to 19, so cellBounds in Show spans exactly
                // this rectangle.
                tilemap.SetTile(new Vector3Int(x, y, 0), tile);
            }
        }

        Transform prefabs = Prefabs();
        // The city template is a child of an inactive holder, so the template itself never shows.
        GameObject city = Obj("City", prefabs);
        Add<TextMeshProUGUI>(StringTable.GetString920(), Obj(StringTable.GetString919(), city.transform).transform);
        GameObject markers = Obj("Markers", null);
        Obj("Pixel grid", null).AddComponent<PixelGrid>();
        NameTagToggle nameTags = Add<NameTagToggle>("Name tags", null);
        // The name-tag toggle is given the markers object.
        nameTags.nameTag = markers;
        SpriteRenderer mountains = Add<SpriteRenderer>("Mountains", null);
        mountains.color = new Color(0.55f, 0.4f, 0.25f);

        KingdomMapController map = Add<KingdomMapController>("Kingdoms", null);
        KingdomEditor brush = Add<KingdomEditor>("Brush", null);
        // The brush gets a SpriteRenderer on its own object.
        brush.gameObject.AddComponent<SpriteRenderer>();
        CardDeck card = Add<CardDeck>("Deck", null);
        card.leaders = card.gameObject.AddComponent<leaderNames>();
        SaveService save = Add<SaveService>("Saves", null);
        InGameMenu menu = Add<InGameMenu>("In-game menu", null);
        SaveLoadMenu load = menu.gameObject.AddComponent<SaveLoadMenu>();

        Transform hud = Obj("HUD", null).transform;
        map.modeText = Add<TextMeshProUGUI>("Mode", hud);
        card.cardText = Add<TextMeshProUGUI>("Card", hud);
        brush.colorBar = Add<Image>("Power", hud);
        // Each button is labelled with its method's name, so "press DrawCard" finds it by that
        // label.
        Buttons(hud.gameObject, card, "DrawCard");
        Buttons(hud.gameObject, map, "politicalMode", "originMode", "fortMode");
        Buttons(hud.gameObject, nameTags, "ShowName");
        // The unite button starts hidden. CardDeck.PlayCard shows it only while the Union card is
        // in play and hasUnited is false.
        brush.uniteButton = AddButton(hud, "uniteNations", brush.uniteNations).gameObject;
        brush.uniteButton.SetActive(false);

        // The inspector starts hidden, and both edit inputs inside it start inactive too.
        Transform inspector = Obj("Inspector", hud, false).transform;
        brush.inspectorObject = inspector.gameObject;
        brush.inspectorName = Add<TextMeshProUGUI>("Nation", inspector);
        brush.editNameInput = Add<TMP_InputField>("Nation name", inspector, false);
        brush.inspectorOrigin = Add<TextMeshProUGUI>("Origin", inspector);
        brush.inspectorLeader = Add<TextMeshProUGUI>("Leader", inspector);
        brush.editLeaderInput = Add<TMP_InputField>("Leader name", inspector, false);
        brush.tileCountInspector = Add<TextMeshProUGUI>("Tiles", inspector);
        brush.traitText = Add<TextMeshProUGUI>("Traits", inspector);
        brush.inspectorColor = new[] { Add<Image>("Colour", inspector) };
        Buttons(inspector.gameObject, brush, "selectNation", "editNationNameButton", "editLeaderButton", "editColorButton");

        brush.colorEditor = Obj("Colour picker", hud, false);
        brush.colPic = brush.colorEditor.AddComponent<colorPicker>();
        foreach (string image in new[] { "hueImage", "satValImage", "outputImage" })
        {
            // These names must match colorPicker's own fields exactly. GetField returns null for
            // any other name and SetValue then throws.
            SetField(brush.colPic, image, Add<RawImage>(image, brush.colorEditor.transform));
        }
        // The hue slider starts at 0 and calls UpdateSVImage on every change.
        SetField(brush.colPic, "hueSlider", AddSlider("Hue", brush.colorEditor.transform, 0, brush.colPic.UpdateSVImage));

        card.nationPanel = Obj("New nation", hud, false);
        card.nationNameInput = Add<TMP_InputField>("Nation name", card.nationPanel.transform);
        map.nameCity = Obj("City naming", hud, false);
        map.cityNameInput = Add<TMP_InputField>("City name", map.nameCity.transform);
        Buttons(map.nameCity, map, "NameCity");

        // The overlay, its exit menu and the weights menu start active, while the save and load
        // menus start hidden.
        menu.exitObject = Obj("Overlay", null);
        menu.exitMenu = Obj("Menu", menu.exitObject.transform);
        Buttons(menu.exitMenu, menu, "Resume", "Save", "Load", "Weights", "MainMenu", "QuitGame");
        menu.saveMenu = Obj("Save", menu.exitObject.transform, false);
        save.saveNameInput = Add<TMP_InputField>("Save name", menu.saveMenu.transform);
        Buttons(menu.saveMenu, menu, "Back");
        menu.loadMenu = Obj("Load", menu.exitObject.transform, false);
        load.loadPanel = Obj("Saves", menu.loadMenu.transform).transform;
        load.loadButton = AddButton(prefabs, "", null).gameObject;
        Buttons(menu.loadMenu, menu, "Back");
        menu.weightMenu = Obj("Weights", menu.exitObject.transform);
        CardWeightPanel weights = menu.weightMenu.AddComponent<CardWeightPanel>();
        Transform panel = menu.weightMenu.transform;
        // The starting weights are 4, 4 and 4 for the expand cards, 2 and 2 for the splits, 1 for
        // each of the other four, and 4500 for drawing.
        weights.leSlider = AddSlider("Large expand", panel, 4, weights.largeExpandSlider);
        weights.meSlider = AddSlider("Medium expand", panel, 4, weights.mediumExpandSlider);
        weights.seSlider = AddSlider("Small expand", panel, 4, weights.smallExpandSlider);
        weights.sSlider = AddSlider("Split", panel, 2, weights.splitSlider);
        weights.ssSlider = AddSlider("Small split", panel, 2, weights.smallSplitSlider);
        weights.uSlider = AddSlider("Union", panel, 1, weights.unionSlider);
        weights.nnSlider = AddSlider("New nation", panel, 1, weights.newNationSlider);
        weights.nlSlider = AddSlider("New leader", panel, 1, weights.newLeaderSlider);
        weights.bcSlider = AddSlider("Build castle", panel, 1, weights.buildCastleSlider);
        weights.drawSlider = AddSlider("Drawing", panel, 4500, weights.drawingSlider);
        weights.scroll = Add<Scrollbar>("Scroll", panel);
        Buttons(menu.weightMenu, weights, "confirmWeights");

        map.tilemap = tilemap;
        map.brush = brush;
        map.card = card;
        map.weights = weights;
        map.escapeHandler = menu;
        // All seven per-kingdom lists start with one entry, so index 0 is unowned land. NewNation
        // appends at index kingdomNames.Count, so the first nation founded gets index 1.
        map.kingdomNames = new List<string> { "none" };
        map.originNames = new List<string> { "none" };
        map.kingdomColors = new List<Color> { Color.white };
        map.originColors = new List<Color> { Color.white };
        map.leaderNames = new List<string> { "none" };
        map.leaderTraits = new List<string> { "neutral" };
        map.terrainTraits = new List<string> { "grass" };
        // There are no forts yet: both fort lists start empty.
        map.fortLocations = new List<Vector3Int>();
        map.forts = new List<Forts>();
        map.mountColor = mountains.gameObject;
        map.city = city;
        map.markers = markers;
        brush.card = card;
        brush.tilemap = tilemap;
        brush.tileMan = map;
        brush.cam = camera;
        card.brush = brush;
        card.tileMan = map;
        save.tileMan = map;
        save.brush = brush;
        save.card = card;
        menu.load = load;
        menu.GameCamera = cameraController;
        menu.card = card;
        menu.brush = brush;
        menu.save = save;
        menu.tileMan = map;
        weights.card = card;
        weights.brush = brush;
        weights.inputState = menu;
        cameraController.inputState = menu;
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent);
        // An object built inactive stays out of FindObjectsOfType, so show and press skip it.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>A slider at its starting value whose value-changed event calls the handler.</summary>
    static Slider AddSlider(string name, Transform parent, float value, UnityAction handler)
    {
        Slider slider = Add<Slider>(name, parent);
        // The value is set before the listener is added, so the starting value does not call the
        // handler.
        slider.value = value;
        // The new value is dropped, because the handler takes no argument.
        slider.onValueChanged.AddListener(changed => handler());
        return slider;
    }

    static Button AddButton(Transform parent, string label, UnityAction action)
    {
        Button button = Add<Button>(label, parent);
        // The label is a Text child. Press matches a button by this child's text.
        Add<Text>("Button", button.transform).text = label;
        if (action != null)
        {
            button.onClick.AddListener(action);
        }
        return button;
    }

    /// <summary>One button a method of the target, labelled with the method's name.</summary>
    static void Buttons(GameObject panel, object target, params string[] methods)
    {
        foreach (string method in methods)
        {
            // The method is bound by name on the target's runtime type. An unknown name makes
            // CreateDelegate throw.
            AddButton(panel.transform, method, (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method));
        }
    }

    /// <summary>An inactive holder, so that what it holds stays out of the scene as prefabs do.</summary>
    static Transform Prefabs()
    {
        // Each call creates a separate holder, so the two menus' template buttons never share one.
        return Obj("Prefabs", null, false).transform;
    }

    static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, AnyField).SetValue(target, value);
    }

    /// <summary>
    /// Plays one command and returns what it prints. Every command but print and show runs one
    /// frame (wait N runs N); an exception in a command is logged and the frame goes on.
    /// </summary>
    public static string Run(string line)
    {
        // Runs of spaces are dropped, so "click  X.y" still has the method name in words[1].
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return "";
        }
        int frames = 1;
        try
        {
            switch (words[0])
            {
                case "print":
                    // A missing word throws IndexOutOfRangeException. The catch below returns its
                    // message, because print and show return before any frame runs.
                    return Print(words[1]);
                case "show":
                    return Show();
                case "click":
                    Click(words);
                    break;
                case "press":
                    Press(string.Join(" ", words.Skip(1)));
                    break;
                case "set":
                    Set(words[1], string.Join(" ", words.Skip(2)));
                    break;
                case "key":
                    // The key must be spelled exactly as a KeyCode member, because Enum.Parse here
                    // is case-sensitive.
                    Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                    break;
                case "mouse":
                    Input.HoldMouse(int.Parse(words[1]), Number(words[2]), Number(words[3]));
                    break;
                case "scroll":
                    Input.Scroll(Number(words[1]));
                    break;
                case "wait":
                    // "wait 3" runs three frames. "wait 0", or a negative count, runs none.
                    frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                    break;
                default:
                    // An unknown command runs no frame.
                    return "unknown command: " + words[0];
            }
        }
        catch (Exception e)
        {
            if (words[0] == "print" || words[0] == "show")
            {
                return e.Message;
            }
            // Invoke wraps the method's own exception in TargetInvocationException, so the inner
            // one is logged. The frame still runs after the error.
            Debug.LogException(e is TargetInvocationException ? e.InnerException : e);
        }
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
        return "";
    }

    /// <summary>
    /// Parsed with the invariant culture, so "0.5" means one half whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>The live component of the game's type named in "Type.member".</summary>
    static Component Target(string target)
    {
        // For "KingdomEditor.colorPower", the text before the first dot names the type in the
        // game's assembly. The first live instance of that type is used.
        Type type = typeof(CardDeck).Assembly.GetType(target.Split('.')[0]) ?? throw new ArgumentException("no type " + target);
        return (Component)Object.FindObjectsOfType(type).FirstOrDefault() ?? throw new ArgumentException("nothing live for " + target);
    }

    static object FieldOf(string target)
    {
        Component component = Target(target);
        FieldInfo field = component.GetType().GetField(target.Split('.')[1], AnyField) ?? throw new ArgumentException("no field " + target);
        return field.GetValue(component);
    }

    static void Click(string[] words)
    {
        Component component = Target(words[1]);
        string name = words[1].Split('.')[1];
        // Only public methods are searched, matched by name and argument count. "click
        // KingdomEditor.setColor 1,0,0" has three words, so it picks the one-parameter overload;
        // First throws when nothing matches.
        MethodInfo method = component.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == words.Length - 2);
        ParameterInfo[] parameters = method.GetParameters();
        object[] args = new object[parameters.Length];
        for (int i = 0; i < args.Length; i++)
        {
            if (parameters[i].ParameterType == typeof(Color))
            {
                // A Color argument is written as "r,g,b" with floats, for example "1,0.5,0". The
                // alpha stays at the Color constructor's default.
                float[] rgb = words[i + 2].Split(',').Select(Number).ToArray();
                args[i] = new Color(rgb[0], rgb[1], rgb[2]);
            }
            else
            {
                // Other arguments such as int, float, bool or string are converted from the word
                // with the invariant culture.
                args[i] = Convert.ChangeType(words[i + 2], parameters[i].ParameterType, CultureInfo.InvariantCulture);
            }
        }
        method.Invoke(component, args);
    }

    static void Press(string label)
    {
        foreach (Button button in Object.FindObjectsOfType(typeof(Button)))
        {
            // The first button whose label text matches is clicked. When two share a label, the
            // one found first wins.
            if (button.GetComponentInChildren<Text>().text == label)
            {
                button.onClick.Invoke();
                return;
            }
        }
        throw new ArgumentException("no active button " + label);
    }

    static void Set(string target, string value)
    {
        object field = FieldOf(target);
        if (field is Slider slider)
        {
            // Setting the value raises onValueChanged, so the handler wired by AddSlider runs.
            slider.value = Number(value);
        }
        else if (field is TMP_InputField input)
        {
            input.text = value;
        }
        else
        {
            throw new ArgumentException(target + " is not a slider or an input field");
        }
    }

    static string Print(string target)
    {
        object value = FieldOf(target);
        if (value is IList list)
        {
            // A list prints one element per line. On a new map, map.kingdomNames prints "none".
            return string.Join("\n", list.Cast<object>().Select(Format));
        }
        return Format(value);
    }

    static string Format(object value)
    {
        switch (value)
        {
            case null:
                return "null";
            case float number:
                // At most three decimals with trailing zeros dropped: 0.5 gives "0.5", 1 gives "1"
                // and 0.33333 gives "0.333".
                return number.ToString("0.###", CultureInfo.InvariantCulture);
            case Color color:
                // Alpha is left out, so white prints as "1,1,1".
                return Format(color.r) + "," + Format(color.g) + "," + Format(color.b);
            case Slider slider:
                return Format(slider.value);
            case TMP_InputField input:
                return input.text;
            case TMP_Text text:
                return text.text;
            case Text text:
                return text.text;
            // This case must stay after Slider, TMP_InputField and the text cases. Those are
            // UnityEngine Objects too and would otherwise print only their names.
            case Object obj:
                return obj.name;
        }
        Type type = value.GetType();
        if (type.IsPrimitive || value is string)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
        // Any other value prints its public fields as name=value. A Vector3 at (20,10,0) prints
        // "x=20 y=10 z=0", and a Forts prints its location and name.
        return string.Join(" ", type.GetFields().Select(f => f.Name + "=" + Format(f.GetValue(value))));
    }

    /// <summary>The map's tile colours as letters with a legend, then every active text.</summary>
    static string Show()
    {
        StringBuilder shown = new StringBuilder();
        Tilemap tilemap = Find<Tilemap>();
        if (tilemap != null)
        {
            List<Color> legend = new List<Color>();
            BoundsInt bounds = tilemap.cellBounds;
            // Rows go from the highest y down, so the top line of the output is the top of the
            // map.
            for (int y = bounds.position.y + bounds.size.y - 1; y >= bounds.position.y; y--)
            {
                for (int x = bounds.position.x; x < bounds.position.x + bounds.size.x; x++)
                {
                    Color color = tilemap.GetColor(new Vector3Int(x, y, 0));
                    if (!legend.Contains(color))
                    {
                        legend.Add(color);
                    }
                    // Letters are given by first appearance. On the blank map every cell is white,
                    // so each row is 40 "a" and the legend is "a = 1,1,1".
                    shown.Append((char)('a' + legend.IndexOf(color)));
                }
                shown.AppendLine();
            }
            for (int i = 0; i < legend.Count; i++)
            {
                shown.AppendLine((char)('a' + i) + " = " + Format(legend[i]));
            }
        }
        // Every active text, label and input field is listed under its object's name.
        foreach (Component component in Object.FindObjectsOfType(typeof(Component)))
        {
            if (component is TMP_Text || component is Text || component is TMP_InputField)
            {
                shown.AppendLine(component.gameObject.name + ": " + Format(component));
            }
        }
        // TrimEnd removes the last newline, so Main does not print an empty line.
        return shown.ToString().TrimEnd();
    }
}
