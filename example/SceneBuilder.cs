/*
 * Builds the whole scene in code, in this order: a main camera, then the managers, the world and
 * the screens, all under new GameObjects. BuildManagers stores several components in static
 * fields. BuildScreens later gives them the shared Windows container, and BuildShop draws its
 * prize list from the loaded characters and bonuses, so the order inside Build must stay. Clips,
 * characters, bonuses, weapons and event cards are loaded from Resources by path. Many screens
 * start inactive, and fields on the managers and GUI are wired by hand to the objects created
 * here.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene as the editor would hold it: the managers, the world of the run and the
/// screens, with the inspector's values and the assets from Resources. The engine stand-in then
/// loads it.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// The parent is set with worldPositionStays false, so the new object keeps its default local
    /// transform under the parent. The object is made active or inactive only after parenting.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Each call makes a new GameObject that holds just the requested component.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component =>
        Obj(name, parent, active).AddComponent<T>();

    static Text Label(string name, Transform parent) => Add<Text>(name, parent);

    static Button Btn(string name, Transform parent, bool active = true) => Add<Button>(name, parent, active);

    /// <summary>
    /// Clips load from Resources under "Audio/"; a name that isn't there gives null.
    /// </summary>
    static AudioClip Clip(string name) => Resources.Load<AudioClip>("Audio/" + name);

    /// <summary>
    /// Set in BuildManagers and read later in BuildScreens and BuildShop. Calling those builders
    /// first would find these fields null.
    /// </summary>
    static Characters characters;
    static BonusShop bonusShop;
    static EventSystem eventSystem;
    static IAPManager iap;
    static AdsManager ads;
    static LocalPush push;
    static StartRate rate;
    static AndroidBackButton backButton;

    public static void Build()
    {
        var cam = Obj("MainCamera");
        // The MainCamera tag lets Camera.main find this camera.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>().orthographicSize = 11.8f;
        cam.transform.position = new Vector3(4, 20, -10);

        // The managers come first because the world and screens read the fields BuildManagers
        // fills.
        BuildManagers();
        BuildWorld(cam);
        BuildScreens();
    }

    static void BuildManagers()
    {
        var game = Obj("GameManager");
        game.AddComponent<GameManager>();
        game.AddComponent<Settings>();
        game.AddComponent<CheckTimer>();
        game.AddComponent<GetValue>();
        Obj("LanguageManager").AddComponent<LanguageManager>();

        var audio = Obj("AudioManager");
        var sounds = audio.AddComponent<AudioManager>();
        sounds.source = audio.AddComponent<AudioSource>();
        sounds.buttonSound = Clip("button");
        sounds.coinSound = Clip("coin");
        sounds.weaponSound = Clip("weapon");
        sounds.bestScoreSound = Clip("best_score");
        sounds.zombiHitSound = Clip("zombie_hit");
        sounds.zombiDeathSound = Clip("zombie_death");
        sounds.freeGiftSound = Clip("free_gift");
        sounds.prizeMachineSound = Clip("prize_machine");
        // Entry 0 is null so that index 0 means no sound. The zombies get Data.startSound 1 and 2,
        // which select the growl and the scream.
        sounds.startSounds = new[] { null, Clip("zombie_growl"), Clip("zombie_scream") };

        var music = Obj("MusicManager");
        music.AddComponent<AudioSource>();
        var musicManager = music.AddComponent<MusicManager>();
        musicManager.soundOn = true;
        musicManager.menuSound = Clip("menu_music");
        musicManager.gameSound = Clip("game_music");
        musicManager.glassSound = Clip("glass");

        Obj("DeviceChange").AddComponent<DeviceChange>();
        Obj("SlowMotion").AddComponent<SlowMotion>();

        // The inactive parent keeps every pool template under it out of the active hierarchy.
        var templates = Obj("PoolTemplates", null, false).transform;
        var pool = Obj("ObjectPool").AddComponent<ObjectPool>();
        // Five pool types are created with empty lists, and only type 4 gets templates: four
        // effects, each starting with 2 copies and allowed to grow.
        for (int type = 0; type < 5; type++) pool.types.Add(new ObjectPool.PoolType { templates = new System.Collections.Generic.List<TemplateClass>() });
        foreach (var effect in new[] { "DeathEffect", "BloodSplash", "Smoke", "HitParticles" })
            pool.types[4].templates.Add(new TemplateClass { Template = Obj(effect, templates), PoolName = effect, PoolSize = 2, AutoResize = true });

        characters = Obj("Characters").AddComponent<Characters>();
        characters.characters = Resources.LoadAll<CharacterObject>("Characters");
        // The rent list takes characters 1, 3 and 4, so Resources/Characters must hold at least
        // five characters or this line throws.
        characters.rent = new[] { characters.characters[1], characters.characters[3], characters.characters[4] };
        bonusShop = Obj("BonusShop").AddComponent<BonusShop>();
        // BuildShop later uses bonus[0] and bonus[3], so at least four bonuses are needed.
        bonusShop.bonus = Resources.LoadAll<BonusObject>("Bonus");

        iap = Obj("IAPManager").AddComponent<IAPManager>();
        Obj("HeyzapManager").AddComponent<HeyzapManager>();
        ads = Obj("AdsManager").AddComponent<AdsManager>();
        Obj("DeltaDNAManager").AddComponent<DeltaDNAManager>();
        Obj("AppsFlyerManager").AddComponent<AppsFlyerManager>();
        push = Obj("LocalPush").AddComponent<LocalPush>();
        rate = Obj("StartRate").AddComponent<StartRate>();
        backButton = Obj("AndroidBackButton").AddComponent<AndroidBackButton>();
        // Kept so that BuildScreens can hand the same EventSystem to the GuiManager.
        eventSystem = Obj("EventSystem").AddComponent<EventSystem>();
    }

    static void BuildWorld(GameObject cam)
    {
        var world = Obj("World").transform;
        var player = Obj("Player", world);
        player.tag = "Player";
        player.AddComponent<BoxCollider>();
        player.AddComponent<PlayerController>();
        // Every WeaponObject in Resources/Weapons goes to the player's shooting.
        player.AddComponent<PlayerShooting>().weapons = Resources.LoadAll<WeaponObject>("Weapons");

        var rig = Obj("CameraRig", world);
        // The red overlay starts inactive as a child of the rig.
        rig.AddComponent<CameraMain>().red = Obj("RedOverlay", rig.transform, false);
        var follow = Add<FollowCamera>("ShadowCamera", world);
        follow.m_YOffset = 10f;
        follow.m_ZOffset = -5f;
        var destroyer = Add<Destroyer>("Destroyer", world);
        // The Destroyer follows its own transform.
        destroyer.follower = destroyer.transform;

        var input = Add<InputControl>("InputControl", world);
        // InputControl gets the main camera and the player transform directly rather than finding
        // them.
        input._cam = cam.GetComponent<Camera>();
        input.player = player.transform;
        Add<SpawnScript>("SpawnScript", world);

        // Two zombies are made: Zombie at (0, 0, 30) and Zombie2 at (3, 0, 40). Both are turned
        // 180 degrees about Y and use start sounds 1 and 2. Each WalkEnemy is given its own
        // transform, rigidbody and animator.
        for (int i = 0; i < 2; i++)
        {
            var zombie = Obj(i == 0 ? "Zombie" : "Zombie2", world);
            zombie.tag = "Enemy";
            zombie.transform.position = new Vector3(i * 3f, 0, 30 + i * 10f);
            zombie.transform.eulerAngles = new Vector3(0, 180, 0);
            zombie.AddComponent<BoxCollider>();
            var body = zombie.AddComponent<Rigidbody>();
            var anim = zombie.AddComponent<Animator>();
            zombie.AddComponent<Data>().startSound = i + 1;
            var walk = zombie.AddComponent<WalkEnemy>();
            walk.enemy = zombie.transform;
            walk.rgb = body;
            walk.anim = anim;
            zombie.AddComponent<EnemyHealth>();
            zombie.AddComponent<GamoverAction>();
        }

        // The pickups sit on the z axis at 8, 12, 16 and 20, between the player's start and the
        // first zombie at 30.
        Add<Coin>("Coin", world).transform.position = new Vector3(0, 0, 8);
        Add<Weapon>("0Pistol", world).transform.position = new Vector3(0, 0, 12);
        Add<rush>("Rush", world).transform.position = new Vector3(0, 0, 16);
        Add<BulletTime>("BulletTime", world).transform.position = new Vector3(0, 0, 20);
        var sound = Add<SoundGameObject>("SoundTrigger", world);
        sound.au = Clip("bell");
        sound.delay = 0.5f;

        var fade = Add<AlphaFade>("AlphaFade", world);
        // Two fade entries are made, type 0 and type 1, and each gets a SpriteRenderer on its own
        // child, Fade0 or Fade1.
        fade._fade = Enumerable.Range(0, 2).Select(i => new fade { type = i, spr = Add<SpriteRenderer>("Fade" + i, fade.transform) }).ToArray();
        Add<JsonTest>("JsonTest", world);
    }

    static void BuildScreens()
    {
        // The root must be named "Canvas": Host.Show checks that name to tell screen objects from
        // world objects.
        var canvas = Obj("Canvas").transform;

        var intro = Add<Intro>("Intro", canvas);
        intro.loadingText = Label("LoadingText", intro.transform);
        intro.skipText = Label("SkipText", intro.transform);

        // The GuiManager sits on the canvas itself, and the screens below are wired into its
        // fields.
        var gui = canvas.gameObject.AddComponent<GuiManager>();
        gui.donateButton = Btn("Donate", canvas).gameObject;
        var level = Add<GameCanvas>("GameCanvas", canvas);
        level.levelImage = Add<Image>("LevelImage", level.transform);
        var progress = Add<LevelProgressBar>("LevelProgressBar", canvas);
        progress.bar = Obj("Bar", progress.transform).transform;
        var worldScore = Add<WorldScoreCounter>("WorldScore", canvas);
        worldScore.worldText = Label("WorldText", worldScore.transform);

        var main = Obj("MainMenu", canvas, false);
        gui.mainMenu = main;
        main.AddComponent<EventManager>().content = Obj("Events", main.transform).transform;
        // Each event card i takes CardPriority1[i] and CardPriority2[i], so more than nine cards
        // in Resources/events would run past the arrays.
        main.GetComponent<EventManager>()._EvetsStorage = Resources.LoadAll<GameObject>("events").Select((card, i) =>
            new EventsStorage { eventElement = card, priority1 = CardPriority1[i], priority2 = CardPriority2[i] }).ToArray();
        var buttons = Add<MMButtons>("Buttons", main.transform);
        var play = Btn("Play", buttons.transform);
        play.gameObject.AddComponent<SetSelectedButton>();
        play.gameObject.AddComponent<ButtonNavigationOff>();
        // The order is Play, Shop, Settings.
        buttons._buttons = new[] { play, Btn("ShopButton", buttons.transform), Btn("SettingsButton", buttons.transform) };

        BuildGift(canvas, gui);
        BuildShop(canvas, gui);

        gui.pauseWindow = Obj("PauseWindow", canvas, false);
        // The listener looks up GuiManager.current when clicked, not when built.
        Btn("Resume", gui.pauseWindow.transform).onClick.AddListener(() => GuiManager.current.Resume());
        // additionalWindow and goMenu are used as objects already on the GuiManager; their fields
        // are filled in place rather than replaced.
        var more = gui.additionalWindow;
        more.main = Obj("AdditionalWindow", canvas, false);
        more.credits = Label("Credits", more.main.transform);
        more.version = Label("Version", more.main.transform);
        var over = gui.goMenu;
        over.main = Obj("GameOver", canvas, false);
        var overPlay = Btn("Play", over.main.transform);
        overPlay.onClick.AddListener(() => GuiManager.current.RestartGame());
        over.play = overPlay.gameObject;
        over.best_score_text = Label("BestScore", over.main.transform);
        // The new-best badge starts inactive inside the game-over window.
        gui.newBestBadge = Obj("NewBest", over.main.transform, false);
        gui.newBestBadge.AddComponent<DisableHiScore>();
        gui.eventSystem = eventSystem;

        var tutorial = Add<Tutorial>("Tutorial", canvas);
        tutorial.tutorial0 = Obj("Tutorial0", tutorial.transform, false);
        tutorial.tutorial1 = Obj("Tutorial1", tutorial.transform, false);
        tutorial.dark = Obj("Dark", tutorial.transform, false);

        // One Windows container is shared by five managers, so any window they open is placed
        // under it. AdsManager, for one, parents its rewarded-video window to content.
        var windows = Obj("Windows", canvas).transform;
        iap.content = windows;
        ads.content = windows;
        push.content = windows;
        rate.content = windows;
        backButton.content = windows;
    }

    // The offer cards' order of choice, indexed by event: lower priority1 comes first, then lower
    // priority2 within a tie.
    static readonly int[] CardPriority1 = { 1, 1, 0, 0, 0, 2, 2, 2, 0 };
    static readonly int[] CardPriority2 = { 1, 2, 1, 2, 0, 1, 2, 3, 0 };

    static void BuildGift(Transform canvas, GuiManager gui)
    {
        // The Gift object stays active, but its screen and every part inside start inactive.
        var gift = Add<FreeGift>("Gift", canvas);
        var screen = Obj("GiftScreen", gift.transform, false).transform;
        gui.giftScreen = screen.gameObject;
        gift.box = Obj("Box", screen, false);
        // The chained assignment gives BoxGift and FreeGift the same Animator; BoxDaily below is
        // wired the same way.
        gift.box.AddComponent<BoxGift>().anim = gift.box_anim = gift.box.AddComponent<Animator>();
        gift.box_daily = Obj("BoxDaily", screen, false);
        gift.box_daily.AddComponent<DailyGift>().anim = gift.box_daily_anim = gift.box_daily.AddComponent<Animator>();
        gift.dailyGiftRaw = Obj("DailyRewards", screen, false);
        // Five daily reward rows are built, Day0 to Day4, each with its own Price and Label texts.
        gift.dailyRewardRaw = Enumerable.Range(0, 5).Select(i =>
        {
            var row = Obj("Day" + i, gift.dailyGiftRaw.transform).transform;
            return new DailyRewardRaw { price = Label("Price", row), label = Label("Label", row) };
        }).ToArray();
        gift.activate = Btn("Activate", screen, false).gameObject;
        gift.play = Btn("Play", screen, false).gameObject;
        gift.back = Btn("Back", screen, false).gameObject;
        gift.coinPart = Obj("CoinPart", screen, false);
        gift.coinCountText = Label("CoinCount", gift.coinPart.transform);
        gift.prizeCoinCount = Obj("PrizeCoinCount", screen, false);
        gift.prizeCoinCountText = Label("PrizeCoinText", gift.prizeCoinCount.transform);
    }

    static void BuildShop(Transform canvas, GuiManager gui)
    {
        var shopObject = Obj("Shop", canvas, false);
        gui.shop = shopObject;
        var shop = shopObject.AddComponent<Shop>();
        string[] pages = { "Characters", "PrizeMachine", "Bonuses", "Coins", "NoAds", "Rent" };
        // Pages are made in the order of the names array, all inactive, so gui.shopPages[1] is the
        // PrizeMachine page.
        gui.shopPages = pages.Select(p => Obj(p, shopObject.transform, false)).ToArray();

        var back = Btn("Back", shopObject.transform);
        // The Back button closes through Shop.current at click time. It is also given to the prize
        // machine below, and it leads the shop's buttons array.
        back.onClick.AddListener(() => Shop.current.Back());
        back.gameObject.AddComponent<AndroidBackButtonHandler>();
        shop.buttons = new[] { back, Btn("Buy", shopObject.transform), Btn("Restore", shopObject.transform) };

        var page = gui.shopPages[1].transform;
        var machine = page.gameObject.AddComponent<PrizeMachine>();
        machine.prizeMachine = Obj("Machine", page);
        machine.anim = machine.prizeMachine.AddComponent<Animator>();
        machine.boxEmitter = Obj("BoxEmitter", page, false);
        machine.prizeMachineActivateButton = Btn("Spin", page).gameObject;
        machine.back = back.gameObject;
        var chars = characters.characters;
        var bonus = bonusShop.bonus;
        // The prize list holds four entries in this order: character 2, bonus 0, character 3,
        // bonus 3.
        machine.prizeMachineList.Add(new PrizeMachineList { characters = chars[2] });
        machine.prizeMachineList.Add(new PrizeMachineList { bonus = bonus[0] });
        machine.prizeMachineList.Add(new PrizeMachineList { characters = chars[3] });
        machine.prizeMachineList.Add(new PrizeMachineList { bonus = bonus[3] });
    }
}
