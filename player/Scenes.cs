// The player's scenes: each built in code as the scene would hold it, with every public field that the
// scripts read set and each button's onClick calling the methods that the scene names.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one scene's objects in an order that matters: Player's Named and
/// GameObject.Find return the first object with a given name, and Show lists objects in creation
/// order.
/// </summary>
static class Scenes
{
    /// <summary>
    /// These three colours serve as the menu background's two colours and as the correct, wrong and
    /// base colours of the game scenes.
    /// </summary>
    static readonly Color Blu = new Color(0.16f, 0.5f, 0.73f);
    static readonly Color Verde = new Color(0.18f, 0.8f, 0.44f);
    static readonly Color Rosso = new Color(0.91f, 0.3f, 0.24f);

    public static void Register()
    {
        Engine.Register("Splash", Splash);
        Engine.Register("MainMenu", MainMenu);
        Engine.Register("SelectCategory", SelectCategory);
        Engine.Register("Preparati", Preparati);
        Engine.Register("GiocoArcade", GiocoArcade);
        Engine.Register("Risultati", Risultati);
        // The free mode's results use the same objects as the arcade results; only the scene name
        // differs.
        Engine.Register("RisultatiFree", Risultati);
        Engine.Register("GiocoFree", GiocoFree);
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        // A child of an object outside the scene stays outside too: Cornice under the Card prefab
        // is not added, and only copies made by Instantiate join the scene.
        GameObject o = new GameObject(name, parent == null || Engine.Objects.Contains(parent));
        if (parent != null)
            o.transform.SetParent(parent.transform);
        return o;
    }

    /// <summary>
    /// Each component gets an object of its own, named as given.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Obj(name, parent).AddComponent<T>();

    static Text Label(string name, string text = "", GameObject parent = null)
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Image Picture(string name, string sprite, GameObject parent = null)
    {
        Image image = Add<Image>(name, parent);
        // A null name leaves the image with no sprite, which Show prints as none.
        image.sprite = Art(sprite);
        return image;
    }

    /// <summary>An Image and a Button whose onClick calls each action in turn.</summary>
    static Button Press(string name, string sprite, params Action[] onClick)
    {
        // Buttons are made at the top level; one that belongs under a panel is moved there
        // afterwards, as Avanti is. Listeners are added in the order given.
        Button button = Picture(name, sprite).gameObject.AddComponent<Button>();
        foreach (Action call in onClick)
            button.onClick.AddListener(call);
        return button;
    }

    /// <summary>Missing art: a blank sprite known by its name.</summary>
    static Sprite Art(string name) => name == null ? null : new Sprite { name = name };

    static SceneLoader Loader(GameObject o, string scene)
    {
        SceneLoader loader = o.AddComponent<SceneLoader>();
        loader.s = scene;
        return loader;
    }

    static void Splash()
    {
        string server = AppContext.BaseDirectory;
        // This walks up from the program's folder until it finds one holding stubs/server. The
        // first step only drops the trailing separator, so /app/bin/ becomes /app/bin, and the
        // next step gives /app.
        while (!Directory.Exists(Path.Combine(server, "stubs", "server")))
            server = Path.GetDirectoryName(server);
        // When CATEGORIE_URL is set, it replaces the local folder. The folder's file URI ends in a
        // slash because GetJson appends versione.json, categorie.json and the image paths straight
        // to url.
        Add<GetJson>("CategorieObject").url = Environment.GetEnvironmentVariable("CATEGORIE_URL")
            ?? new Uri(Path.Combine(server, "stubs", "server") + "/").AbsoluteUri;
        Add<EsciConDestro>("EsciConDestro");
        Add<SplashScript>("SplashScript").deltaDelay = 5;
    }

