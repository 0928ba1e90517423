// The start: does Unity's part and no more. It builds the two scenes' objects in code, with the
// names, sprites and inspector fields the scripts look up, runs frames, and turns typed commands
// into the taps, touches and keys a player gives.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The canvas that Add parents new objects to when no parent is given. Loading and Game set it
    /// to null before making their own Canvas, so the new canvas, and the camera made before it,
    /// sit at the root rather than under the previous scene's canvas.
    /// </summary>
    static Canvas canvas;

    // Each button's OnClick, as the inspector sets it: the object tapped -> the method it calls.
    static readonly Dictionary<string, Action<GameObject>> clicks = new Dictionary<string, Action<GameObject>>
    {
        ["go"] = g => g.GetComponent<menu>().vJuego(),
        ["volverMenu"] = g => Find<menu>("go").vMenu(),
        ["startImage"] = g => g.GetComponent<startScript>().startt(),
        ["Mazo"] = g => g.GetComponent<Mazo>().RandomCarta(),
        ["terminar"] = g => g.GetComponent<terminarScript>().terminar(),
        ["baraja"] = g => g.GetComponent<barajas>().vBaraja(),
        ["volverBaraja"] = g => Find<barajas>("baraja").Volver(),
        ["barajaNormal"] = g => Find<barajas>("baraja").BarajaNormal(),
        ["barajaDragon"] = g => Find<barajas>("baraja").BarajaDragon(),
        ["barajaChami"] = g => Find<barajas>("baraja").BarajaChami(),
        ["barajaDragon2"] = g => Find<barajas>("baraja").BarajaDragon2(),
        ["barajaGSN"] = g => Find<barajas>("baraja").BarajaGSN(),
        ["Combinaciones"] = g => g.GetComponent<Combinaciones>().vSistemaDePuntos(),
        ["Reglas"] = g => g.GetComponent<Reglas>().vReglas(),
        ["Sound"] = g => g.GetComponent<soundOnOff>().soundOnOfff(),
        ["IR"] = g => g.GetComponent<ryvControlRoom>().IR(),
        ["volverControl"] = g => Find<ryvControlRoom>("IR").Volver(),
        ["controlExplicacion"] = g => g.GetComponent<ryvControlRoom>().sacarExplicacion(),
        ["CartastransparentesJuego1"] = g => g.GetComponent<Cartas>().ClickEnCarta(),
        ["CartastransparentesJuego2"] = g => g.GetComponent<Cartas>().ClickEnCarta(),
        ["CartastransparentesJuego3"] = g => g.GetComponent<Cartas>().ClickEnCarta(),
        ["CartastransparentesJuego4"] = g => g.GetComponent<Cartas>().ClickEnCarta(),
        ["CartastransparentesJuego5"] = g => g.GetComponent<Cartas>().ClickEnCarta(),
        ["Jugada1"] = g => g.GetComponent<devolverCarta>().DevolverCarta(),
        ["Jugada2"] = g => g.GetComponent<devolverCarta>().DevolverCarta(),
        ["Jugada3"] = g => g.GetComponent<devolverCarta>().DevolverCarta(),
    };

    /// <summary>
    /// Opens scene 0 and runs one frame, so its scripts' Start and first Update run before any
    /// command is read. The loop ends at end of input or at a line that reads "quit" once trimmed.
    /// </summary>
    public static void Main()
    {
        Open(0);
        Frames(1);
        Console.WriteLine("Commands: tap NAME, down NAME, hold NAME SECONDS, escape, wait SECONDS, show, quit");
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
            Command(line);
    }

    /// <summary>Registers both scenes and opens one, as Unity opens scene 0 at launch.</summary>
    public static void Open(int scene)
    {
        SceneManager.scenes[0] = Loading;
        SceneManager.scenes[1] = Game;
        SceneManager.Open(scene);
    }

    /// <summary>
    /// Runs count frames in a row; a count of zero or less runs none.
    /// </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Turns seconds into frames at 60 a second, rounded: "1.5" gives 90 and "0.01" gives 1 (0.6
    /// rounded). The invariant culture makes "1,5" throw FormatException, which Command reports.
    /// </summary>
    static int Seconds(string s) => (int)Math.Round(float.Parse(s, CultureInfo.InvariantCulture) * 60);

    /// <summary>Runs one typed command, then its frames.</summary>
    public static void Command(string line)
    {
        // Splits into at most two parts, so the name keeps any spaces after the command word:
        // "hold Mazo 0.5" splits into "hold" and "Mazo 0.5".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "tap":
                    // A tap fires only for a live object whose name is a key of clicks. Some
                    // actions then act on another object found by name, as volverMenu calls the
                    // menu on "go".
                    GameObject tapped = Live(rest);
                    if (tapped != null && clicks.TryGetValue(rest, out var click))
                        click(tapped);
                    else if (tapped != null)
                        Console.WriteLine(rest + " is not a button");
                    // A frame runs even when nothing was tapped, so the scripts react before the
                    // next command is read.
                    Frames(1);
                    break;
                case "down":
                    Down(rest);
                    Frames(1);
                    break;
                case "hold":
                    // The seconds are what follows the last space: "hold Mazo 0.5" gives cut 4, 30
                    // frames and the name "Mazo". With no space, cut is -1 and Substring(0, -1)
                    // throws ArgumentOutOfRangeException, which is caught below. The seconds are
                    // parsed first, so a bad number fires nothing.
                    int cut = rest.LastIndexOf(' ');
                    int frames = Seconds(rest.Substring(cut + 1));
                    if (!Down(rest.Substring(0, cut)))
                        break;
                    // The PointerDown has already fired. The scripts then see touch 0 as Began for
                    // one frame, Stationary for the held frames and Ended for one frame, frames +
                    // 2 frames in all.
                    Touch(TouchPhase.Began, 1);
                    Touch(TouchPhase.Stationary, frames);
                    Touch(TouchPhase.Ended, 1);
                    // Cleared so that later frames see no touch.
                    Input.touches.Clear();
                    break;
                case "escape":
                    // Escape is held for exactly one frame, then released.
                    Input.held.Add(KeyCode.Escape);
                    Frames(1);
                    Input.held.Clear();
                    break;
                case "wait":
                    Frames(Seconds(rest));
                    break;
                case "show":
                    // Lists every live object; startPrefab, made as an asset, is not among them.
                    foreach (GameObject g in Engine.Objects)
                        Console.WriteLine(Describe(g));
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (FormatException)
        {
            Console.WriteLine("not a number of seconds: " + line);
        }
        catch (ArgumentOutOfRangeException)
        {
            Console.WriteLine("hold needs a name and seconds: " + line);
        }
    }

    /// <summary>
    /// Prints a message and returns null when no live object has the name; callers then do nothing
    /// for that command.
    /// </summary>
    static GameObject Live(string name)
    {
        GameObject g = GameObject.Find(name);
        if (g == null)
            Console.WriteLine("no object named " + name);
        return g;
    }

    // A pointer down reaches the EventTrigger of the object or of its nearest parent, as Unity's
    // events bubble up.
    static bool Down(string name)
    {
        GameObject g = Live(name);
        // GetComponentInParent starts at the object itself and climbs, stopping at the nearest
        // trigger. A hand slot reaches its own trigger, while controlItem1 reaches the ControlRoom
        // trigger, which has no entries, so nothing fires.
        EventTrigger trigger = g?.transform.GetComponentInParent<EventTrigger>();
        // The matching entries are copied to an array before any callback runs. A missing trigger
        // gives an empty array instead.
        foreach (EventTrigger.Entry entry in trigger?.triggers.Where(e => e.eventID == EventTriggerType.PointerDown).ToArray() ?? new EventTrigger.Entry[0])
            entry.callback.Invoke(new BaseEventData());
        // True whenever the object exists, even if no callback fired; hold uses this to decide
        // whether to send touches.
        return g != null;
    }

    /// <summary>
    /// Replaces any touch with a single one in the given phase and keeps it for the given number of
    /// frames.
    /// </summary>
    static void Touch(TouchPhase phase, int frames)
    {
        Input.touches.Clear();
        Input.touches.Add(new Touch { phase = phase });
        Frames(frames);
    }

    /// <summary>
    /// Builds one line per object. It gives the name, then the sprite name and alpha of an Image,
    /// the text and alpha of a Text, "playing" for a playing sound or particle system, and the
    /// world position. Alphas print with up to two decimals: 0.5 as "0.5" and 1 as "1".
    /// </summary>
    static string Describe(GameObject g)
    {
        Image image = g.GetComponent<Image>();
        Text text = g.GetComponent<Text>();
        string said = g.name;
        if (image != null)
            said += "  sprite=" + image.sprite?.name + " alpha=" + image.color.a.ToString("0.##", CultureInfo.InvariantCulture);
        if (text != null)
            said += "  text=\"" + text.text + "\" alpha=" + text.color.a.ToString("0.##", CultureInfo.InvariantCulture);
        if (g.GetComponent<AudioSource>()?.isPlaying == true || g.GetComponent<ParticleSystem>()?.isPlaying == true)
            said += "  playing";
        return said + "  at " + (Vector2)g.transform.position;
    }

    /// <summary>
    /// Returns the first component of type T on the live object with that name.
    /// </summary>
    static T Find<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// A named sprite with no file behind it, so show can tell which picture an object holds.
    /// </summary>
    static Sprite Placeholder(string name) => new Sprite { name = name };

    /// <summary>
    /// The parent defaults to the current canvas, or to the root when canvas is null. Passing
    /// worldPositionStays false leaves localPosition untouched, so positions set afterwards are
    /// relative to the parent.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent ?? canvas?.transform, false);
        return g.AddComponent<T>();
    }

    /// <summary>
    /// x and y are relative to the parent: controlItem1 at (-60, 0) under ControlRoom at (-484,
    /// 803.79) sits at world (-544, 803.79).
    /// </summary>
    static Image Picture(string name, Sprite sprite, float x = 0, float y = 0, Transform parent = null)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = sprite;
        image.transform.localPosition = new Vector2(x, y);
        return image;
    }

    static Text Label(string name, string text, float x = 0, float y = 0)
    {
        Text label = Add<Text>(name);
        label.text = text;
        label.transform.localPosition = new Vector2(x, y);
        return label;
    }

    static ParticleSystem Particles(string name)
    {
        ParticleSystem particles = Add<ParticleSystem>(name);
        particles.gameObject.AddComponent<Renderer>();
        return particles;
    }

    /// <summary>Scene 0: the loading screen.</summary>
    public static void Loading()
    {
        canvas = null;
        canvas = Add<Canvas>("Canvas");
        Slider slider = Add<Slider>("Slider");
        // The slider's loadSc gets the slider it sits on.
        slider.gameObject.AddComponent<loadSc>().slider = slider;
        Text loading = Label("Loading", "Loading", 0, -60);
        loading.gameObject.AddComponent<textScLoading>().loadingTx = loading;
    }

    /// <summary>Scene 1: the menu above (y 803.79), the game (y 0), the deck shop to the right and
    /// the control room to the left, all on one canvas.</summary>
    public static void Game()
    {
        canvas = null;
        // Made while canvas is null, so the camera is a root object.
        Camera cam = Add<Camera>("Main Camera");
        canvas = Add<Canvas>("Canvas");

        Image go = Picture("go", Placeholder("go"), 0, 803.79f);
        // The menu on "go" gets the camera. volverMenu has no script of its own and reaches this
        // menu through the name "go", so that name must stay.
        go.gameObject.AddComponent<menu>().cam = cam;
        Picture("volverMenu", Placeholder("menu"), -150, 300);

        // Sounds and particles the cards play.
        AudioSource deal = Add<AudioSource>("deal"), discard = Add<AudioSource>("destroy"), shine = Add<AudioSource>("shine");
        ParticleSystem shineParticles = Particles("shineParticles");
        shineParticles.gameObject.AddComponent<particle>();

        // The play: three slots, then the hand of five, then the deck that deals into them.
        Sprite blank = Resources.Load<Sprite>("Imagenes/barajas/CartaTrasnparente");
        // The play slots start with their own placeholder, not with blank.
        Sprite emptyPlay = Placeholder("CartaTransparente");
        // Play slots i = 1..3 sit at x 0, 110 and 220, y 120; hand slots i = 1..5 sit at x -160,
        // -80, 0, 80 and 160, y -120.
        Image[] play = Enumerable.Range(1, 3).Select(i => Picture("Jugada" + i, emptyPlay, -110 + 110 * i, 120)).ToArray();
        Image[] hand = Enumerable.Range(1, 5).Select(i => Picture("CartastransparentesJuego" + i, blank, -240 + 80 * i, -120)).ToArray();
        Text score = Label("puntos", "0", 0, 260), playScore = Label("puntosJugada", "", 0, 200);
        Text best = Label("best", "Best: 0", 0, 300);
        // bestSc shares the score label with every Cartas.
        best.gameObject.AddComponent<bestSc>().maxScore = best;
        best.GetComponent<bestSc>().score = score;
        foreach (Image slot in hand)
        {
            // Each hand slot gets its own Cartas, which shares the three play slots, both score
            // labels, the sounds and the particles. A tap reaches ClickEnCarta, while down or hold
            // reaches EliminarCarta through the PointerDown trigger.
            Cartas cartas = slot.gameObject.AddComponent<Cartas>();
            cartas.carta = slot;
            (cartas.jugada1, cartas.jugada2, cartas.jugada3) = (play[0], play[1], play[2]);
            cartas.cartaTrans = blank;
            cartas.puntosText = score;
            cartas.puntospText = playScore;
            (cartas.dealSourse, cartas.destroySourse, cartas.shine, cartas.shineParticles) = (deal, discard, shine, shineParticles);
            var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
            entry.callback.AddListener(e => cartas.EliminarCarta());
            slot.gameObject.AddComponent<EventTrigger>().triggers.Add(entry);
        }
        foreach (Image slot in play)
        {
            // Each play slot gets its own devolverCarta, holding all five hand slots.
            devolverCarta back = slot.gameObject.AddComponent<devolverCarta>();
            (back.carta1, back.carta2, back.carta3, back.carta4, back.carta5) = (hand[0], hand[1], hand[2], hand[3], hand[4]);
            back.cartaTrans = blank;
        }
        // The deck's own sprite is also handed over as cartaNormal below.
        Image deck = Picture("Mazo", Placeholder("cartaNormal"), 160, 120);
        Mazo mazo = deck.gameObject.AddComponent<Mazo>();
        (mazo.imagen, mazo.imagen2, mazo.imagen3, mazo.imagen4, mazo.imagen5) = (hand[0], hand[1], hand[2], hand[3], hand[4]);
        (mazo.Jugada1, mazo.Jugada2, mazo.Jugada3) = (play[0], play[1], play[2]);
        mazo.cartasRest = Label("cartasRest", "", 160, 60);
        mazo.plop = Picture("plop", Placeholder("plop"), 0, 0);
        // plop starts fully transparent.
        mazo.plop.color = new Color(1, 1, 1, 0);
        (mazo.cartasEnJuego, mazo.noCartas) = (Placeholder("cartasEnJuego"), Placeholder("noCartas"));
        mazo.mazo = deck;
        (mazo.cartaNormal, mazo.cartaDragon, mazo.cartaChami, mazo.cartaDragon2, mazo.cartaGSN) =
            (deck.sprite, Placeholder("cartaDragon"), Placeholder("cartaChami"), Placeholder("cartaDragon2"), Placeholder("cartaGSN"));
        mazo.newListSprites = new List<Sprite>();

        // Coins, the start button and the end-of-round button.
        Text coins = Label("coins", "", 150, 330);
        coins.gameObject.AddComponent<saveData>().coins = coins;
        Image start = Picture("startImage", Placeholder("start"), 0, 0);
        Image end = Picture("terminar", Placeholder("terminar"), 0, 41);
        startScript starter = start.gameObject.AddComponent<startScript>();
        (starter.start, starter.terminar, starter.coins, starter.canvas) = (start, end, coins, canvas);
        // Made as an asset, so it is not live: Find and show skip it and it has no parent. It
        // carries only an Image with the start sprite.
        starter.startPrefab = new GameObject("startPrefab", true);
        starter.startPrefab.AddComponent<Image>().sprite = start.sprite;
        starter.restartS = Placeholder("restart");
        terminarScript ender = end.gameObject.AddComponent<terminarScript>();
        (ender.terminarSpr, ender.terminarLuz, ender.muchasMon) = (end.sprite, Placeholder("terminarLuz"), Placeholder("muchasMon"));
        (ender.cofreOscuro, ender.cofreOro, ender.cofreDiamante) = (Placeholder("cofreOscuro"), Placeholder("cofreOro"), Placeholder("cofreDiamante"));
        (ender.partCof, ender.partsMon) = (Particles("partCof"), Particles("partsMon"));
        (ender.monedas, ender.canvas, ender.startScript) = (coins, canvas, starter);
        ender.newCoinsText = Label("newCoinsText", "0", 220, -196);
        ender.PDiamante = new List<int>();

        // The deck shop, to the right of the menu.
        Image shop = Picture("baraja", Placeholder("baraja"), 150, -300);
        // Each deck choice is a separate picture at x 481.5, spaced 150 apart from y 1100 down to
        // 500. Its click calls the matching method on the barajas found on "baraja".
        barajas barajas = shop.gameObject.AddComponent<barajas>();
        (barajas.barajaNormal, barajas.barajaDragon, barajas.barajaChami, barajas.barajaDragon2, barajas.barajaGSN) = (
            Picture("barajaNormal", Placeholder("barajaNormal"), 481.5f, 1100).gameObject, Picture("barajaDragon", Placeholder("barajaDragon"), 481.5f, 950).gameObject,
            Picture("barajaChami", Placeholder("barajaChami"), 481.5f, 800).gameObject, Picture("barajaDragon2", Placeholder("barajaDragon2"), 481.5f, 650).gameObject,
            Picture("barajaGSN", Placeholder("barajaGSN"), 481.5f, 500).gameObject);
        barajas.Tick = Picture("Tick", Placeholder("tick")).gameObject;
        (barajas.coinsTx, barajas.cam) = (Label("coinsBaraja", "", 600, 1150), cam);
        // The prices are only label text; nothing here reads them.
        Label("3000Dragon", "3000", 560, 950);
        Label("3000Chami", "3000", 560, 800);
        Label("3000Dragon2", "3000", 560, 650);
        Label("5000GSN", "5000", 560, 500);
        Picture("volverBaraja", Placeholder("volver"), 300, 1150);

        // The two overlays hide the other controls while open.
        Image comb = Picture("Combinaciones", Placeholder("678Icon"), -137, 66), rules = Picture("Reglas", Placeholder("info"), 137, 66);
        Text rulesTx = Label("reglasTx", "Reglas", 137, 30), shopTx = Label("BarajaTx", "Barajas", 150, -340), pointsTx = Label("puntosTx", "Puntos", -137, 30);
        // Each overlay holds the other overlay's image, the shop image and all three labels.
        Combinaciones combinaciones = comb.gameObject.AddComponent<Combinaciones>();
        (combinaciones.sComb, combinaciones.iconComb, combinaciones.baraja, combinaciones.reglas) = (Placeholder("combinaciones"), comb.sprite, shop, rules);
        (combinaciones.reglasTx, combinaciones.BarajaTx, combinaciones.puntosTx) = (rulesTx, shopTx, pointsTx);
        Reglas reglas = rules.gameObject.AddComponent<Reglas>();
        (reglas.sreglas, reglas.iconReglas, reglas.combinaciones, reglas.baraja) = (Placeholder("reglas"), rules.sprite, comb, shop);
        (reglas.reglasTx, reglas.BarajaTx, reglas.puntosTx) = (rulesTx, shopTx, pointsTx);

        // Sound.
        AudioSource ambience = Add<AudioSource>("ambiente");
        ambienteSc ambienteSc = ambience.gameObject.AddComponent<ambienteSc>();
        (ambienteSc.ambiente, ambienteSc.audioTime) = (ambience, barajas);
        Image sound = Picture("Sound", Placeholder("soundOn"), 150, 700);
        soundOnOff soundOnOff = sound.gameObject.AddComponent<soundOnOff>();
        (soundOnOff.OnSpr, soundOnOff.OffSpr, soundOnOff.ambiente) = (sound.sprite, Placeholder("soundOff"), ambience);

        // The control room, to the left of the menu, and its one-time explanation.
        Image room = Picture("ControlRoom", Placeholder("controlRoom"), -484, 803.79f);
        // An empty EventTrigger, so a down on a controlItem stops here and fires nothing.
        room.gameObject.AddComponent<EventTrigger>();
        for (int i = 1; i <= 2; i++)
            Picture("controlItem" + i, Placeholder("control" + i), -60 + 120 * (i - 1), 0, room.transform).gameObject.AddComponent<controlScript>();
        // Starts transparent; its ryvControlRoom holds it as explicacion.
        Image explanation = Picture("controlExplicacion", Placeholder("explicacion"), -484, 803.79f);
        explanation.color = new Color(1, 1, 1, 0);
        explanation.gameObject.AddComponent<ryvControlRoom>().explicacion = explanation;
        // A second ryvControlRoom, separate from the one on controlExplicacion; volverControl's
        // click finds this one by the name "IR".
        Picture("IR", Placeholder("controlRoomIcon"), -150, 700).gameObject.AddComponent<ryvControlRoom>();
        Picture("volverControl", Placeholder("volver"), -634, 1100);

        Picture("noAds", Placeholder("noAds"), 0, 600).gameObject.AddComponent<noAds>();
    }
}
