/*
 * Builds the whole scene in code, object by object: managers and cameras, a menu root with its
 * screens and controls, a splash logo, a garage of three cars with camera spots, blobs, two lamps,
 * a sign, two DebugOnScreen objects and level editor data holding two levels. The menu root stays
 * inactive while its screens, controls and Menu component are added, and it is switched on last,
 * so Menu's Awake runs only once everything beneath it exists. Start, and with it Menu's screen
 * list, waits for the first Host.Frame. The Make, Control and Piece helpers create objects at
 * world positions, controls with layout rects, and cached level pieces.
 */
using UnityEngine;

/// <summary>
/// What the game's scene would hold, built in code as the host loads it: the menu is built under an
/// inactive root and woken at the end. The tests build it too.
/// </summary>
public class Scene
{
    public GameManager GameManager;
    public P_Levels Levels;
    public Menu Menu;
    public MenuText Title;
    public OptionsButton OptionsButton;
    public ProfileScreen Profile;
    public VehicleSelection VehicleSelection;
    public BlobController Blobs;
    public CreateLightLamp[] Lamps = new CreateLightLamp[2];
    public RotateObject Sign;
    public DebugOnScreen Stats;
    public ImlLevelEditorData Editor;

    public Scene(bool studio = false)
    {
        // Seeds the random source so every run of the scene draws the same sequence.
        Random.InitState(3630);
        GameObject managers = Make("_GameManagers", null);
        GameManager = managers.AddComponent<GameManager>();
        GameManager.inGame = true;
        Levels = managers.AddComponent<P_Levels>();
        Levels.CurrentLevelCnt = 1;
        Levels.mainCamera = Make("Main Camera", null);
        Levels.vehicleSelectionCamera = Make("Selection Camera", null);
        Levels.vehicleSelectionCamera.SetActive(false);
        Levels.startingPosition = Make("Starting Position", null, new Vector3(0, 0, 50)).transform;
        managers.AddComponent<ReferenceManager>();
        Make("BC Manager", null).AddComponent<BCManager>();

        GameObject menu = Make("Menu", null);
        // While the root is off, AddComponent awakens nothing below it. When it is set on, Wake
        // handles the menu's own components before its children, so Menu's Awake runs before any
        // screen's.
        menu.SetActive(false);
        GameObject main = Make("Main", menu);
        Control<MenuTexture>("Background", main, 0, 0, 1280, 720).Texture = new Texture2D(1280, 720) { name = "Background" };
        Title = Control<MenuText>("Parking", main, 440, 60, 400, 80);
        Title.Accent = Color.yellow;
        MoreGamesImageMenu moreGames = Control<MoreGamesImageMenu>("More games", main, 1040, 620, 220, 80);
        moreGames.Alignment = MenuAlignment.LowerRight;
        moreGames.Url = "https://example.com/games";
        // Main and Overlay start Active. Main comes first among the menu's children, so Menu.Start
        // makes it ActiveMenuScreen, and the first Activate hides it.
        main.AddComponent<MenuScreen>().Active = true;
        GameObject overlay = Make("Overlay", menu);
        OptionsButton = Control<OptionsButton>("Options", overlay, 1180, 20, 80, 80);
        OptionsButton.Alignment = MenuAlignment.UpperRight;
        MenuScreen overlayScreen = overlay.AddComponent<MenuScreen>();
        overlayScreen.Active = true;
        overlayScreen.CustomFont = new Font("Icons");
        GameObject options = Make("Options", menu);
        Control<MenuText>("Sound on", options, 440, 300, 400, 80);
        options.AddComponent<OptionsScreen>();
        GameObject profile = Make("Profile", menu);
        MenuText userName = Control<MenuText>("User name", profile, 440, 200, 400, 80);
        LogOffButton logOff = Control<LogOffButton>("Log off", profile, 540, 400, 200, 80);
        Profile = profile.AddComponent<ProfileScreen>();
        Profile.UserNameMenu = userName;
        Profile.LogOffButton = logOff;
        GameObject selection = Make("VehicleSelection", menu);
        GameObject[] buttons = { Control<MenuText>("Next", selection, 240, 600, 200, 80).gameObject, Control<MenuText>("Select", selection, 840, 600, 200, 80).gameObject };
        selection.AddComponent<MenuScreen>();
        // With studio set, a MenuStudio is added in place of Menu, and either one is stored in the
        // Menu field.
        Menu = studio ? menu.AddComponent<MenuStudio>() : menu.AddComponent<Menu>();
        Menu.MenuStyle.Font = new Font("Sans");
        Menu.MenuStyle.Accent = new Color(1, 0.5f, 0);
        menu.SetActive(true);

        Make("Splash", null).AddComponent<SplashLogo>().Logo = new Texture2D(500, 211) { name = "Logo" };

        GameObject garage = Make("Garage", null);
        VehicleSelection = garage.AddComponent<VehicleSelection>();
        VehicleSelection.PlayableVehicles = new GameObject[3];
        VehicleSelection.camPositions = new Transform[3];
        // Car i+1 stands at (10i, 0, 3) and its spot at (10i, 2, -5), so Car 2 is at (10, 0, 3)
        // and Spot 2 at (10, 2, -5). The garage is active, so Player's Awake records each car's
        // pose as soon as the Player is added.
        for (int i = 0; i < 3; i++)
        {
            GameObject car = Make("Car " + (i + 1), garage, new Vector3(10 * i, 0, 3));
            car.AddComponent<Player>();
            VehicleSelection.PlayableVehicles[i] = car;
            VehicleSelection.camPositions[i] = Make("Spot " + (i + 1), garage, new Vector3(10 * i, 2, -5)).transform;
        }
        VehicleSelection.vehicleSelectionCam = Levels.vehicleSelectionCamera;
        VehicleSelection.camMoveSpeed = 1;
        VehicleSelection.GuiButtons = buttons;

        Blobs = Make("Blobs", null).AddComponent<BlobController>();
        Blobs.blob = Make("Blob 1", Blobs.gameObject);
        Blobs.blob2 = Make("Blob 2", Blobs.gameObject);
        Blobs.blob3 = Make("Blob 3", Blobs.gameObject);

        GameObject prefabs = Make("Prefabs", null);
        // Prefabs stays inactive, so its templates are neither awakened nor found by
        // FindObjectsOfType. Instantiate copies a template's own active flag, so a copy placed at
        // the root is active.
        prefabs.SetActive(false);
        GameObject lampLight = Make("Lamp light", prefabs);
        lampLight.AddComponent<Light>();
        for (int i = 0; i < 2; i++)
        {
            // Lamp 1 stands at (0, 0, 20) and Lamp 2 at (30, 0, 20). The four parts and the Bulb,
            // made in that order, are children 0 to 4, and the Bulb sits 2 to the right of its
            // lamp and 6 up.
            GameObject lamp = Make("Lamp " + (i + 1), null, new Vector3(30 * i, 0, 20));
            foreach (string part in new[] { "Base", "Pole", "Arm", "Head" })
            {
                Make(part, lamp);
            }
            Make("Bulb", lamp, new Vector3(30 * i + 2, 6, 20));
            Lamps[i] = lamp.AddComponent<CreateLightLamp>();
            Lamps[i].spawnObject = lampLight;
        }

        Sign = Make("Sign", null).AddComponent<RotateObject>();

        GameObject stats = Make("Stats", null);
        stats.AddComponent<GUIText>();
        Stats = stats.AddComponent<DebugOnScreen>();
        // Set up without its GUIText: it logs that and turns itself off.
        Make("Stats without text", null).AddComponent<DebugOnScreen>();

        // Level.Load finds each piece's prefab by exact name, so the cached names Road and Cone
        // must match these MapPrefabs names.
        Editor = ScriptableObject.CreateInstance<ImlLevelEditorData>();
        Editor.MapPrefabs.Add(Make("Road", prefabs));
        Editor.MapPrefabs.Add(Make("Cone", prefabs));
        // Of the two levels created, level 0 gets a Road at the origin and a Cone at (2, 0, 5),
        // and level 1 gets a Road at (0, 0, 10) turned 90 degrees about y.
        Editor.CreateNewLevel();
        Editor.CreateNewLevel();
        Editor.Levels[0].Pieces.Add(Piece("Road", new Vector3(0, 0, 0), 0));
        Editor.Levels[0].Pieces.Add(Piece("Cone", new Vector3(2, 0, 5), 0));
        Editor.Levels[1].Pieces.Add(Piece("Road", new Vector3(0, 0, 10), 90));
    }

    /// <summary>
    /// The parent is set before the position, so position is a world position that Transform
    /// converts to a local one. The default position is the origin.
    /// </summary>
    private static GameObject Make(string name, GameObject parent, Vector3 position = default)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.parent = parent.transform;
        }
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// The rect is in 1280 by 720 layout units, the size that Menu.SetMatrix fits to the screen.
    /// </summary>
    private static T Control<T>(string name, GameObject screen, float x, float y, float width, float height) where T : MenuControl, new()
    {
        T control = Make(name, screen).AddComponent<T>();
        control.Position = new Rect(x, y, width, height);
        return control;
    }

    /// <summary>
    /// Each piece gets unit scale, a turn of the given degrees about y, and 30 for
    /// TargetSpotTimeToPark.
    /// </summary>
    private static ImlLevelEditorPieceCache Piece(string name, Vector3 position, float turn)
    {
        return new ImlLevelEditorPieceCache { Name = name, LocalPos = position, LocalEuler = new Vector3(0, turn, 0), LocalScale = new Vector3(1, 1, 1), TargetSpotTimeToPark = 30 };
    }
}