    static void MainMenu()
    {
        // The background's colour component gets both end colours and an animTime of 0.5; each
        // mode button below also calls its startAnimation.
        ChangeColor sfondo = Picture("Sfondo", "sfondo").gameObject.AddComponent<ChangeColor>();
        sfondo.A = Blu;
        sfondo.B = Rosso;
        sfondo.animTime = 0.5f;

        GameObject titolo = Obj("Titolo");
        Tween tween = titolo.AddComponent<Tween>();
        // The Tween points at itself, and Fluttua is handed the same instance, so both scripts
        // share one Tween. Tween's path from 700 to 350 ends where Fluttua's path from 350 to 380
        // begins.
        tween.tween = tween;
        (tween.startMarker, tween.endMarker, tween.deltaDelay, tween.animTime) = (new Vector3(0, 700, 0), new Vector3(0, 350, 0), 0.3f, 0.8f);
        Fluttua fluttua = titolo.AddComponent<Fluttua>();
        fluttua.tween = tween;
        (fluttua.startMarker, fluttua.endMarker, fluttua.deltaDelay, fluttua.speed) = (new Vector3(0, 350, 0), new Vector3(0, 380, 0), 2, 0.5f);

        GameObject logo = Obj("Logo");
        // The logo starts at TweenScale's start scale of 0,0,1. ScaleLoop shares the same
        // TweenScale, and its range from 1 to 1.1 begins at TweenScale's end scale.
        logo.transform.localScale = new Vector3(0, 0, 1);
        TweenScale tweenScale = logo.AddComponent<TweenScale>();
        tweenScale.tweenscale = tweenScale;
        (tweenScale.startMarker, tweenScale.endMarker, tweenScale.deltaDelay, tweenScale.animTime) = (new Vector3(0, 0, 1), new Vector3(1, 1, 1), 0.5f, 0.6f);
        ScaleLoop scaleLoop = logo.AddComponent<ScaleLoop>();
        scaleLoop.tween = tweenScale;
        (scaleLoop.startMarker, scaleLoop.endMarker, scaleLoop.deltaDelay, scaleLoop.speed) = (new Vector3(1, 1, 1), new Vector3(1.1f, 1.1f, 1), 2, 0.5f);

        GameObject pulsanti = Obj("Pulsanti");
        // The group of buttons starts where Tweendue's path begins, at y -900, away from its end
        // at -200.
        pulsanti.transform.localPosition = new Vector3(0, -900, 0);
        Tweendue tweendue = pulsanti.AddComponent<Tweendue>();
        tweendue.tween = tweendue;
        (tweendue.startMarker, tweendue.endMarker, tweendue.deltaDelay, tweendue.animTime) = (new Vector3(0, -900, 0), new Vector3(0, -200, 0), 0.6f, 0.8f);
        ExitFromMainMenu menu = pulsanti.AddComponent<ExitFromMainMenu>();
        // Each mode button's listeners are added with the menu's exit first and the background
        // colour change second.
        Press("Arcade", "arcade", menu.ExitToArcade, sfondo.startAnimation);
        Press("Mimo", "mimo", menu.ExitToMimo, sfondo.startAnimation);
        Press("Free", "free", menu.ExitToFree, sfondo.startAnimation);

        // The sound button starts with no sprite; SoundSystem gets its Image along with the sound
        // and nosound sprites.
        Button suono = Press("Suono", null);
        SoundSystem sound = suono.gameObject.AddComponent<SoundSystem>();
        (sound.img, sound.sound, sound.nosound) = (suono.GetComponent<Image>(), Art("sound"), Art("nosound"));
        suono.onClick.AddListener(sound.ToggleMusic);

        GameObject panel = Obj("HowToPanel");
        // The Animator stays disabled until Animations.PlayAnimation enables it and plays a state,
        // as the ComeSiGioca button does with HowToPanelIn.
        panel.AddComponent<Animator>().enabled = false;
        Animations animations = panel.AddComponent<Animations>();
        ComeSiGioca howTo = panel.AddComponent<ComeSiGioca>();
        howTo.go = panel;
        (howTo.img1, howTo.img2, howTo.img3, howTo.people1, howTo.people2) = (Art("img1"), Art("img2"), Art("img3"), Art("people1"), Art("people2"));
        // The panel's two images start without sprites, and its labels start empty.
        howTo.image = Picture("Immagine", null, panel);
        howTo.people = Picture("Persone", null, panel);
        howTo.testo = Label("Testo", "", panel);
        howTo.step = Label("Step", "", panel);
        Button avanti = Press("Avanti", "avanti", howTo.next);
        // Press builds Avanti at the top level, so it is moved under the panel here; its label is
        // then made as Avanti's child.
        avanti.transform.SetParent(panel.transform);
        howTo.nextTesto = Label("AvantiTesto", "", avanti.gameObject);
        // The How-to-play button calls reset first, then the panel's entry animation.
        Press("ComeSiGioca", "comesigioca", howTo.reset, () => animations.PlayAnimation("HowToPanelIn"));
    }

