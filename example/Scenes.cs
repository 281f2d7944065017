// The build's two scenes, laid out in code as the editor would hold them: GameObjects that carry the
// game's scripts with their public fields set, and blank placeholders for the art.
using System.Linq;
using EVP;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// A quarter turn about the y axis: a rotation by angle a about y is (0, sin(a/2), 0,
    /// cos(a/2)), and a = 90 degrees gives 0.7071 twice.
    /// </summary>
    static readonly Quaternion Turned = new Quaternion(0, 0.7071068f, 0, 0.7071068f);

    /// <summary>
    /// The constructor adds the object to Engine.objects, so creation order is the order in which
    /// GameObject.Find and the Button command search; an inactive object also hides its children,
    /// because activeInHierarchy checks every parent.
    /// </summary>
    static GameObject New(string name, GameObject parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        if (parent != null) o.transform.parent = parent.transform;
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Makes an object of that name carrying one component T, and returns the component rather than
    /// the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        New(name, parent, active).AddComponent<T>();

    static GameObject[] Animated(string name, GameObject parent) => new[] { Add<Animator>(name, parent).gameObject };

    // The check marks of a settings panel (MainMenuSetting and LevelSelctSetting name them alike).
    static void Checks(dynamic settings, GameObject panel, string prefix)
    {
        // The ten marks are made in this order and assigned by index below, so both lists must
        // change together; the prefix keeps the two panels' marks apart by name, as in
        // SoundOnCheck and LevelSoundOnCheck.
        GameObject[] marks = new[] { "Buttons", "Steering", "Tilt", "Day", "Night", "Rain", "Snow", "Sunny", "SoundOn", "SoundOff" }
            .Select(n => New(prefix + n + "Check", panel)).ToArray();
        // settings is dynamic, so these fields are bound at run time, and a field missing from the
        // script throws when Checks runs rather than at compile time.
        settings.buttonschecked = marks[0];
        settings.steeringchecked = marks[1];
        settings.tiltchecked = marks[2];
        settings.chkday = marks[3];
        settings.chknight = marks[4];
        settings.chkrain = marks[5];
        settings.chksnow = marks[6];
        settings.chksunny = marks[7];
        settings.soundON = marks[8];
        settings.soundOFF = marks[9];
    }

    // Scene 0, "Selection MLB".
    public static void Menu()
    {
        // Made first, at the top level, so GameObject.Find("buttonclick") reaches its AudioSource
        // as BusSelectionScript does.
        Add<AudioSource>("buttonclick");
        GameObject canvas = New("Menu");
        // At the start LevelSelection and BusSelection are active while MainMenu and LevelSettings
        // are hidden, all four under the active Menu object.
        GameObject mainMenu = New("MainMenu", canvas, false);
        GameObject levelSelection = New("LevelSelection", canvas);
        GameObject levelSettings = New("LevelSettings", canvas, false);
        GameObject busSelection = New("BusSelection", canvas);
        GameObject sound = New("Sound");
        GameObject soundL = New("SoundL");

        // The three menu scripts share the Menu object; the Button command reaches each of them by
        // its type name.
        SceneManagetScriptLB manager = canvas.AddComponent<SceneManagetScriptLB>();
        manager.levelSelection = levelSelection;
        manager.BusSelection = busSelection;
        manager.MainMenu = mainMenu;
        manager.mainTxr = new Texture { name = "main" };
        manager.mainTxr2 = new Texture { name = "main2" };
        manager.dirttexr = new Texture { name = "dirt" };
        manager.road = new Texture { name = "road" };
        manager.rock = new Texture { name = "rock" };
        manager.material1 = new Material();
        manager.material2 = new Material();
        manager.material3 = new Material();
        manager.materialrock = new Material();
        manager.materialrock1 = new Material();
        manager.materialroad = new Material();

        MainMenuScriptNew menu = canvas.AddComponent<MainMenuScriptNew>();
        menu.BusSelection = busSelection;
        menu.levelSelection = levelSelection;
        menu.MainMenu = mainMenu;
        menu.MainMenuButtons = New("MainMenuButtons", mainMenu);
        // Both dialogs start shown as children of the active Menu object, and each holds its
        // panel's Animator.
        menu.RateUsDialog = New("RateUsDialog", canvas);
        menu.Objanim = Animated("RatePanel", menu.RateUsDialog);
        menu.ExitDialog = New("ExitDialog", canvas);
        menu.Exitanim = Animated("ExitPanel", menu.ExitDialog);
        menu.sound = sound;

        MainMenuSetting setting = canvas.AddComponent<MainMenuSetting>();
        // The settings panel starts hidden, which also hides the check marks made under it.
        setting.setting = New("Settings", canvas, false);
        setting.mainmenu = mainMenu;
        setting.sound = sound;
        Checks(setting, setting.setting, "");

        LevelSelectionScript levels = levelSelection.AddComponent<LevelSelectionScript>();
        levels.BusSelection = busSelection;
        levels.levelSelection = levelSelection;
        levels.MainMenu = mainMenu;
        levels.setting = levelSettings;
        // Entry i of each array is named after level i + 1: the ten locks start shown and the ten
        // previews start hidden.
        levels.locks = Enumerable.Range(1, 10).Select(i => New("Lock" + i, levelSelection)).ToArray();
        levels.LVL = Enumerable.Range(1, 10).Select(i => New("Preview" + i, levelSelection, false)).ToArray();
        levels.sound = soundL;
        levels.playbtn = New("PlayButton", levelSelection, false);

        LevelSelctSetting levelSetting = levelSettings.AddComponent<LevelSelctSetting>();
        levelSetting.BusSelection = busSelection;
        levelSetting.setting = levelSettings;
        levelSetting.LevelSelection = levelSelection;
        levelSetting.MainMenu = mainMenu;
        levelSetting.sound = sound;
        levelSetting.soundL = soundL;
        Checks(levelSetting, levelSettings, "Level");

        busSelection.AddComponent<BusSelectionScript>();
        // The Loading image is a child of ScrollSelection; its object is active, but the Image
        // itself starts disabled.
        Add<Image>("Loading", Add<LevelSelectionScriptScroll>("ScrollSelection").gameObject).enabled = false;

        MainMenuAnimationScript pictures = Add<MainMenuAnimationScript>("MenuPictures");
        pictures.img1 = New("img1", pictures.gameObject, false);
        pictures.img2 = New("img2", pictures.gameObject, false);
        pictures.img3 = New("img3", pictures.gameObject, false);
        pictures.img4 = New("img4", pictures.gameObject, false);

        MenuCamControl camera = Add<MenuCamControl>("Menu Camera");
        // The camera starts at (0, 11, -15), away from its mount at (0, 1, -5). Mount2 stands at
        // (10, 1, 0) with the quarter turn and is not linked to the camera here.
        camera.transform.position = new Vector3(0, 11, -15);
        camera.currentMount = New("Mount1").transform;
        camera.currentMount.position = new Vector3(0, 1, -5);
        Transform mount2 = New("Mount2").transform;
        mount2.position = new Vector3(10, 1, 0);
        mount2.rotation = Turned;
    }

    static void Passengers(GameObject characters)
    {
        // Each stop gets Passenger1 to Passenger3, tagged passengers, each with a Collider, an
        // Animator and a disabled splineMove; the names repeat across stops, so a lookup by name
        // finds the first active one.
        for (int p = 1; p <= 3; p++)
        {
            GameObject passenger = Add<Collider>("Passenger" + p, characters).gameObject;
            passenger.tag = "passengers";
            passenger.AddComponent<Animator>();
            passenger.AddComponent<splineMove>().enabled = false;
        }
    }

    // A stop's child 0 is its marker, hidden once the bus stands on it, and "Characters" its
    // passengers (ParkingPositionScript and FinalPositionScript name their fields alike).
    static GameObject Stop(dynamic stop, GameObject parent, bool active, Vector3 position, Image gauge, GameObject[] cameras, GameObject bus)
    {
        // The caller creates the stop's object at the top level; here it is moved under the level
        // and placed, and only then given its active state.
        GameObject zone = ((Component)stop).gameObject;
        zone.transform.parent = parent.transform;
        zone.transform.position = position;
        zone.SetActive(active);
        // Made first so that it is child 0 for GetChild(0); Characters becomes child 1, and later
        // children such as a BoardingTrigger come after it.
        New("Marker", zone);
        // The passengers share the stop's active state, so a final stop starts hidden together
        // with its Characters.
        stop.Characters = New("Characters", zone, active);
        Passengers(stop.Characters);
        stop.parkingImage = gauge;
        stop.MainCamera = cameras[0];
        stop.ParkingCamera = cameras[1];
        stop.Buses = new[] { bus };
        stop.busanim = new[] { bus };
        return zone;
    }

    // Scene 1, "Levels".
    public static void Level()
    {
        foreach (string sound in new[] { "buttonclick", "LevelFailSound", "LevelCompleteSound" }) Add<AudioSource>(sound);
        Add<GoogleMobileAdsDemoScript>("Ads");
        // cameras[0] is the shown main camera with its controller, and cameras[1] the hidden
        // parking camera; every stop gets both.
        GameObject[] cameras = { Add<VehicleCameraController>("Main Camera").gameObject, New("Parking Camera", null, false) };
        New("Monster Cars");
        GameObject bus = New("Bus");
        // The bus carries the tag Fire, while its child BusBody carries Player and the Collider
        // that the enter and exit commands pass to triggers.
        bus.tag = "Fire";
        bus.AddComponent<Rigidbody>();
        bus.AddComponent<Animator>();
        Add<Collider>("BusBody", bus).gameObject.tag = "Player";

        GameObject hud = New("HUD");
        // The gauge starts hidden and empty; the fail and complete images have active objects but
        // disabled Images.
        Image gauge = Add<Image>("ParkingGauge", hud, false);
        gauge.fillAmount = 0;
        Add<Image>("failImg", hud).enabled = false;
        Add<Image>("completeImg", hud).enabled = false;
        GameObject openGate = New("OpenGateButton", hud, false);
        GameObject continueDialog = New("ContinueDialog", hud, false);
        // The crash trigger starts hidden at the top level; gameplay and the bus's RsetScript both
        // refer to its object.
        GameFailedScript2 crash = Add<GameFailedScript2>("CrashTrigger", null, false);
        crash.dia = continueDialog;

        // Created before GameplayScript, whose Start reads the time limit that it sets.
        SceneManagetScript manager = Add<SceneManagetScript>("LevelManager");
        manager.levelText = Add<Text>("LevelText", hud);
        manager.RewardText = Add<Text>("RewardText", hud);
        manager.vehicles = bus;
        // Time limit in seconds for level i + 1 is 90 + 30 i, so level 1 has 90, level 3 has 150
        // and level 10 has 360.
        manager.levelTime = Enumerable.Range(0, 10).Select(i => 90 + 30 * i).ToArray();
        manager.levels = new GameObject[10];
        manager.spawnP = new Transform[10];
        // Each of the ten levels gets its own root, spawn point, five final stops and parking
        // zone; all ten roots are active when built.
        for (int i = 0; i < 10; i++)
        {
            GameObject layout = manager.levels[i] = New("Level" + (i + 1));
            manager.spawnP[i] = New("SpawnPoint", layout).transform;
            // x steps by 100 per level, so level 1 spawns at (5, 1, 10) and level 2 at (105, 1,
            // 10); since a pose is its own, this is also the position.
            manager.spawnP[i].localPosition = new Vector3(100 * i + 5, 1, 10);
            manager.spawnP[i].localRotation = Turned;
            GameObject[] finals = new GameObject[5];
            for (int b = 0; b < 5; b++)
            {
                FinalPositionScript final = new GameObject("FinalStop" + (b + 1)).AddComponent<FinalPositionScript>();
                // Final stop b + 1 of level i + 1 stands hidden at (100 i + 10 b, 0, 80), so
                // FinalStop1 of level 2 is at (100, 0, 80).
                finals[b] = Stop(final, layout, false, new Vector3(100 * i + 10 * b, 0, 80), gauge, cameras, bus);
                // Added after Marker and Characters, so it becomes the stop's third child.
                Add<PassengerEndPositionFinalPosition>("BoardingTrigger", finals[b]);
            }
            ParkingPositionScript parking = new GameObject("ParkingZone").AddComponent<ParkingPositionScript>();
            // The parking zone starts shown at (100 i + 30, 0, 40), which is (30, 0, 40) in level
            // 1.
            GameObject zone = Stop(parking, layout, true, new Vector3(100 * i + 30, 0, 40), gauge, cameras, bus);
            // Unlike the final stops' triggers, this trigger is told where the zone's passengers
            // are.
            Add<PassengerEndPosition>("BoardingTrigger", zone).cha = parking.Characters;
            parking.OpenGateButton = openGate;
            // finals[n - 1] goes into the field for bus n, one final stop per bus.
            parking.bus1FinalPosition = finals[0];
            parking.bus2FinalPosition = finals[1];
            parking.bus3FinalPosition = finals[2];
            parking.bus4FinalPosition = finals[3];
            parking.bus5FinalPosition = finals[4];
        }

        GameplayScript gameplay = hud.AddComponent<GameplayScript>();
        // The four control buttons start shown under the HUD.
        gameplay.GameButtons = new[] { "LeftButton", "RightButton", "SteeringWheel", "Pedals" }.Select(n => New(n, hud)).ToArray();
        gameplay.start = New("StartEngine", hud);
        gameplay.vide = continueDialog;
        gameplay.TimeText = Add<Text>("TimeText", hud);
        gameplay.ssound = New("GameSound");
        gameplay.plzwait = New("PleaseWait", hud, false);
        gameplay.VideoCollide = crash.gameObject;
        // Both end dialogs start hidden; each carries its script and holds an animated panel as a
        // child.
        gameplay.GameCompleteDialog = Add<GameCompleteScript>("CompleteDialog", hud, false).gameObject;
        gameplay.companim = Animated("CompletePanel", gameplay.GameCompleteDialog);
        gameplay.GameFailDialog = Add<GameFailScript>("FailDialog", hud, false).gameObject;
        gameplay.failanim = Animated("FailPanel", gameplay.GameFailDialog);

        PauseMenuScript pause = hud.AddComponent<PauseMenuScript>();
        pause.PauseDialog = New("PauseDialog", hud, false);
        pause.pauseanim = Animated("PausePanel", pause.PauseDialog);
        // The pause script and the gameplay script share the StartEngine object.
        pause.startEngin = gameplay.start;

        ObjectiveDialogScript objective = Add<ObjectiveDialogScript>("ObjectiveDialog", hud);
        // The objective dialog refers to its own object and starts shown, while GamePanel starts
        // hidden.
        objective.ObjectiveDialog = objective.gameObject;
        objective.Objanim = Animated("ObjectivePanel", objective.gameObject);
        objective.panell = New("GamePanel", hud, false);

        RsetScript reset = bus.AddComponent<RsetScript>();
        // The reset script sits on the bus and is given the bus itself, along with the same
        // continue dialog and crash trigger that the other scripts use.
        reset.Busses = bus;
        reset.dia = continueDialog;
        reset.collide = crash.gameObject;
    }
}
