/*
 * Plays the engine's part: builds the objects that the game's scene would hold, with plain single-colour
 * placeholder art named after what it stands for, and plays them from typed commands at 60 frames a
 * second of game time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds every object of the scene in its constructor and wires the game scripts' fields, then
/// hands the scene to Engine; Run feeds it commands, and Look and Status read it back.
/// </summary>
public class Scene
{
    /// <summary>
    /// Filled first so that every later section can store its panels, cameras and objects on it;
    /// Status reads its panel fields, so each of them must be set before the first Status call.
    /// </summary>
    public References refs;
    /// <summary>
    /// Parent of every panel that Panel makes, so it must be assigned before the first Panel call.
    /// </summary>
    public GameObject canvas;

    public Scene(string dataFolder)
    {
        Engine.Start(dataFolder, typeof(References).Assembly);
        refs = Obj("References", null, 0, 0, typeof(References)).GetComponent<References>();
        refs.defaultSpeeds = new List<float> { 1, 2, 3, 4.5f };
        // Sprites gives numbered names from the prefix, so this list is background1_0,
        // background1_1 and background1_2; the tiles below use the first of them.
        refs.background1 = Sprites("background1_", 3);
        refs.background2 = Sprites("background2_", 3);
        refs.background3 = Sprites("background3_", 3);
        refs.ground = Sprites("ground", 3);
        refs.scoreNumbers = Sprites("digit", 10);
        refs.heroes = Sprites("hero", 2);
        refs.share_heroes = new List<Texture2D> { Texture(219, 219, new Color(1, 0, 0)), Texture(219, 219, new Color(0, 0, 1)) };
        refs.numbers = Texture(280, 152, new Color(1, 1, 1));

        Obj("Main Camera", null, 0, 0, typeof(Camera)).tag = "MainCamera";
        refs.cameraSmall = Obj("cameraSmall", null, 0, 0, typeof(Camera));
        // The two extra cameras only carry target textures, 300 and 600 pixels square, and start
        // disabled; Camera.Render draws nothing here, so the textures keep the pixels they were
        // created with.
        refs.cameraSmall.GetComponent<Camera>().targetTexture = new RenderTexture(300, 300, 24);
        refs.cameraSmall.GetComponent<Camera>().enabled = false;
        refs.cameraBig = Obj("cameraBig", null, 0, 0, typeof(Camera));
        refs.cameraBig.GetComponent<Camera>().targetTexture = new RenderTexture(600, 600, 24);
        refs.cameraBig.GetComponent<Camera>().enabled = false;

        // Three AudioSources sit on the Sounds object beside the script; the clips are named
        // placeholders, and AudioSource.Play logs "sound" followed by the clip's name.
        Sounds sounds = Obj("Sounds", null, 0, 0, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(Sounds)).GetComponent<Sounds>();
        sounds.nr0click = new AudioClip("click");
        sounds.nr1hit = new AudioClip("hit");
        sounds.nr2flyby = new AudioClip("flyby");
        // Made only so that their scripts exist in the scene and receive Awake, Start and Update.
        Obj("AdsManager", null, 0, 0, typeof(AdsManager));
        Obj("EventSystem", null, 0, 0, typeof(EventSystem));
        Art("sky", null, 0, 0).gameObject.AddComponent<OffsetChange>();

        // Fonas: child 0 scrolls three background layers of two tiles, child 1 is the floor with the ground trigger.
        refs.Fonas = Obj("Fonas", null, 0, 0);
        GameObject backgrounds = Obj("backgrounds", refs.Fonas, 0, 0, typeof(FonasSlide));
        var layers = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each layer gets two copies of its first tile 6.37 apart; for i = 0 that is layer1
            // with background1_0 at x 0 and at x 6.37.
            layers[i] = Obj("layer" + (i + 1), backgrounds, 0, 0);
            Art("background" + (i + 1) + "_0", layers[i], 0, 0);
            Art("background" + (i + 1) + "_0", layers[i], 6.37f, 0);
        }
        // The floor sits 4.7 below the origin with two ground tiles 3.15 apart; its position is
        // local to Fonas, which is at the origin.
        GameObject floor = Obj("floor", refs.Fonas, 0, -4.7f, typeof(GroundSlide));
        Art("ground0", floor, 0, 0);
        Art("ground0", floor, 3.15f, 0);
        Obj("ground", floor, 0, 0, typeof(Collider2D)).GetComponent<Collider2D>().size = new Vector2(20, 1);
        // Layer n, for n from 1 to 3, gets koef -0.1n and bounds from -0.5n to 0.5n.
        VerticalParalax paralax = Obj("VerticalParalax", null, 0, 0, typeof(VerticalParalax)).GetComponent<VerticalParalax>();
        (paralax.bckg1, paralax.bckg2, paralax.bckg3) = (layers[0], layers[1], layers[2]);
        (paralax.koef1, paralax.bckg1Min, paralax.bckg1Max) = (-0.1f, -0.5f, 0.5f);
        (paralax.koef2, paralax.bckg2Min, paralax.bckg2Max) = (-0.2f, -1, 1);
        (paralax.koef3, paralax.bckg3Min, paralax.bckg3Max) = (-0.3f, -1.5f, 1.5f);

        // Boxes start 10 to the right of the origin, and both box children sit at its own origin.
        refs.Boxes = Obj("Boxes", null, 10, 0, typeof(BoxesSlide));
        BoxesSlide boxes = refs.Boxes.GetComponent<BoxesSlide>();
        boxes.box_top = Box("box_top");
        boxes.box_bottom = Box("box_bottom");
        // Inactive before Engine.Load, so Load gives its scripts no Awake or OnEnable; they get
        // them only once something activates it.
        refs.Boxes.SetActive(false);

        refs.alien = Obj("alien", null, 0, 0, typeof(SpriteRenderer), typeof(Collider2D), typeof(AlienSlide));
        refs.alien.tag = "Alien";
        refs.alien.GetComponent<Collider2D>().size = new Vector2(0.8f, 0.5f);
        refs.alien.GetComponent<SpriteRenderer>().sprite = new Sprite("alien");
        // Prefab takes the alien out of the scene list, so it never updates or takes part in
        // trigger checks and serves only as the original for Instantiate.
        Engine.Prefab(refs.alien);
        HeroPrefabs prefabs = Obj("HeroPrefabs", null, 0, 0, typeof(HeroPrefabs)).GetComponent<HeroPrefabs>();
        // Both hero prefabs are built by Hero, which takes each out of the scene the same way.
        prefabs.heroPrefabs = new List<GameObject> { Hero(0), Hero(1) };

        refs.CharSelect = Obj("CharSelect", null, 0, 0);
        Scrolling carousel = Obj("carousel", refs.CharSelect, 0, 0, typeof(Scrolling)).GetComponent<Scrolling>();
        // Swipe's settle check assumes this spacing: it waits until the carousel's local x equals
        // -selected * 3.
        carousel.distance = 3;
        // One image per hero sprite, named hero0 and hero1, both made at the carousel's origin.
        foreach (Sprite hero in refs.heroes) Art(hero.name, carousel.gameObject, 0, 0);
        refs.CharSelect.SetActive(false);

        canvas = Obj("Canvas", null, 0, 0, typeof(RectTransform));
        // MainMenu is the only panel active at start; every other Panel call passes false.
        refs.MainMenu = Panel("MainMenu", true);
        FlyAnimationUILogo logo = Ui("logo", refs.MainMenu, 0, 250, typeof(FlyAnimationUILogo)).GetComponent<FlyAnimationUILogo>();
        logo.flyAnimationSpeed = 0.1f;
        (logo.animationSprites0, logo.animationSprites1) = (Sprites("hero0_fly", 3), Sprites("hero1_fly", 3));
        // A single empty list is assigned to all five fields, so they share one instance.
        logo.animationSprites2 = logo.animationSprites3 = logo.animationSprites4 = logo.animationSprites5 = logo.animationSprites6 = new List<Sprite>();
        FlyAnimationUI title = Ui("title", refs.MainMenu, 0, 350, typeof(FlyAnimationUI)).GetComponent<FlyAnimationUI>();
        (title.flyAnimationSpeed, title.animationSprites) = (0.5f, Sprites("title", 2));
        ModeSelect mode = Ui("mode", refs.MainMenu, 0, 100, typeof(ModeSelect)).GetComponent<ModeSelect>();
        // The order is hold, voice, tap, survival; the four mode animations below are given in the
        // same order.
        mode.modeSprites = new List<Sprite> { new Sprite("mode_hold"), new Sprite("mode_voice"), new Sprite("mode_tap"), new Sprite("mode_survival") };
        FlyAnimationUIMode modeAnimation = Ui("mode_animation", refs.MainMenu, 0, 0, typeof(FlyAnimationUIMode)).GetComponent<FlyAnimationUIMode>();
        modeAnimation.flyAnimationSpeed = 0.2f;
        (modeAnimation.animationSprites0, modeAnimation.animationSprites1) = (Sprites("mode_hold", 2), Sprites("mode_voice", 2));
        (modeAnimation.animationSprites2, modeAnimation.animationSprites3) = (Sprites("mode_tap", 2), Sprites("mode_survival", 2));
        // The arrows get their modeSelect and heroTrigger at the end of the CharSelectMenu
        // section, once that trigger exists.
        ButtonModeSelect modeLeft = Button<ButtonModeSelect>("mode_left", refs.MainMenu, -150, 100);
        ButtonModeSelect modeRight = Button<ButtonModeSelect>("mode_right", refs.MainMenu, 150, 100);
        Button<btn_selectmode>("select_mode", refs.MainMenu, 0, 170);
        Button<Btn_select>("play", refs.MainMenu, 0, -100);
        Button<Btn_statistics>("statistics", refs.MainMenu, -150, -250);
        Button<Btn_characters>("characters", refs.MainMenu, 0, -250);
        Button<Btn_more>("more", refs.MainMenu, 150, -250);
        Btn_mute mute = Button<Btn_mute>("mute", refs.MainMenu, -150, -350);
        (mute.muteOn, mute.muteOff) = (new Sprite("mute_on"), new Sprite("mute_off"));
        Button<Btn_leaderboard>("leaderboard", refs.MainMenu, 150, -350);

        refs.PrePlay = Panel("PrePlay", false);
        Slider slider = Ui("mic_sensitivity", refs.PrePlay, 0, 200, typeof(Slider)).GetComponent<Slider>();
        // The same slider goes to the back button here and to MicrophoneInput further down, so
        // both see one value; it starts at 100, and the slide command changes it.
        slider.value = 100;
        Button<Btn_backtomenumore>("back", refs.PrePlay, -150, 350).slider = slider;
        Button<Btn_select>("play", refs.PrePlay, 0, 0);
        Button<Btn_rate>("rate", refs.PrePlay, -150, -150);
        Button<Btn_moregames>("more_games", refs.PrePlay, 0, -150);
        Button<Btn_youtube>("youtube", refs.PrePlay, 150, -150);
        Button<Btn_Facebook>("facebook", refs.PrePlay, -150, -250);
        Button<Btn_twitter>("twitter", refs.PrePlay, 0, -250);
        Button<restoreInApps>("restore", refs.PrePlay, 150, -250);

        refs.Tutorial = Panel("Tutorial", false, typeof(SetupTutorial));
        // Three tutorial images, all at the panel's centre.
        foreach (string tutorial in new[] { "tutorial_hold", "tutorial_voice", "tutorial_tap" }) Ui(tutorial, refs.Tutorial, 0, 0);
        refs.InGame = Panel("InGame", false);
        GameObject digit = Ui("digit", null, 0, 0);
        // The digit is made with no parent and taken out of the scene, so SetupScore gets only an
        // original for Instantiate.
        Engine.Prefab(digit);
        Obj("score", refs.InGame, 0, 300, typeof(RectTransform), typeof(SetupScore)).GetComponent<SetupScore>().scoreNumber = digit;

        refs.GameOver = Panel("GameOver", false, typeof(HighscoreCheck));
        HighscoreCheck check = refs.GameOver.GetComponent<HighscoreCheck>();
        Ui("gameover_panel", refs.GameOver, 0, 0);
        Ui("gameover_title", refs.GameOver, 0, 300);
        check.best = Obj("best", refs.GameOver, 0, 150, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        check.highscore = Ui("new_best", refs.GameOver, 0, 220, typeof(HighscoreBlink));
        check.highscore.GetComponent<HighscoreBlink>().blinkSpeed = 0.5f;
        Button<Btn_retry>("retry", refs.GameOver, 0, 0);
        // Button sets a scale of 0.55; this replaces it with 0.6 for the share button only.
        Button<Btn_sharePhoto>("share", refs.GameOver, -150, -150).transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        Button<Btn_leaderboard>("leaderboard", refs.GameOver, 150, -150);
        CloseButtonSlide close = Button<CloseButtonSlide>("back", refs.GameOver, -300, 350);
        (close.endX, close.slideSpeed) = (-150, 300);
        close.gameObject.AddComponent<Btn_backtomenugameover>();
        // Starts non-interactable, so a click on it reports "not interactable" until a script
        // enables it; Btn_backtomenugameover shares the object, and Click picks whichever script's
        // type name is typed.
        close.GetComponent<Button>().interactable = false;
        Button<Btn_backtomenu>("home", refs.GameOver, 150, 350);

        refs.Statistics = Panel("Statistics", false, typeof(SetupStats));
        SetupStats stats = refs.Statistics.GetComponent<SetupStats>();
        (stats.classic, stats.voice, stats.tapping) = (Label("classic", refs.Statistics, 200), Label("voice", refs.Statistics, 120), Label("tapping", refs.Statistics, 40));
        (stats.survival, stats.totalScore, stats.totalPlays) = (Label("survival", refs.Statistics, -40), Label("total_score", refs.Statistics, -120), Label("total_plays", refs.Statistics, -200));
        Button<Btn_backtomenustats>("back", refs.Statistics, -150, 350);

        refs.CharSelectMenu = Panel("CharSelectMenu", false, typeof(HeroTrigger));
        HeroTrigger trigger = refs.CharSelectMenu.GetComponent<HeroTrigger>();
        (trigger.heroImages, trigger.numbers, trigger.toUnlock) = (Sprites("hero_picture", 2), Sprites("number", 10), Sprites("unlock", 8));
        (trigger.heroImg, trigger.stats) = (Ui("hero_picture", refs.CharSelectMenu, 0, 250).GetComponent<Image>(), Ui("stats", refs.CharSelectMenu, 0, -150).GetComponent<Image>());
        (trigger.speed, trigger.movement) = (Ui("speed", refs.CharSelectMenu, -80, -200).GetComponent<Image>(), Ui("movement", refs.CharSelectMenu, 80, -200).GetComponent<Image>());
        trigger.locked = Ui("locked", refs.CharSelectMenu, 0, 0).GetComponent<Image>();
        // select is both a Btn_backtomenucharselect button and the Image that the trigger is
        // given.
        trigger.select = Button<Btn_backtomenucharselect>("select", refs.CharSelectMenu, 0, -300).GetComponent<Image>();
        Button<ButtonHeroSelect>("hero_left", refs.CharSelectMenu, -180, 0).heroTrigger = trigger;
        Button<ButtonHeroSelect>("hero_right", refs.CharSelectMenu, 180, 0).heroTrigger = trigger;
        Button<BuyInApp>("buy", refs.CharSelectMenu, 0, -380);
        (modeLeft.modeSelect, modeLeft.heroTrigger, modeRight.modeSelect, modeRight.heroTrigger) = (mode, trigger, mode, trigger);

        // Panel puts RectTransform first, then Image, Button and QuitVoice.
        refs.nothingHappens = Panel("nothingHappens", false, typeof(Image), typeof(Button), typeof(QuitVoice));
        refs.nothingHappens.GetComponent<Image>().sprite = new Sprite("nothing_happens");
        refs.loading = Panel("loading", false, typeof(Image));
        refs.loading.GetComponent<Image>().sprite = new Sprite("loading");

        refs.Microphone = Obj("Microphone", null, 0, 0, typeof(AudioSource), typeof(MicrophoneInput));
        refs.Microphone.GetComponent<MicrophoneInput>().slider = slider;
        // MicrophoneInput starts disabled, so Load sends it Awake but no OnEnable, and frames skip
        // its Update.
        refs.Microphone.GetComponent<MicrophoneInput>().enabled = false;

        // Load wakes only root objects that are active, and their active children, so every field
        // must be wired before it: Awake and OnEnable already read them.
        Engine.Load();
        // One frame runs Start and the first Update of every live script, so the first Status that
        // Main prints shows the scene after that frame.
        Engine.Frame();
    }

    /// <summary>Runs one typed command; what it shows goes to standard output.</summary>
    public void Run(string command)
    {
        // At most three words: the third keeps any spaces, so "click Type.Method a b" passes "a b"
        // as one argument. A blank command leaves words empty and words[0] throws, so Main skips
        // blank lines before calling.
        string[] words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // A missing count reads as 0, so a bare hold or wait runs no frames and a bare swipe moves
        // 0 pixels.
        string arg = words.Length > 1 ? words[1] : "0";
        switch (words[0])
        {
            case "click":
                Click(arg, words.Length > 2 ? words[2] : null);
                break;
            case "tap":
                // One frame with the mouse held; Frames releases it afterwards.
                Frames(1, true);
                break;
            case "hold":
                Frames(int.Parse(arg), true);
                break;
            case "wait":
                Frames(int.Parse(arg), false);
                break;
            case "swipe":
                Swipe(float.Parse(arg, CultureInfo.InvariantCulture));
                break;
            case "slide":
                // Sets the first active Slider in scene order; with none active, First throws and
                // Main prints the error.
                Engine.Active().Select(g => g.GetComponent<Slider>()).First(s => s != null).value = float.Parse(arg, CultureInfo.InvariantCulture);
                break;
            case "mic":
                Microphone.Hear(arg);
                break;
            case "look":
                foreach (string line in Look()) Console.WriteLine(line);
                break;
            default:
                Console.WriteLine("commands: click Type.method [arg], tap, hold N, wait N, swipe DX, slide V, mic FILE, look");
                break;
        }
    }

    /// <summary>
    /// Imitates one press on a script: pointer down, the named public method, pointer up, then one
    /// frame so that the result shows in Status.
    /// </summary>
    void Click(string target, string arg)
    {
        string[] names = target.Split('.');
        // Takes the first active script whose type name matches, in scene order; a type used on
        // several objects, such as Btn_select on two panels, reaches only the first one active.
        MonoBehaviour script = Engine.Active().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(m => m.GetType().Name == names[0]);
        if (script == null)
        {
            Console.WriteLine(names[0] + " not on screen");
            return;
        }
        var data = new PointerEventData(EventSystem.current);
        (script as IPointerDownHandler)?.OnPointerDown(data);
        // A script with no Button gives null here, which is not false, so its method runs.
        if (script.GetComponent<Button>()?.interactable == false) Console.WriteLine(names[0] + " not interactable");
        else
        {
            MethodInfo handler = script.GetType().GetMethod(names[1]);
            // Every parameter is converted from the same argument string, so "click T.M 2" on a
            // method taking an int passes 2. With no argument the string is null, which converts
            // for reference types but throws for value types.
            object[] args = handler.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            // DoNotWrapExceptions lets the game's own exception reach Main, which prints its
            // message, rather than a TargetInvocationException.
            handler.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
        (script as IPointerUpHandler)?.OnPointerUp(data);
        Engine.Frame();
    }

    /// <summary>
    /// Each frame sets Engine.mouseHeld first, since Frame passes it to Input; it is cleared
    /// afterwards so that later frames run with the mouse up. A count of zero or less runs no
    /// frame.
    /// </summary>
    void Frames(int count, bool held)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.mouseHeld = held;
            Engine.Frame();
        }
        Engine.mouseHeld = false;
    }

    /// <summary>Presses, drags dx pixels over five frames, releases, then waits until the carousel settles.</summary>
    void Swipe(float dx)
    {
        // The press starts at the screen centre.
        Engine.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Frames(1, true);
        for (int i = 0; i < 5; i++)
        {
            // dx is spread over five held frames; dx -300 moves the mouse 60 pixels left each
            // frame.
            Engine.mousePosition += new Vector3(dx / 5, 0, 0);
            Frames(1, true);
        }
        Transform carousel = Scrolling.Instance.transform;
        // Waits in unheld frames, at most 600 (ten seconds of game time), until the carousel's
        // speed is 0 and its x is within 0.001 of -selected * 3; for selected 1 that is x -3. If
        // it has already settled, no unheld frame runs here, and Input sees the release only on
        // the next frame.
        for (int i = 0; i < 600 && (Scrolling.greitis != 0 || Math.Abs(carousel.localPosition.x + Scrolling.selected * 3) > 0.001f); i++) Frames(1, false);
    }

    /// <summary>Every visible element: active objects with an enabled Image, Text, SpriteRenderer or Slider.</summary>
    public IEnumerable<string> Look()
    {
        // Objects come in scene order, and one object can give up to four lines, one for each
        // visible component.
        foreach (GameObject go in Engine.Active())
        {
            Image image = go.GetComponent<Image>();
            Text text = go.GetComponent<Text>();
            SpriteRenderer art = go.GetComponent<SpriteRenderer>();
            Slider slider = go.GetComponent<Slider>();
            if (image != null && image.enabled) yield return go.name + ": image " + image.sprite + " at " + go.transform.position;
            if (text != null && text.enabled) yield return go.name + ": text \"" + text.text + "\" at " + go.transform.position;
            if (art != null && art.enabled) yield return go.name + ": sprite " + art.sprite + " at " + go.transform.position;
            if (slider != null && slider.enabled) yield return go.name + ": slider " + slider.value.ToString(CultureInfo.InvariantCulture) + " at " + go.transform.position;
        }
    }

    /// <summary>The panels on screen, the mode, the score, and the hero's height and tilt while a hero exists.</summary>
    public string Status()
    {
        // The fixed order of the panels in the status; only those active in the hierarchy are
        // named.
        GameObject[] panels = { refs.MainMenu, refs.PrePlay, refs.CharSelectMenu, refs.Statistics, refs.Tutorial, refs.InGame, refs.GameOver, refs.nothingHappens, refs.loading };
        string status = "[" + string.Join(" ", panels.Where(p => p.activeInHierarchy).Select(p => p.name)) + "] mode " + ModeSelect.mode + " score " + ScoreManager.score;
        GameObject hero = GameObject.FindGameObjectWithTag("Player");
        // With no Player-tagged object the status ends after the score; otherwise the height gets
        // two decimals and the tilt one, in invariant format, as in " hero y -3.80 tilt 0.0".
        return hero == null ? status : status + FormattableString.Invariant($" hero y {hero.transform.position.y:0.00} tilt {hero.transform.eulerAngles.z:0.0}");
    }

    GameObject Hero(int index)
    {
        GameObject hero = Obj("hero" + index, null, 0, 0, typeof(SpriteRenderer), typeof(Collider2D), typeof(HeroControl), typeof(FlyAnimation));
        hero.tag = "Player";
        hero.GetComponent<Collider2D>().size = new Vector2(0.8f, 0.8f);
        HeroControl control = hero.GetComponent<HeroControl>();
        // speedsVoice holds the same four values as refs.defaultSpeeds.
        control.nustatymai = new List<float> { 1, 2, 1.1f, 1.1f, 4, 0, 7, -7 };
        control.nustatymai1 = new List<float> { 12, 1.2f, 1.08f, 6 };
        control.nustatymai2 = new List<float> { 12, 1.2f, 1.08f, 6 };
        control.speedsHoldSurvival = new List<float> { 1.5f, 3, 4.5f, 6 };
        control.speedsVoice = new List<float> { 1, 2, 3, 4.5f };
        control.speedsTap = new List<float> { 1.2f, 2.4f, 3.6f, 5.4f };
        FlyAnimation fly = hero.GetComponent<FlyAnimation>();
        (fly.flyAnimationSpeed, fly.animationSprites) = (0.1f, Sprites("hero" + index + "_fly", 3));
        // Returned already out of the scene, so HeroPrefabs holds originals only.
        return Engine.Prefab(hero);
    }

    GameObject Box(string name)
    {
        // Both boxes are named "boxes", and only their sprites carry the given name; each is a 1
        // by 8 collider at the origin of Boxes.
        GameObject box = Obj("boxes", refs.Boxes, 0, 0, typeof(SpriteRenderer), typeof(Collider2D));
        box.GetComponent<Collider2D>().size = new Vector2(1, 8);
        box.GetComponent<SpriteRenderer>().sprite = new Sprite(name);
        return box;
    }

    GameObject Panel(string name, bool active, params Type[] types)
    {
        // RectTransform always comes first, then the extra types.
        GameObject panel = Obj(name, canvas, 0, 0, types.Prepend(typeof(RectTransform)).ToArray());
        // Set before Engine.Load, so a panel passed false gets no Awake from Load.
        panel.SetActive(active);
        return panel;
    }

    static GameObject Obj(string name, GameObject parent, float x, float y, params Type[] types)
    {
        var go = new GameObject(name, types);
        // worldPositionStays false keeps the given x and y as offsets from the parent; a null
        // parent leaves the object at the root.
        go.transform.SetParent(parent?.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Ui(string name, GameObject parent, float x, float y, params Type[] types)
    {
        // RectTransform, then Image, then the extras; the Image shows a sprite named after the
        // object.
        GameObject go = Obj(name, parent, x, y, types.Prepend(typeof(Image)).Prepend(typeof(RectTransform)).ToArray());
        go.GetComponent<Image>().sprite = new Sprite(name);
        return go;
    }

    static T Button<T>(string name, GameObject panel, float x, float y) where T : Component
    {
        GameObject go = Ui(name, panel, x, y, typeof(Button), typeof(T));
        // Every button is drawn at 0.55 scale.
        go.transform.localScale = new Vector3(0.55f, 0.55f, 0.55f);
        return go.GetComponent<T>();
    }

    static Text Label(string name, GameObject panel, float y) =>
        Obj(name, panel, 100, y, typeof(RectTransform), typeof(Text)).GetComponent<Text>();

    static SpriteRenderer Art(string name, GameObject parent, float x, float y)
    {
        SpriteRenderer art = Obj(name, parent, x, y, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
        art.sprite = new Sprite(name);
        return art;
    }

    /// <summary>
    /// Sprites("digit", 10) gives digit0 to digit9, each a new named sprite.
    /// </summary>
    static List<Sprite> Sprites(string prefix, int count) => Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToList();

    static Texture2D Texture(int width, int height, Color color)
    {
        var texture = new Texture2D(width, height);
        // Fills every pixel, so the texture is one solid colour.
        for (int y = 0; y < height; y++)
            for (int x = 0; x < width; x++) texture.SetPixel(x, y, color);
        return texture;
    }
}