    static void SelectCategory()
    {
        setupCategorie setup = Add<setupCategorie>("setupCategorie");
        setup.anim = setup.gameObject.AddComponent<Animator>();
        setup.titoloUI = Label("Titolo");
        setup.sottotitoloUI = Label("Sottotitolo");

        // The category card is a prefab. Because it is made with inScene false, neither it nor its
        // children are listed in the scene until Instantiate copies it; that adds the copy and
        // each copied child to the scene.
        GameObject card = new GameObject("Card", false);
        Picture("Immagine", null, Obj("Cornice", card));
        // The selection frame starts fully transparent.
        Picture("Selezione", "selezione", card).color = Color.clear;
        Picture("Scegli", "scegli", card).gameObject.AddComponent<Button>();
        Label("Nome", "", card);
        setup.catPrefab = card;
        setup.parent = Obj("Content");
        GameObject scroll = Obj("Scroll");
        setup.scrollRect = scroll.AddComponent<ScrollRect>();
        scroll.AddComponent<FakeScrollbar>();
        GameObject scrollbar = Obj("Scrollbar");
        // The tag lets GameObject.FindGameObjectWithTag("Scrollbar") return this object, which is
        // separate from the Scroll object with the ScrollRect.
        scrollbar.tag = "Scrollbar";
        scrollbar.AddComponent<Scrollbar>();

        // Each time button passes its seconds to setTempo; the sprite and spriteOn arrays below
        // follow the same order: 60, 120, 180.
        setup.tempo1 = Press("Tempo1", "60", () => setup.setTempo(60));
        setup.tempo2 = Press("Tempo2", "120", () => setup.setTempo(120));
        setup.tempo3 = Press("Tempo3", "180", () => setup.setTempo(180));
        setup.sprite = new[] { Art("60"), Art("120"), Art("180") };
        setup.spriteOn = new[] { Art("60on"), Art("120on"), Art("180on") };
        setup.tempoImg = Picture("TempoImg", "tempo");

        Image parola = Picture("Parola", "parola");
        InputField input = parola.gameObject.AddComponent<InputField>();
        input.placeholder = Label("Placeholder", "scrivi una parola", parola.gameObject);
        input.textComponent = Label("ParolaTesto", "", parola.gameObject);
        input.onValueChanged.AddListener(setup.updateFree);
        (parola.enabled, input.enabled, input.placeholder.enabled, input.textComponent.enabled) = (false, false, false, false);
        (setup.freeInput, setup.inputPH, setup.inputText) = (input, input.placeholder, input.textComponent);
        setup.googleAnalytics = Add<GoogleAnalyticsV3>("GoogleAnalytics");

        // Gioca's listeners are added in this order: logCategoria, then toggle.SetParolaFree, then
        // prep.PlayGame.
        setup.gioca = Press("Gioca", "gioca", setup.logCategoria);
        ToggleButton toggle = setup.gioca.gameObject.AddComponent<ToggleButton>();
        (toggle.control, toggle.bottone, toggle.parola) = (input.placeholder, setup.gioca, input.textComponent);
        PlayPrep prep = setup.gioca.gameObject.AddComponent<PlayPrep>();
        (prep.play, prep.nosprite, prep.col) = (setup.gioca.GetComponent<Image>(), Art("vuoto"), Blu);
        setup.gioca.onClick.AddListener(toggle.SetParolaFree);
        setup.gioca.onClick.AddListener(prep.PlayGame);

        Button indietro = Press("Indietro", "indietro");
        // Indietro goes back to MainMenu through a SceneLoader on the button itself.
        indietro.onClick.AddListener(Loader(indietro.gameObject, "MainMenu").ChangeToScene);
    }

