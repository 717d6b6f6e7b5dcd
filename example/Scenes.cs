/*
 * Builds the game's four scenes in code: Register maps each scene name to a builder, and
 * Engine.Load calls that builder after clearing the old objects. Each builder creates objects with
 * Obj and attaches components with Add and the Label, Bar, Clip and Preview helpers. It then wires
 * the references the scripts read: public fields directly, and private serialized ones through
 * Serialized. All wiring finishes inside the builder, before any frame runs, so each script's
 * first Start sees its fields set. DemoGamePlay takes its prefabs out of the scene with
 * Engine.Prefab and shares one SetVarAzureSky, one SleepPlayer and one HUD Canvas among many
 * scripts.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.AzureSky;
using UnityEngine.UI;

/// <summary>
/// The host's part: the game's scenes built in code as the editor's scenes would be, every field
/// that the scripts read wired. Tests build the very same scenes.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Physics.Raycast skips objects on this same layer number. The player, its tools, the bag
    /// prefab, the placement previews and ResacTrigger use it, so rays pass through them.
    /// </summary>
    const int IgnoreRaycast = 2;

    public static void Register()
    {
        // These keys are the names Boot, Load and SceneManager.LoadScene accept; any other name is
        // reported and loads nothing.
        Engine.Scenes["Splash"] = Splash;
        Engine.Scenes["Level_Menu"] = LevelMenu;
        Engine.Scenes["MenuScene"] = MenuScene;
        Engine.Scenes["DemoGamePlay"] = DemoGamePlay;
    }

    static void Splash()
    {
        // The bar starts at fill 0 under the Canvas and goes into LoadManager's private
        // _loadingImage.
        Image bar = Bar(Obj("Canvas"), "LoadingBar");
        Serialized(Add<LoadManager>(Obj("LoadManager")), "_loadingImage", bar);
    }

    static void LevelMenu()
    {
        GameObject canvas = Obj("Canvas");
        // Only Site starts visible; NewGame and Play are built off.
        Add<OpenURL>(Label(canvas, "Site", "Our site"));
        Add<DeleteSaveAll>(Label(canvas, "NewGame", "New game", false));
        GameObject play = Label(canvas, "Play", "Play", false);
        // PlayBar is a child of Play, so it shows only once Play is switched on.
        Serialized(Add<LoadGame>(play), "_loadingImage", Bar(play, "PlayBar"));
    }

    static void MenuScene()
    {
        DelaySceneLoader loader = Add<DelaySceneLoader>(Obj("DelaySceneLoader"));
        // delay is public, while sceneName is private and set by reflection; Level_Menu is the
        // name Register maps to LevelMenu.
        loader.delay = 1;
        Serialized(loader, "sceneName", "Level_Menu");
    }

    static void DemoGamePlay()
    {
        // The HUD.
        GameObject canvas = Obj("Canvas");
        // The four HUD texts start with the Text default of an empty string; they are handed to
        // SetVarAzureSky and SleepPlayer below.
        Text textTime = Add<Text>(Obj("TextTime", canvas));
        Text textLevel = Add<Text>(Obj("TextLevel", canvas));
        Text textMoney = Add<Text>(Obj("TextMoney", canvas));
        Text textScore = Add<Text>(Obj("TextScore", canvas));
        Image fullScore = Bar(canvas, "ImageFullScore");
        Image fullSleep = Bar(canvas, "ImageFullSleep");
        GameObject butShop = Label(canvas, "ButShop", "Shop");
        Image shopIcon = Add<Image>(butShop);
        // The shop button's Image is tinted mid grey at full alpha; ShopInfo receives it as image.
        shopIcon.color = new Color(0.5f, 0.5f, 0.5f, 1);
        // ImagePush and its TextNum child start off, and ShopInfo gets both.
        GameObject imagePush = Obj("ImagePush", canvas, active: false);
        Text textNum = Add<Text>(Obj("TextNum", imagePush));
        GameObject textLvl2 = Label(canvas, "TextLvl2", "The shop opens at level 2", false);
        // TextLvl2 starts off and carries DisableTime with TimeDisable 3.
        Add<DisableTime>(textLvl2).TimeDisable = 3;
        GameObject shop = Label(canvas, "Shop", "Shop: Swing 300, Bat1 100, Bat2 200", false);
        // BlockSwing is on itself but sits inside the inactive Shop, so it appears once Shop is
        // switched on. ConfirmBuy stays off even then.
        GameObject blockSwing = Label(shop, "BlockSwing", "Swing: from level 3");
        GameObject confirmBuy = Label(shop, "ConfirmBuy", "Buy it?", false);
        GameObject pauseGame = Label(canvas, "PauseGame", "Paused", false);

        // The sky and the day clock.
        GameObject skyObject = Obj("Sky");
        // The controller sits on the same Sky object as SetVarAzureSky, which holds it in
        // azureSkyController; SleepPlayer later gets this object as AzureObject.
        SetVarAzureSky sky = Add<SetVarAzureSky>(skyObject);
        sky.azureSkyController = Add<AzureSkyController>(skyObject);
        sky.Minutes = 8;
        sky.SpeedTime = 1;
        sky.TextTime = textTime;
        sky.CanvasObject = canvas;
        // The animation camera and ProjectX start off while MusicFone is on; Pause later adds an
        // AudioSource to both MusicFone and ProjectX.
        sky.AnimationCamera = Obj("AnimationCamera", active: false);
        Add<Camera>(sky.AnimationCamera);
        sky.MusicFone = Obj("MusicFone");
        sky.ProjectX = Obj("ProjectX", active: false);

        // Prefabs, outside the scene until copied.
        GameObject bagPrefab = Obj("MeshokPrefab", tag: "Meshok", layer: IgnoreRaycast);
        Add<BoxCollider>(bagPrefab);
        Add<Meshok>(bagPrefab);
        Engine.Prefab(bagPrefab);
        GameObject swingPrefab = Obj("PrefabKachel", tag: "Swing");
        Add<BoxCollider>(swingPrefab);
        Add<Animation>(swingPrefab);
        GetVar swing = Add<GetVar>(swingPrefab);
        // CameraSwing is created under the swing prefab before Engine.Prefab, so it leaves the
        // scene together with its parent.
        swing.CameraSwing = Obj("CameraSwing", swingPrefab, 0, 1, -2, active: false);
        Add<Camera>(swing.CameraSwing);
        // Clip lengths are seconds of game time, the measure Animation.isPlaying compares against.
        swing.ClipSwing = Clip("Swinging", 2);
        swing.ClipIdle = Clip("Idle", 1);
        Engine.Prefab(swingPrefab);
        GameObject bat1Prefab = Obj("PrefabBat1", tag: "Ba1");
        Add<BoxCollider>(bat1Prefab);
        Engine.Prefab(bat1Prefab);
        GameObject bat2Prefab = Obj("PrefabBat2", tag: "Bat2");
        Add<BoxCollider>(bat2Prefab);
        Engine.Prefab(bat2Prefab);

        // The player: body, camera, the tools in hand and the placement previews.
        GameObject player = Obj("Player", y: 1, tag: "Player", layer: IgnoreRaycast);
        CharacterController characterController = Add<CharacterController>(player);
        FP_Controller fpController = Add<FP_Controller>(player);
        GameObject playerChild = Obj("PlayerChild", player);
        // The camera sits 0.6 above PlayerChild; its transform becomes RaycastTransform, the
        // transform the host's look command turns.
        GameObject cameraObject = Obj("Camera", playerChild, y: 0.6f);
        Camera camPlayer = Add<Camera>(cameraObject);
        FP_CameraLook cameraLook = Add<FP_CameraLook>(cameraObject);
        // Nozhici starts in hand and on. Grabli and Meshok are built off, and Grabli has a trigger
        // collider and its own script.
        GameObject nozhici = Obj("Nozhici", cameraObject, 0.3f, -0.3f, 0.5f, layer: IgnoreRaycast);
        Animation shearsAnimation = Add<Animation>(nozhici);
        Add<AudioSource>(nozhici);
        GameObject grabli = Obj("Grabli", cameraObject, 0.3f, -1.2f, 1, active: false, layer: IgnoreRaycast);
        Add<BoxCollider>(grabli).isTrigger = true;
        Grabli rakes = Add<Grabli>(grabli);
        GameObject meshok = Obj("Meshok", cameraObject, 0, -0.5f, 0.7f, active: false, layer: IgnoreRaycast);
        // ParentKosilka is a point under the player. ControllItems and SleepPlayer both receive
        // it, along with Kosilka and its collider.
        GameObject parentKosilka = Obj("ParentKosilka", player, 0.01399765f, -1.11f, 2.282001f);
        // Three placement previews, one per shop item, are built off. Their CheskerColor
        // components and objects go to ControllItems, and the objects also go to ShopControll.
        CheskerColor swingPreview = Preview(player, "SwingSpawn");
        CheskerColor bat1Preview = Preview(player, "BatutSpawn1");
        CheskerColor bat2Preview = Preview(player, "BatutSpawn2");
        sky.CamPlayer = camPlayer;

        // The yard.
        GameObject table = Obj("Table", x: 2.5f, y: 1, tag: "Table");
        Add<BoxCollider>(table);
        GameObject nozniciTable = Obj("NozniciTable", table, y: 0.5f, active: false);
        GameObject stand = Obj("GrabliStand", x: -2.5f, y: 1, tag: "Grabli");
        Add<BoxCollider>(stand);
        GameObject grabliTable = Obj("GrabliTable", stand);
        GameObject kosilka = Obj("Kosilka", y: 0.5f, z: 2.5f, tag: "Kosilka");
        // This one collider instance is handed to ControllItems, SleepPlayer and ShopControll
        // alike.
        BoxCollider kosilkaCollider = Add<BoxCollider>(kosilka);
        // ResacTrigger is a trigger child 0.5 ahead of Kosilka on layer 2, so rays pass it while
        // Engine.Trigger can still reach it.
        GameObject resac = Obj("ResacTrigger", kosilka, z: 0.5f, layer: IgnoreRaycast);
        Add<BoxCollider>(resac).isTrigger = true;
        ResacTrigger resacTrigger = Add<ResacTrigger>(resac);
        // Two bushes, at x 0, z -2.5 and at x 8, z -8. The collider and grass tag sit on a Leaves
        // child, so a ray hits that child, while Kust sits on the parent.
        foreach ((string name, float x, float z) in new[] { ("Kust1", 0f, -2.5f), ("Kust2", 8f, -8f) })
        {
            GameObject bush = Obj(name, x: x, y: 1, z: z);
            Add<BoxCollider>(Obj(name + "Leaves", bush, tag: "grass"));
            Kust kust = Add<Kust>(bush);
            // Every bush and patch uses TimeEnable 30 and shares the one sky script.
            kust.TimeEnable = 30;
            kust.setVarAzureSky = sky;
        }
        for (int i = 1; i <= 3; i++)
        {
            // GR1 to GR3 stand at x 6, 7 and 8, z 6; each has a sphere trigger and three child
            // objects.
            GameObject patch = Obj("GR" + i, x: 5 + i, z: 6, tag: "GR");
            Add<SphereCollider>(patch).isTrigger = true;
            for (int j = 1; j <= 3; j++)
                Obj("GR" + i + "Grass" + j, patch);
            GR gr = Add<GR>(patch);
            gr.TimeEnable = 30;
            gr.setVarAzureSky = sky;
        }
        for (int i = 1; i <= 6; i++)
        {
            // Six litter objects stand at x -6, z 3 to 8. As with the bushes, the collider and
            // Musor tag sit on a child, while MusorDetach, with TimeEnable 2, sits on the parent.
            GameObject litter = Obj("Litter" + i, x: -6, y: 0.1f, z: 2 + i);
            Add<BoxCollider>(Obj("Musor" + i, litter, tag: "Musor"));
            MusorDetach musor = Add<MusorDetach>(litter);
            musor.TimeEnable = 2;
            musor.setVarAzureSky = sky;
        }
        GameObject spawnMeshok = Obj("SpawnMeshok", x: 1.8f, y: 0.5f, z: -1.8f);
        // SaveTrig is a trigger placed 10 units behind the origin along z.
        GameObject saveTrig = Obj("SaveTrig", y: 1, z: -10, tag: "SaveTrig");
        Add<BoxCollider>(saveTrig).isTrigger = true;

        // The garbage truck.
        GameObject truck = Obj("Musorovoz", x: -1.8f, y: 1, z: 1.8f, tag: "Musorovoz");
        Musorovoz musorovoz = Add<Musorovoz>(truck);
        musorovoz.ColliderTrigger = Add<BoxCollider>(truck);
        // The truck's trigger collider starts disabled, so Engine.Trigger and Physics.Raycast
        // ignore the truck until something enables it.
        musorovoz.ColliderTrigger.enabled = false;
        musorovoz.ColliderTrigger.isTrigger = true;
        musorovoz.AnimationCar = Add<Animation>(truck);
        // Arrive and Leave each last 3 s of game time; the three sound clips are named assets that
        // are never rendered.
        musorovoz.ClipStart = Clip("Arrive", 3);
        musorovoz.ClipEnd = Clip("Leave", 3);
        musorovoz.setVarAzureSky = sky;
        musorovoz.audioSource = Add<AudioSource>(truck);
        musorovoz.ClipFap = new AudioClip { name = "Horn" };
        musorovoz.ClipStartSound = new AudioClip { name = "EngineIn" };
        musorovoz.clipEndSound = new AudioClip { name = "EngineOut" };

        // The player's scripts.
        SleepPlayer sleep = Add<SleepPlayer>(player);
        ControllItems items = Add<ControllItems>(player);
        items.Meshok = meshok;
        items.Nozhici = nozhici;
        items.Grabli = grabli;
        items.Kosilka = kosilka;
        items.MeshokPrefab = bagPrefab;
        items.GrabliTable = grabliTable;
        items.NozniciTable = nozniciTable;
        // Each prompt and button label is built off under the Canvas and handed to ControllItems.
        items.TextNoznici = Label(canvas, "TextNoznici", "Shears", false);
        items.TextGrabli = Label(canvas, "TextGrabli", "Rakes", false);
        items.TextCutKust = Label(canvas, "TextCutKust", "Cut the bush", false);
        items.TextTake = Label(canvas, "TextTake", "Take it", false);
        items.TextZan = Label(canvas, "TextZan", "Your hands are busy", false);
        items.TextSleep = Label(canvas, "TextSleep", "You are tired: go to sleep", false);
        items.BoxColliderKosilka = kosilkaCollider;
        items.ParentKosilka = parentKosilka.transform;
        items.ButVzat = Label(canvas, "ButVzat", "Take", false);
        items.ButOtpus = Label(canvas, "ButOtpus", "Drop", false);
        items.ParentSleep = Label(canvas, "ParentSleep", "Sleep", false);
        items.ButtonRes = Label(canvas, "ButtonRes", "Cut", false);
        items.RaycastTransform = cameraObject.transform;
        items.Distance = 4;
        items.setVarAzureSky = sky;
        items.AnimtionNoz = shearsAnimation;
        items.ClipRes = Clip("Cut", 0.5f);
        items.PlayerChild = playerChild;
        items.PrefabKachel = swingPrefab;
        items.PrefabBat1 = bat1Prefab;
        items.PrefabBat2 = bat2Prefab;
        items.cheskerColorSwing = swingPreview;
        items.cheskerColorBat1 = bat1Preview;
        items.cheskerColorBat2 = bat2Preview;
        items.SwingCheskObject = swingPreview.gameObject;
        items.Bat1CheskObject = bat1Preview.gameObject;
        items.Bat2CheskObject = bat2Preview.gameObject;
        items.ButtonSet = Label(canvas, "ButtonSet", "Set", false);
        // Grabli and ResacTrigger share the one SleepPlayer that ShopInfo and ShopControll also
        // receive.
        rakes.sleepPlayer = sleep;
        rakes.SpawnMeshok = spawnMeshok.transform;
        rakes.MeshokPrefab = bagPrefab;
        resacTrigger.sleepPlayer = sleep;

        // ShopInfo and SleepPlayer refer to each other, through sleepPlayer and shopInfo.
        ShopInfo shopInfo = Add<ShopInfo>(Obj("ShopInfo"));
        shopInfo.ShopParent = shop;
        shopInfo.TextLvl2 = textLvl2;
        shopInfo.sleepPlayer = sleep;
        shopInfo.image = shopIcon;
        shopInfo.ImagePush = imagePush;
        shopInfo.TextNum = textNum;

        sleep.ImageFullSleep = fullSleep;
        sleep.ImageFullScore = fullScore;
        sleep.TextScore = textScore;
        // ScoresLevel and LevelsMoney hold five entries each; show Player prints them as [3 6 10
        // 15 25] and [100 250 300 400 500].
        sleep.ScoresLevel = new[] { 3, 6, 10, 15, 25 };
        sleep.LevelsMoney = new[] { 100, 250, 300, 400, 500 };
        sleep.fP_Controller = fpController;
        sleep.AzureObject = skyObject;
        sleep.CanvasScore = canvas;
        sleep.PlayerChild = playerChild.transform;
        sleep.ParentKosilka = parentKosilka.transform;
        sleep.Kosilka = kosilka.transform;
        sleep.boxColliderKosilka = kosilkaCollider;
        sleep.fP_CameraLook = cameraLook;
        sleep.characterController = characterController;
        sleep.TextLevel = textLevel;
        sleep.TextMoney = textMoney;
        sleep.shopInfo = shopInfo;

        ShopControll shopControll = Add<ShopControll>(Obj("ShopControll"));
        shopControll.sleepPlayer = sleep;
        shopControll.SwingSpawn = swingPreview.gameObject;
        shopControll.BatutSpawn1 = bat1Preview.gameObject;
        shopControll.BatutSpawn2 = bat2Preview.gameObject;
        shopControll.ConfirmBuy = confirmBuy;
        shopControll.Shop = shop;
        shopControll.ButShop = butShop;
        // The costs match the prices in the Shop label text: Swing 300, Bat1 100, Bat2 200.
        shopControll.CostSwing = 300;
        shopControll.CostBatut1 = 100;
        shopControll.CostBatut2 = 200;
        shopControll.boxColliderKosilka = kosilkaCollider;
        shopControll.Grabli = grabli;
        shopControll.Meshok = meshok;
        shopControll.BlockSwing = blockSwing;

        Pause pause = Add<Pause>(Obj("Pause"));
        pause.PauseGame = pauseGame;
        pause.fP_CameraLook = cameraLook;
        // The music AudioSources go on the sky's MusicFone and ProjectX objects.
        pause.audioSourceFoneMus1 = Add<AudioSource>(sky.MusicFone);
        pause.audioSourceFoneMus2 = Add<AudioSource>(sky.ProjectX);
        // The six setting labels are on themselves but are children of PauseGame, so they show
        // only while PauseGame is on.
        pause.Son = Label(pauseGame, "Son", "Shadows: on");
        pause.Sof = Label(pauseGame, "Sof", "Shadows: off");
        pause.Mon = Label(pauseGame, "Mon", "Music: on");
        pause.Mof = Label(pauseGame, "Mof", "Music: off");
        pause.soundon = Label(pauseGame, "soundon", "Sound: on");
        pause.soundof = Label(pauseGame, "soundof", "Sound: off");
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0,
        string tag = "Untagged", bool active = true, int layer = 0)
    {
        var gameObject = new GameObject(name) { tag = tag, layer = layer };
        // SetParent with false keeps the given coordinates as local ones; a null parent leaves a
        // root object.
        gameObject.transform.SetParent(parent?.transform, false);
        gameObject.transform.localPosition = new Vector3(x, y, z);
        // The active flag is applied last, after the position, so an object built off is still
        // placed.
        gameObject.SetActive(active);
        return gameObject;
    }

    static T Add<T>(GameObject gameObject) where T : Component, new()
    {
        return gameObject.AddComponent<T>();
    }

    static GameObject Label(GameObject parent, string name, string text, bool active = true)
    {
        GameObject label = Obj(name, parent, active: active);
        // The Text holds the label's caption, which show prints in quotes.
        Add<Text>(label).text = text;
        return label;
    }

    static Image Bar(GameObject parent, string name)
    {
        Image bar = Add<Image>(Obj(name, parent));
        // An Image's fill defaults to 1, so bars are set to start empty at 0.
        bar.fillAmount = 0;
        return bar;
    }

    static AnimationClip Clip(string name, float length)
    {
        return new AnimationClip { name = name, length = length };
    }

    /// <summary>A placement preview: off, on layer 2, with a trigger and a green tint at 0.4 alpha.</summary>
    static CheskerColor Preview(GameObject player, string name)
    {
        // Each preview sits 3 ahead of and 1 below the player's origin, on layer 2 and off, so
        // rays ignore it.
        GameObject preview = Obj(name, player, y: -1, z: 3, active: false, layer: IgnoreRaycast);
        Add<BoxCollider>(preview).isTrigger = true;
        CheskerColor chesker = Add<CheskerColor>(preview);
        // Each preview gets its own Material, so one turning red in CheskerColor leaves the others
        // green.
        chesker.material = new Material { name = name, color = new Color(0, 1, 0, 0.4f) };
        return chesker;
    }

    /// <summary>Sets a private [SerializeField] field, as the editor's scene would.</summary>
    static void Serialized(object script, string field, object value)
    {
        // Only instance non-public fields are searched; a misspelled name makes GetField return
        // null, so the call throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
