// The host's part for the scenes, which are engine assets not written here: each scene gets the
// game's scripts on just the objects that they use, joined as the scene joins them. The GDPR scene
// is the ad SDK's consent screen, not this project's, so it is left empty.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string name)
    {
        // Any scene name not listed falls to default, so every level scene gets the same layout
        // from Level(); "GDPR" has its own empty case only so that it does not fall into default.
        switch (name)
        {
            case "Logo": Logo(); break;
            case "StartScreen": Add<StartScreenStartButton>("StartButton").gameObject.AddComponent<AudioSource>(); break;
            case "Credits": Add<CreditsBackButton>("BackButton"); break;
            case "Levels": Levels(); break;
            case "GameOver": GameOver(); break;
            case "GDPR": break;
            default: Level(); break;
        }
    }

    /// <summary>
    /// The parent is set before the local position and rotation, so the object sits at its parent's
    /// origin, or at the world origin when it has no parent. An object built inactive gets no Start
    /// or Update from the frame loop until it is activated.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localRotation = Quaternion.identity;
        gameObject.SetActive(active);
        return gameObject;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Make(name, parent).AddComponent<T>();
    }

    static void Sources(GameObject gameObject, int count)
    {
        for (int i = 0; i < count; i++)
        {
            gameObject.AddComponent<AudioSource>();
        }
    }

    static void Logo()
    {
        // Ads is built inactive, so its scripts get no Start or Update until something activates
        // it; Logo only holds a reference to it.
        GameObject ads = Make("Ads", null, false);
        ads.AddComponent<Ads>();
        Add<Logo>("Logo").ads = ads;
        GameObject music = Make("Music");
        music.AddComponent<Music>();
        Sources(music, 4);
    }

    static void Levels()
    {
        Levels levels = Add<Levels>("Levels");
        levels.gameObject.AddComponent<AudioSource>();
        levels.comingSoonObject = Make("ComingSoon", null, false);
        levels.pageNumberTextRef = Add<Text>("PageNumber");
        levels.leftPageButtonRef = Add<LevelsLeftPageButton>("LeftPageButton");
        levels.leftPageButtonRef.levelsRef = levels;
        levels.rightPageButtonRef = Add<LevelsRightPageButton>("RightPageButton");
        levels.rightPageButtonRef.levelsRef = levels;
        // The fifteen buttons are children of LevelButtons, so they are found by paths such as
        // LevelButtons/LevelButton1.
        Transform slots = Make("LevelButtons").transform;
        for (int i = 1; i <= 15; i++)
        {
            LevelButton button = Add<LevelButton>("LevelButton" + i, slots);
            button.levelText = Add<Text>("Text", button.transform);
            // Lock and Check start inactive, so a button reads as open and not done until a script
            // turns them on.
            button.lockObject = Make("Lock", button.transform, false);
            button.checkObject = Make("Check", button.transform, false);
        }
        Add<BackToStartButton>("BackButton").levelsRef = levels;
    }

    static void Level()
    {
        GameManager manager = Add<GameManager>("GameManager");
        Sounds sounds = Add<Sounds>("Sounds");
        Sources(sounds.gameObject, 4);
        GameMenu menu = Add<GameMenu>("GameMenu");
        // This position is in world space because the menu has no parent. Its StartButton child
        // starts hidden, and LoadingScreen is given that same object.
        menu.transform.position = new Vector3(0, 1, 5);
        menu.gameManagerRef = manager;
        menu.startButtonRef = Make("StartButton", menu.transform, false);
        Add<LoadingScreen>("LoadingScreen").startButton = menu.startButtonRef;

        // The running girl, "ToastGirl/Player", carries her scripts; her model "ToastGirl" and its
        // mesh "Body" run with her, so both paths that the scripts look up follow her.
        Body body = Add<Body>("Player", Make("ToastGirl").transform);
        GameObject bodyObject = body.gameObject;
        bodyObject.tag = "Player";
        bodyObject.AddComponent<Animator>();
        // StateMachine reads this Animator in LateUpdate. Asking for Idle, Run or Fall by its bool
        // crossfades to that state, and jumps turns on the Jump_b to Jump_c chain.
        StateMachine machine = bodyObject.AddComponent<StateMachine>();
        machine.states = new[] { "Idle", "Run", "Fall" };
        machine.jumps = true;
        CapsuleCollider capsule = bodyObject.AddComponent<CapsuleCollider>();
        // A height of 1.8 with its centre at 0.9 spans y 0 to 1.8, so the capsule's bottom is at
        // the body's origin.
        capsule.height = 1.8f;
        capsule.center = new Vector3(0, 0.9f, 0);
        bodyObject.AddComponent<Rigidbody>();
        AccelerometerInput input = bodyObject.AddComponent<AccelerometerInput>();
        Player player = bodyObject.AddComponent<Player>();
        Make("Body", Make("ToastGirl", body.transform).transform);
        Toast toast = Add<Toast>("Toast", body.transform);
        toast.gameObject.AddComponent<Collider>();
        // This is set after parenting, so it is a world position. The body is at the world origin
        // when built, so the toast sits 1.2 up and 0.3 ahead.
        toast.transform.position = new Vector3(0, 1.2f, 0.3f);
        toast.playerRef = player;
        // These chained assignments give the body, the input and the player one shared Player and
        // one GameManager.
        body.playerRef = input.playerRef = player;
        body.gameManagerRef = input.gameManagerRef = player.gameManagerRef = manager;
        body.toastRef = toast;
        input.bodyRef = body;
        player.gameMenuTransform = menu.transform;
        player.soundsRef = sounds;

        ContinuePointsManager points = Add<ContinuePointsManager>("ContinuePoints");
        points.startObjects = new[] { Make("StartSection", null, false) };
        points.continuePoints = new ContinuePoint[3];
        // For i = 0, 1 and 2 the points sit at (0, 0, 60), (-10, 0, 120) and (-20, 0, 180), with
        // yaw 0, -90 and -180 degrees and pointNum 1 to 3.
        for (int i = 0; i < 3; i++)
        {
            ContinuePoint point = Trigger<ContinuePoint>("ContinuePoint" + (i + 1), "Untagged", new Vector3(-10 * i, 0, 60 + 60 * i));
            point.transform.rotation = Quaternion.Euler(0, -90 * i, 0);
            point.pointNum = i + 1;
            // Each point has its own hidden Section to activate, just as the start has
            // StartSection.
            point.objectsToActivate = new[] { Make("Section" + (i + 1), null, false) };
            points.continuePoints[i] = point;
        }
        player.continuePointsManagerRef = points;

        GameObject camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<TransformFollow>().target = body.transform;

        Hints hints = Add<Hints>("Hints");
        // Each hint's picture and text children start hidden. All three hints share the manager
        // and the body's transform, and Hints holds the three hint objects.
        TiltHint tilt = Add<TiltHint>("TiltHint", hints.transform);
        tilt.phoneImage = Make("Phone", tilt.transform, false);
        tilt.hintText = Make("Text", tilt.transform, false);
        JumpHint jump = Add<JumpHint>("JumpHint", hints.transform);
        jump.jumpArrow = Make("Arrow", jump.transform, false);
        jump.hintText = Make("Text", jump.transform, false);
        TurnHint turn = Add<TurnHint>("TurnHint", hints.transform);
        turn.leftArrow = Make("LeftArrow", turn.transform, false);
        turn.rightArrow = Make("RightArrow", turn.transform, false);
        turn.hintText = Make("Text", turn.transform, false);
        tilt.gameManagerRef = jump.gameManagerRef = turn.gameManagerRef = manager;
        tilt.bodyTransform = jump.bodyTransform = turn.bodyTransform = body.transform;
        hints.tiltHintObject = tilt.gameObject;
        hints.jumpHintObject = jump.gameObject;
        hints.turnHintObject = turn.gameObject;

        Add<TouchLogic2D>("TouchLogic");
        string[] buttons = { "JumpButton", "LeftButton", "RightButton" };
        // The order of the names must match the ControlButtons types: 0 is jump at x -6, 1 is left
        // at x 0, and 2 is right at x 6. All three sit at y -4 with a 2 by 2 collider.
        for (int type = 0; type < 3; type++)
        {
            ControlButtons button = Add<ControlButtons>(buttons[type]);
            button.transform.position = new Vector3(-6 + 6 * type, -4, 0);
            button.gameObject.AddComponent<Collider2D>().size = new Vector2(2, 2);
            button.bodyRef = body;
            button.type = type;
        }

        // The prefabs parent is inactive, so the templates under it stay out of the frame loop's
        // Start and Update. LevelCreator gets three blocks and two backgrounds.
        Transform prefabs = Make("Prefabs", null, false).transform;
        LevelCreator map = Add<LevelCreator>("LevelCreator");
        map.cityBlocks = new[] { Make("CityBlock0", prefabs), Make("CityBlock1", prefabs), Make("CityBlock2", prefabs) };
        map.cityBackgrounds = new[] { Make("CityBackground0", prefabs), Make("CityBackground1", prefabs) };
        map.school = Make("School").transform;
        map.endBarrier = Make("EndBarrier").transform;
        map.endPadding = Make("EndPadding").transform;

        // The Jam sits at z 10 and the finish line at z 40. With Transform as T, Trigger finds the
        // transform that every object already has and adds nothing more.
        Trigger<Jam>("Jam", "Jam", new Vector3(0, 0.5f, 10));
        Trigger<Transform>("FinishLine", "FinishLine", new Vector3(0, 0, 40));
    }

    /// <summary>An object with a collider that the host's physics reports a body entering.</summary>
    public static T Trigger<T>(string name, string tag, Vector3 position) where T : Component, new()
    {
        GameObject gameObject = Make(name);
        gameObject.tag = tag;
        gameObject.transform.position = position;
        gameObject.AddComponent<Collider>();
        // Looking the component up first reuses one that is already there, such as Transform,
        // instead of adding a second.
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    static void GameOver()
    {
        GameOverMenu menu = Add<GameOverMenu>("GameOverMenu");
        GameObject panel = menu.gameObject;
        // The game-over panel carries five AudioSources, an Animator, and a StateMachine with Win
        // and Lose but no jump chain, because jumps stays false.
        Sources(panel, 5);
        menu.animRef = panel.AddComponent<Animator>();
        panel.AddComponent<StateMachine>().states = new[] { "Win", "Lose" };
        menu.gameOverTextRef = Add<Text>("GameOverText", panel.transform);
        menu.scoreTextRef = Add<Text>("ScoreText", panel.transform);
        menu.winToastRef = Make("WinToast", panel.transform);
        menu.loseToastRef = Make("LoseToast", panel.transform);
        // JamCount is a root object with its own Text child, so its count is found by the path
        // JamCount/Text and not under the panel.
        menu.jamCountRef = Add<JamCount>("JamCount");
        menu.jamCountRef.jamCountText = Add<Text>("Text", menu.jamCountRef.transform);
        Add<GameOverLevelDisplay>("LevelDisplay").levelText = Add<Text>("LevelText");

        ContinueMenu continueMenu = Add<ContinueMenu>("ContinueMenu");
        continueMenu.transform.position = new Vector3(6, 0, 3);
        string[] names = { "Replay", "NextLevel", "LevelsMenu", "Continue" };
        // The order of the names sets the button types: 0 Replay, 1 NextLevel, 2 LevelsMenu, 3
        // Continue. Each button is a child of the panel and gets the same two menus.
        for (int type = 0; type < 4; type++)
        {
            GameOverMenuButton button = Add<GameOverMenuButton>(names[type], panel.transform);
            button.type = type;
            button.gameOverMenuRef = menu;
            button.continueMenuRef = continueMenu;
        }
        // These lookups run after the loop, once the buttons exist under the panel.
        menu.nextLevelButtonRef = GameObject.Find("GameOverMenu/NextLevel");
        menu.continueButtonRef = GameObject.Find("GameOverMenu/Continue");

        // All three continue-menu buttons share this one Message text; only UseJams is also given
        // the jam counter.
        Text message = Add<Text>("Message", continueMenu.transform);
        ContinueMenuUseJamsButton useJams = Add<ContinueMenuUseJamsButton>("UseJams", continueMenu.transform);
        useJams.continueMenuRef = continueMenu;
        useJams.jamCountRef = menu.jamCountRef;
        useJams.gameOverMenuRef = menu;
        useJams.messageText = message;
        ContinueMenuWatchAdButton watchAd = Add<ContinueMenuWatchAdButton>("WatchAd", continueMenu.transform);
        watchAd.continueMenuRef = continueMenu;
        watchAd.gameOverMenuRef = menu;
        watchAd.messageText = message;
        ContinueMenuBackButton back = Add<ContinueMenuBackButton>("Back", continueMenu.transform);
        back.continueMenuRef = continueMenu;
        back.gameOverMenuRef = menu;
        back.messageText = message;
    }
}
