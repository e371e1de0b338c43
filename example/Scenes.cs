// The host's part of the Unity engine for this game: the scenes, built in code with the objects,
// names, tags, components and field values that the scripts look up or use. Art is blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Show reads Camera.main for the camera line and the pixels, and in Unity that property finds
    /// the enabled camera tagged MainCamera, so the tag has to stay on the object that holds the
    /// Camera.
    /// </summary>
    static GameObject MainCamera(Vector3 position)
    {
        GameObject camera = Make("Main Camera", null, position);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    /// <summary>
    /// A bare root object that only marks a view: its forward is look and its up is as near to
    /// world up as look allows, so a look of (-1, 0, 0) faces along negative x.
    /// </summary>
    static Transform Place(string name, Vector3 position, Vector3 look)
    {
        Transform place = Make(name, null, position).transform;
        place.rotation = Quaternion.LookRotation(look, Vector3.up);
        return place;
    }

    // The main menu and shop: the camera moves between the shop, the helm and the nest.
    static void MenuScene()
    {
        MoveCameraSmoth move = MainCamera(new Vector3(-6f, 2f, -4f)).AddComponent<MoveCameraSmoth>();
        move.sklep = Place("Sklep", new Vector3(-6f, 2f, -4f), new Vector3(-1f, 0f, 0f));
        move.ster = Place("Ster", new Vector3(0f, 2f, -10f), Vector3.forward);
        move.gniazdo = Place("Gniazdo", new Vector3(0f, 12f, -2f), new Vector3(0f, -0.5f, 1f));
        // move.transform is the camera's own transform, so this copies the Sklep mark's rotation
        // onto the camera; with the matching start position, the first frame already shows that
        // view.
        move.transform.rotation = move.sklep.rotation;

        // Show leaves out pixels for any path that starts with Canvas, so renaming this root would
        // make it print screen pixels for every UI object.
        Transform canvas = Make("Canvas").transform;
        Label("Gold", canvas).gameObject.AddComponent<AktualnyGold>();
        // Button keys each entry by object name, so if two buttons in a scene share a name, only
        // the later one is reachable by the click command.
        Button(Make("Lewo", canvas), move.NumerMinus);
        Button(Make("Prawo", canvas), move.NumerPlus);
        PlayIcon play = canvas.gameObject.AddComponent<PlayIcon>();
        // Gra must stay one of the scene names that Host.Start registers in Engine.scenes.
        Button(Make("Graj", canvas), () => play.LoadScene("Gra"));
        Button(Make("Wyjdz", canvas), canvas.gameObject.AddComponent<Quit>().Wyjscie);

        GameObject potwierdzenie = Make("Potwierdzenie", canvas);
        Potwierdzenie dialog = potwierdzenie.AddComponent<Potwierdzenie>();
        dialog.txt = Label("Pytanie", potwierdzenie.transform);
        Button(Make("Tak", potwierdzenie.transform), dialog.Confirm);
        Button(Make("Nie", potwierdzenie.transform), dialog.Return);
        // Deactivated after its children are built: they keep their own active flag but are not
        // active in the hierarchy, so click answers that Tak or Nie is not active, and the engine
        // sends Potwierdzenie no Start or Update until it is switched on.
        potwierdzenie.SetActive(false);

        GameObject zaprzeczenie = Make("Zaprzeczenie", canvas);
        Label("Tekst", Make("Ramka", zaprzeczenie.transform).transform);
        Button(Make("OK", zaprzeczenie.transform), () => zaprzeczenie.SetActive(false));
        zaprzeczenie.SetActive(false);

        // Two blades and two maps; the first of each is the start item, number 0 in its group.
        string[] names = { "Ostrze0", "Ostrze1", "Mapa0", "Mapa1" };
        // Prices line up with names by index. For i = 3: group Mapa since i is not below 2, number
        // 3 % 2 = 1, price 5, and not a start item.
        int[] prices = { 0, 3, 0, 5 };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject obj = Make(names[i], canvas);
            KupItem item = obj.AddComponent<KupItem>();
            item.nazwaGrupyItemow = i < 2 ? "Ostrza" : "Mapa";
            item.item = names[i];
            item.numerPrzedmiotu = i % 2;
            item.cena = prices[i];
            item.startItem = i % 2 == 0;
            item.potwierdzenie = potwierdzenie;
            item.zaprzeczenie = zaprzeczenie;
            // Children stay in the order they are added, so GetChild gives Ikona 0, Kup 1, Wybrany
            // 2 and Cena 3.
            foreach (string child in new[] { "Ikona", "Kup", "Wybrany" }) Make(child, obj.transform);
            Label("Cena", obj.transform);
            Button(obj, item.Buy);
        }
    }

    // The game: the camera is the player, and the fire points of the spawned ship throw at it.
    static void GraScene()
    {
        // Prefaby is an inactive root, so its scripts get no Start or Update, and Find and
        // FindGameObjectsWithTag skip everything under it. Instantiate gives a copy no parent and
        // keeps each object's own active flag, so a copy of a child template is live.
        Transform prefabs = Make("Prefaby").transform;
        prefabs.gameObject.SetActive(false);

        GameObject polowki = Make("Polowki", prefabs);
        foreach (float side in new[] { -0.25f, 0.25f })
        {
            // Make sets the local position after the parent, so the position is an offset from
            // Polowki: side -0.25 puts Lewa at x -0.25.
            GameObject half = Make(side < 0f ? "Lewa" : "Prawa", polowki.transform, new Vector3(side, 0f, 0f));
            half.AddComponent<Rigidbody>();
            half.AddComponent<ZniszczonyOwoc>();
        }
        GameObject Particles(string name, float duration)
        {
            GameObject obj = Make(name, prefabs);
            obj.AddComponent<ParticleSystem>().duration = duration;
            obj.AddComponent<GwiazdkiZBonusu>();
            return obj;
        }
        Fruit Owoc(string name, Color color)
        {
            GameObject obj = Make(name, prefabs);
            obj.AddComponent<BoxCollider>();
            obj.AddComponent<Rigidbody>();
            obj.AddComponent<ParticleSystem>();
            Fruit fruit = obj.AddComponent<Fruit>();
            fruit.color = color;
            return fruit;
        }
        Fruit jablko = Owoc("Jablko", Color.red), arbuz = Owoc("Arbuz", new Color(0.2f, 0.8f, 0.2f)), ananas = Owoc("Ananas", Color.yellow);
        Fruit bomba = Owoc("Bomba", new Color(0.1f, 0.1f, 0.1f)), dzida = Owoc("Dzida", new Color(0.6f, 0.4f, 0.2f));
        Fruit zloty = Owoc("ZlotyOwoc", Color.yellow), kokos = Owoc("Kokos", new Color(0.5f, 0.3f, 0.1f));
        jablko.destroyesFruit = arbuz.destroyesFruit = zloty.destroyesFruit = polowki;
        bomba.bomba = true;
        bomba.dym = Particles("Dym", 3f);
        // Children are copied with their object, so each Bomba copy carries its own Lont.
        Make("Lont", bomba.transform, new Vector3(0f, 0.6f, 0f));
        dzida.dzida = true;
        zloty.special = true;
        zloty.particalEffect = Particles("Gwiazdki", 2f);

        // The ship: three fire points at the player, the first throwing after 3 s, and one at the pirate.
        GameObject statek = Make("Statek", prefabs);
        // The Rigidbody components of five templates, in this order, with ZlotyOwoc and Kokos left
        // out. Instantiate on a component returns the matching component of the new copy.
        Rigidbody[] fruits = new[] { jablko, arbuz, ananas, bomba, dzida }.Select(f => f.GetComponent<Rigidbody>()).ToArray();
        Vector3[] points = { new Vector3(-3f, 2f, 0f), new Vector3(3f, 2f, 0f), new Vector3(0f, 4f, 2f), new Vector3(6f, 2f, 0f) };
        for (int i = 0; i < points.Length; i++)
        {
            GameObject point = Make("FirePoint" + i, statek.transform, points[i]);
            // The tag is only found on spawned copies, because FindGameObjectsWithTag skips the
            // templates under inactive Prefaby.
            point.tag = "FirePoint";
            point.AddComponent<ParticleSystem>();
            Fire fire = point.AddComponent<Fire>();
            // Components are copied field by field, so every spawned Fire shares this one array.
            fire.fruits = fruits;
            fire.specialFruits = zloty.GetComponent<Rigidbody>();
            // For i = 0: celPlayer true, two shots, fixed speed. For i = 3: celPlayer false, one
            // shot, random speed. i = 1 and 2 are like 0, but with random speed.
            fire.celPlayer = i < 3;
            fire.iloscPociskow = i < 3 ? 2 : 1;
            fire.randomFireSpeed = i > 0;
            fire.fireSpeed = 3f;
        }
        // Spawn is an active root, so SpawnShip runs; its statki entry is the template that lies
        // under inactive Prefaby.
        Make("Spawn", null, new Vector3(0f, 0f, 15f)).AddComponent<SpawnShip>().statki = new[] { statek };

        GameObject camera = MainCamera(new Vector3(0f, 3f, -10f));
        camera.AddComponent<BoxCollider>().size = new Vector3(8f, 6f, 2f);
        Hp hp = camera.AddComponent<Hp>();
        Celownik aim = camera.AddComponent<Celownik>();

        // On layer 2, Ignore Raycast, so that the aiming ray passes through it.
        GameObject celownik = Make("Celownik", null, new Vector3(0f, 3f, 0f));
        celownik.layer = 2;
        celownik.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.3f);
        celownik.AddComponent<Rigidbody>().useGravity = false;
        celownik.AddComponent<TrailRenderer>();
        OstrzaTrening trail = celownik.AddComponent<OstrzaTrening>();
        // The material and map names match the shop item names Ostrze0, Ostrze1, Mapa0 and Mapa1.
        trail.ostrza = new[] { new Material { name = "Ostrze0" }, new Material { name = "Ostrze1" } };
        trail.mapa = new[] { Make("Mapa0"), Make("Mapa1") };
        foreach (GameObject map in trail.mapa) map.SetActive(false);

        GameObject pirate = Make("enemyPirate", null, new Vector3(-8f, 1f, 5f));
        pirate.tag = "EnemyPirate";
        pirate.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
        Hp pirateHp = pirate.AddComponent<Hp>();

        Monkey monkey = Make("Malpa", null, new Vector3(8f, 5f, 12f)).AddComponent<Monkey>();
        Make("Wychylenie", monkey.transform).AddComponent<Animation>();
        monkey.koks = kokos.gameObject;
        monkey.sila = 900f;

        Transform canvas = Make("Canvas").transform;
        Label("IloscGolda", canvas).gameObject.AddComponent<GoldEarner>();
        Text bonusText = Label("BonusTekst", Make("BonusRamka", canvas).transform);
        bonusText.gameObject.AddComponent<Animation>().AddClip("BonusAnimation");
        bonusText.gameObject.AddComponent<Bonus>().bonus = 1f;
        GameObject plama = Make("Plama", canvas);
        // An alpha of 0 makes the spot start fully transparent; show prints this colour as RGBA.
        plama.AddComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
        plama.AddComponent<Animation>();
        foreach (string x in new[] { "X1", "X2", "X3" }) Make(x, canvas).AddComponent<Image>().color = new Color(0.3f, 0.3f, 0.3f);

        GameObject pauza = Make("Pauza", canvas), menuPauzy = Make("MenuPauzy", canvas);
        Zatrzymanie stop = pauza.AddComponent<Zatrzymanie>();
        stop.celownik = celownik;
        stop.menuPauzy = menuPauzy;
        Button(pauza, stop.ZatrzymanieGry);
        Button(Make("Wznow", menuPauzy.transform), stop.WznowienieGry);
        WyjscieDoMenu leave = Make("WyjdzDoMenu", menuPauzy.transform).AddComponent<WyjscieDoMenu>();
        leave.celowanik = celownik;
        Button(leave.gameObject, leave.Wylacz);
        // The pause menu starts hidden, so clicks on Wznow and WyjdzDoMenu are refused until it is
        // shown.
        menuPauzy.SetActive(false);

        GameObject gameOver = Make("GameOver", canvas);
        GameOverLiczby liczby = gameOver.AddComponent<GameOverLiczby>();
        liczby._goldAktualny = Label("GoldAktualny", gameOver.transform);
        liczby._goldZdobyty = Label("GoldZdobyty", gameOver.transform);
        liczby._goldPoDodaniu = Label("GoldRazem", gameOver.transform);
        liczby._kreska = Make("Kreska", gameOver.transform);
        liczby._kreska.AddComponent<Image>();
        liczby._kreska.SetActive(false);
        GameObject moneta = Make("Moneta", gameOver.transform);
        var coin = new Sprite { name = "Moneta" };
        moneta.AddComponent<Image>().sprite = coin;
        moneta.AddComponent<Animator>().Play("Gold", 0, 0f);
        moneta.AddComponent<GameOverGold>().mySprite = coin;
        Label("CzasGry", gameOver.transform).gameObject.AddComponent<CzasGry>();
        Label("NajlepszyCzas", gameOver.transform).gameObject.AddComponent<NajlepszyCzasGry>();
        gameOver.SetActive(false);
        PlayIcon play = canvas.gameObject.AddComponent<PlayIcon>();
        // Button returns the object, so Kontynuuj can be registered and then hidden; clicks on it
        // are refused until it is active again.
        GameObject kontynuuj = Button(Make("Kontynuuj", canvas), () => play.LoadScene("Menu"));
        kontynuuj.SetActive(false);

        // The pirate's Hp is wired as the player's: its hits count on it alone.
        foreach (Hp h in new[] { hp, pirateHp })
        {
            // aim and monkey are the Celownik and Monkey components on the camera and on Malpa.
            h.comps = new MonoBehaviour[] { aim, monkey };
            h.gameOver = gameOver;
            h.textKontynuuj = kontynuuj;
        }
    }

    // The author's test scene for the arcs, seen from the side.
    static void ParabolaScene()
    {
        // At x = 20 and facing negative x, the camera sees z across the screen and y upwards;
        // every object below lies at x = 0.
        MainCamera(new Vector3(20f, 3f, 0f)).transform.rotation = Quaternion.LookRotation(new Vector3(-1f, 0f, 0f), Vector3.up);
        // Owoc at z 10 and Cel at z -10 are 20 units apart; Kula and Cel2 below are 12 units
        // apart.
        Parabola arc = Make("Owoc", null, new Vector3(0f, 0f, 10f)).AddComponent<Parabola>();
        arc.maxWysokosc = 4f;
        arc.cel = Make("Cel", null, new Vector3(0f, 0f, -10f)).transform;
        Parabola2 launcher = Make("Wyrzutnia").AddComponent<Parabola2>();
        launcher.ball = Make("Kula", null, new Vector3(0f, 0f, -6f)).AddComponent<Rigidbody>();
        launcher.target = Make("Cel2", null, new Vector3(0f, 0f, 6f)).transform;
        launcher.wysokoscNadGraczem = 3f;
    }
}