    static void Preparati()
    {
        CountDownPrep prep = Add<CountDownPrep>("CountDownPrep");
        (prep.timeGo, prep.timeRemaining) = (false, 3);
        prep.tap = Press("Tap", "tap", prep.StartGame).GetComponent<Image>();
        prep.sparire = Label("Tocca", "tocca per iniziare");
        prep.titoloCat = Label("TitoloCat");
        prep.descCat = Label("DescCat");
        prep.tempo = Label("Tempo");
        prep.audios = Add<AudioSource>("Beep");
        Button home = Press("Home", "home");
        home.onClick.AddListener(Loader(home.gameObject, "SelectCategory").ChangeToScene);
        prep.toHome = home.GetComponent<Image>();
    }

    static void GiocoArcade()
    {
        GyroManager gyro = Add<GyroManager>("GyroManager");
        gyro.time = 2;
        (gyro.Corretta, gyro.Sbagliata, gyro.Base) = (Verde, Rosso, Blu);
        CountDown countDown = gyro.gameObject.AddComponent<CountDown>();
        gyro.cdScript = countDown;
        gyro.Bg = Picture("Sfondo", "bg");
        gyro.Bg.color = Blu;
        gyro.parola = Label("Parola");
        gyro.testononusare = Label("Tabu");
        countDown.tempo = Label("Tempo");
        gyro.corr = Picture("Corr", "corr");
        gyro.bad = Picture("Bad", "bad");
        (gyro.corr.enabled, gyro.bad.enabled) = (false, false);
        gyro.audiocorr = Add<AudioSource>("Giusta");
        gyro.audiobad = Add<AudioSource>("Sbagliata");
        gyro.esci = Press("Esci", "esci", gyro.Exit);
        // The exit button's label is an x, made as the button's child.
        gyro.esciText = Label("EsciTesto", "x", gyro.esci.gameObject);
        // CountDown's end animator sits on its own object, named Fine, and stays disabled until
        // CountDown's PlayAnimation enables it 1 second after FineGioco.
        countDown.anim = Add<Animator>("Fine");
        countDown.anim.enabled = false;
        gyro.googleAnalytics = Add<GoogleAnalyticsV3>("GoogleAnalytics");
    }

    static void Risultati()
    {
        ParserRisultati parser = Add<ParserRisultati>("ParserRisultati");
        parser.ParoleCorrette = Label("Punteggio");
        parser.image = Picture("Badge", null);
        // There are eight badge sprites, badge0 to badge7.
        parser.images = Enumerable.Range(0, 8).Select(i => Art("badge" + i)).ToArray();
        ShareScreen share = Add<ShareScreen>("ShareScreen");
        share.ParoleCorrette = parser.ParoleCorrette;
        share.textToAppear = Label("Didascalia", "guarda il mio punteggio!");
        share.textToAppear.enabled = false;
        // One loader aimed at MainMenu serves two buttons: Rigioca calls ChangeResScene, and Home
        // destroys the banner first and then calls ChangeToScene.
        SceneLoader loader = Loader(Obj("SceneLoader"), "MainMenu");
        share.bott1 = Press("Rigioca", "rigioca", loader.ChangeResScene).GetComponent<Image>();
        share.bott2 = Press("Home", "home", share.DestroyBanner, loader.ChangeToScene).GetComponent<Image>();
        share.bott3 = Press("Condividi", "condividi", share.Share).GetComponent<Image>();
        share.bottFb = Press("Facebook", "facebook", share.gotoFacebook).GetComponent<Image>();
    }

    static void GiocoFree()
    {
        CountUp countUp = Add<CountUp>("CountUp");
        countUp.time = 2;
        (countUp.Corretta, countUp.Base) = (Verde, Blu);
        countUp.tempo = Label("Tempo");
        countUp.parola = Label("Parola");
        countUp.Bg = Picture("Sfondo", "bg");
        countUp.Bg.color = Blu;
        // As in GiocoArcade, the end animator starts disabled on its own Fine object.
        countUp.anim = Add<Animator>("Fine");
        countUp.anim.enabled = false;
        countUp.audios = Add<AudioSource>("Via");
        countUp.audiocorr = Add<AudioSource>("Giusta");
    }
}
