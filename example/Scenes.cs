// The Unity player's part: each scene is built in code from the game's own scripts, with blank placeholders
// for the art (there are no scene files, prefabs or art).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level in code whenever a device loads it. NewDevice gives the device the build order
/// and Build, and the device calls Build with the level's name on each load. Build passes the name
/// to one builder per level. Each builder makes scene objects with Make, adds components through
/// the With extension and fills script fields directly or by reflection. Named Texture and
/// AudioClip placeholders and GUITexture bars stand in for art. In battles, Hand gives one or two
/// player scripts the same unit prefabs by field name, so those scripts must declare the expected
/// public fields.
/// </summary>
public static class Scenes
{
    /// <summary>The build order: Application.loadedLevel is the index.</summary>
    public static readonly string[] Order = { "mainmenu", "basegame", "basegameoffline", "multiplayer", "multiplayerfriend", "upgrademain" };

    /// <summary>
    /// Program's Player passes its device count plus one, so device A gets seed 1 and device B seed
    /// 2, each with its own random sequence.
    /// </summary>
    public static Device NewDevice(int seed = 1) => new Device(Order, Build, seed);

    /// <summary>
    /// A name without a case builds nothing and leaves an empty scene; each of the six names in
    /// Order has a case.
    /// </summary>
    public static void Build(string name)
    {
        switch (name)
        {
            case "mainmenu": MainMenu(); break;
            case "upgrademain": Upgrades(); break;
            case "multiplayer": Multiplayer(); break;
            case "multiplayerfriend": MultiplayerFriend(); break;
            case "basegameoffline": Battle(online: false); break;
            case "basegame": Battle(online: true); break;
        }
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Returns the component, not the object, so a chain continues through .gameObject as in
    /// Upgrades. The setter runs at once, so its fields are set before the next frame's loop sends
    /// Start.
    /// </summary>
    static T With<T>(this GameObject go, Action<T> set = null) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static GameObject Text(string name, string text = "")
    {
        var go = Make(name);
        go.With<Text>(t => t.text = text);
        return go;
    }

    static GameObject Bar(string name, float width)
    {
        var go = Make(name);
        go.With<GUITexture>(t => t.pixelInset = new Rect(0, 0, width, 10));
        return go;
    }

    /// <summary>A pop-up text that shrinks and goes (textremove).</summary>
    static GameObject PopUp(string name, string text, bool onCanvas = true)
    {
        var go = GameObject.Prefab(name);
        go.With<Text>(t => t.fontSize = 40);
        go.With<textremove>(t => { t.textt = text; t.time = 20; });
        if (onCanvas) go.With<payaschild>();
        return go;
    }

    static GameObject Loading()
    {
        var load = GameObject.Prefab("load");
        load.With<Text>();
        load.With<loading>();
        return load;
    }

    static void MainMenu()
    {
        var musik = GameObject.Prefab("Musik");
        musik.With<AudioSource>();
        musik.With<dontdelete>();
        Make("mainmenu").With<mainmenu>(m => { m.ausrufezeichen = new Texture("!"); m.musik = musik; });
        var leveltext = Text("leveltext");
        var levelbar = Bar("levelbar", 0);
        Make("showlevel").With<showlevel>(s => { s.leveltext = leveltext; s.levelbar = levelbar; });
        var perks = Make("perks");
        perks.With<GUIText>();
        perks.With<mainmperks>();
        perks.With<textsize>(t => t.grose = 30);
    }

    static void Upgrades()
    {
        GameObject Model(string name)
        {
            var go = Make(name, -10);
            go.With<Animation>();
            go.With<upgradeanimal>();
            return go;
        }
        var perk = Text("perk");
        var eins = PopUp("eins", "+1", onCanvas: false);
        // The AudioSource goes on first, then With<upgrademain> on the same object wires the
        // fields below.
        Make("upgrademain").With<AudioSource>().gameObject.With<upgrademain>(u =>
        {
            u.perk = perk;
            u.eins = eins;
            (u.fff, u.mmm, u.rrr, u.sss) = (Model("frankie"), Model("momo"), Model("ram"), Model("sheep"));
            (u.f, u.m, u.r, u.S) = (new Texture("Frankie"), new Texture("Momo"), new Texture("Ram"), new Texture("Sheep"));
            (u.health, u.healthmax) = (Bar("health", 0), Bar("healthmax", 0));
            (u.punchdamage, u.punchdamagemax) = (Bar("punchdamage", 0), Bar("punchdamagemax", 0));
            (u.back1, u.back2) = (Bar("back1", 0), Bar("back2", 0));
            (u.healthtext, u.damagetext, u.back, u.resettexture) = (new Texture("Health"), new Texture("Damage"), new Texture("Back"), new Texture("Reset"));
            u.geldsound = new AudioClip("geld");
        });
    }

    static void Multiplayer()
    {
        Make("multiplayer").With<multiplayer>();
        var online = Make("online");
        online.With<NetworkView>();
        online.With<online>(o => o.load = Loading());
        Text("yourname").With<yourname>();
    }

    static void MultiplayerFriend()
    {
        Make("multiplayerfriend").With<multiplayerfriend>();
        var online = Make("onlinefriedn");
        online.With<NetworkView>();
        online.With<onlinefriedn>(o => o.load = Loading());
    }

    /// <summary>A unit prefab: tag Animal, a Rigidbody without gravity, a collider about one unit wide, and its health bars.</summary>
    static GameObject Unit<T>(string name, GameObject bam, GameObject givemoney, Action<T> set = null) where T : MonoBehaviour, new()
    {
        var unit = GameObject.Prefab(name);
        unit.tag = "Animal";
        unit.With<Rigidbody>(r => r.useGravity = false);
        unit.With<BoxCollider>(c => c.size = new Vector3(1, 0.5f, 1));
        unit.With<Animation>();
        unit.With<AudioSource>();
        // Both bars start 71 pixels wide and are parented to the unit; only the first gets a
        // guihealth, whose target is the unit's transform.
        var bar = Bar("healthbar", 71);
        bar.transform.parent = unit.transform;
        bar.With<guihealth>(g => g.target = unit.transform);
        var max = Bar("maxhealthbar", 71);
        max.transform.parent = unit.transform;
        // The script's own setter runs first and the loop below then sets the listed fields;
        // Momo's setter sets only stone1 and stone2, which the list leaves alone.
        var script = unit.With<T>(set);
        // Each listed name must be a public field of T, because GetField returns null for any
        // other and SetValue on null throws. The clip for diee is named die, and geldsound1 and
        // geldsound2 get geld1 and geld2.
        foreach (var (field, value) in new (string, object)[]
        {
            ("healthbar", bar), ("maxhealthbar", max), ("bam", bam), ("givemoney", givemoney), ("punch1", new AudioClip("punch1")), ("punch2", new AudioClip("punch2")),
            ("punch3", new AudioClip("punch3")), ("punch4", new AudioClip("punch4")), ("diee", new AudioClip("die")), ("geldsound1", new AudioClip("geld1")), ("geldsound2", new AudioClip("geld2")),
        })
            typeof(T).GetField(field).SetValue(script, value);
        return unit;
    }

    static void Battle(bool online)
    {
        // Layout on the x axis: camera at 0, bases at -10 and 10, spawns at -18 and 18, the online
        // höhle objects at -11 and 11. The 60-wide ground collider centred at 0 spans -30 to 30,
        // past both spawns.
        var camera = Make("Main Camera", 0, 1.2f, -10, "MainCamera");
        camera.With<Camera>();
        camera.With<Rigidbody>(r => r.useGravity = false);
        camera.With<AudioSource>();
        camera.With<touch>();
        Make("Canvas");
        var links = Make("linksbasis", -10, 0.5f, -0.59f, "Basis");
        links.With<basis>();
        var rechts = Make("rechtsbasis", 10, 0.5f, -0.59f, "Basis");
        rechts.With<basis>();
        Make("linksspawn", -18, 0.3f, -0.59f).With<linksspawn>();
        Make("rechtsspawn", 18, 0.3f, -0.59f).With<rechtsspawn>();
        Text("money").With<money>();
        Text("enemyname").With<enemyname>();
        var ground = Make("ground", 0, -0.5f, -0.59f);
        ground.With<BoxCollider>(c => c.size = new Vector3(60, 0.8f, 10));
        ground.With<ground>();
        Make("cloud", 0, 4, 5).With<cloud>(c => c.ll = camera);

        var leveltext = Text("leveltext");
        var exp = Bar("exp", 0);
        exp.With<AudioSource>();
        var bar = Make("basehealthoffline");
        // With the default 1200-pixel screen this inset is -600 wide (integer halving), and
        // expback below gets -1200.
        bar.With<GUITexture>(t => t.pixelInset = new Rect(0, 0, -Screen.width / 2, 20));
        bar.With<AudioSource>();
        bar.With<basehealthoffline>(b =>
        {
            (b.linksbase, b.rechtsbase, b.level, b.exp, b.expback) = (links, rechts, leveltext, exp, Bar("expback", -Screen.width));
            b.levelup = new AudioClip("levelup");
        });

        var bam = GameObject.Prefab("bam");
        var givemoney = PopUp("givemoney", "$");
        givemoney.With<AudioSource>();
        givemoney.With<moneysound>();
        var sound = GameObject.Prefab("soundfuerstein");
        sound.With<AudioSource>();
        sound.With<soundfuerstein>();
        var stone = GameObject.Prefab("stone");
        stone.tag = "stone";
        stone.With<Rigidbody>();
        stone.With<BoxCollider>(c => { c.size = new Vector3(0.2f, 0.2f, 0.2f); c.isTrigger = true; });
        stone.With<stone1>(s => { s.bam = bam; s.sound = sound; });
        var rat = GameObject.Prefab("Rat");
        rat.tag = "Player";
        rat.With<Animation>();
        rat.With<rat>();
        var bird = GameObject.Prefab("Bird");
        bird.With<Animation>();
        bird.With<AudioSource>();
        bird.With<bird>();
        var stats = GameObject.Prefab("stats");
        stats.tag = "stats";
        // Keyed by the labels Hand uses; Rat is handed over separately, so it has no entry.
        var units = new Dictionary<string, GameObject>
        {
            ["Frankie"] = Unit<frankie>("Frankie", bam, givemoney),
            ["Momo"] = Unit<momo>("Momo", bam, givemoney, m => m.stone1 = m.stone2 = stone),
            ["Ram"] = Unit<ram>("Ram", bam, givemoney),
            ["Sheep"] = Unit<sheep>("Sheep", bam, givemoney),
        };
        // cameraoffline is added in both modes but enabled only offline. The device's frame loop
        // skips disabled behaviours, so online it holds its fields without running.
        var offline = camera.With<cameraoffline>(c => c.enabled = !online);
        if (!online)
        {
            Hand(offline, units, rat, bird, stats);
            return;
        }
        // Online, cameraa is given the same unit prefab objects as cameraoffline, but each Hand
        // call makes its own textures and pay pop-ups.
        Hand(camera.With<cameraa>(), units, rat, bird, stats);
        Hand(offline, units, rat, bird, stats);
        var ingame = Make("onlineingame");
        ingame.With<NetworkView>();
        ingame.With<onlineingame>(o => o.heleft = Heleft());
        Text("Your Enemy").With<textremove2>(t => t.time = 20);
        var namee = Make("namee");
        namee.With<GUIText>();
        namee.With<namee>();
        namee.With<textsize>(t => t.grose = 30);
        Make("höhle", -11, 0.5f, -1).With<höhleposition>();
        Make("höhle2", 11, 0.5f, -1).With<höhleposition2>();
    }

    static GameObject Heleft()
    {
        var heleft = GameObject.Prefab("heleft");
        heleft.With<Text>(t => t.fontSize = 40);
        heleft.With<textremove3>(t => t.time = 20);
        return heleft;
    }

    /// <summary>Hands the prefabs, their buttons' textures and the pop-ups to a player script (cameraa or cameraoffline).</summary>
    static void Hand(MonoBehaviour player, Dictionary<string, GameObject> units, GameObject rat, GameObject bird, GameObject stats)
    {
        var type = player.GetType();
        void Set(string field, object value) => type.GetField(field).SetValue(player, value);
        // Each row gives the texture field, prefab field, pay pop-up field, label and cost. For
        // Momo, m gets a Texture named Momo, momo gets units["Momo"] and paym gets a pop-up named
        // paym showing -25. GUI.Button draws a texture's name as its label, so the click command
        // finds the button by that name.
        foreach (var (texture, prefab, pay, label, cost) in new[]
        {
            ("f", "frankie", "payf", "Frankie", 10), ("m", "momo", "paym", "Momo", 25), ("r", "ram", "payr", "Ram", 50),
            ("R", "rat", "payR", "Rat", 35), ("S", "sheep", "pays", "Sheep", 50),
        })
        {
            Set(texture, new Texture(label));
            // Rat comes from its own argument; any other label must be a key of units or the
            // lookup throws.
            Set(prefab, label == "Rat" ? rat : units[label]);
            Set(pay, PopUp(pay, "-" + cost));
        }
        Set("B", new Texture("Bird"));
        Set("bird", bird);
        Set("geldsound1", new AudioClip("geld1"));
        Set("geldsound2", new AudioClip("geld2"));
        // stats is the only optional field and is set only when the script declares it; every
        // other name above must exist, or Set throws.
        if (type.GetField("stats") != null) Set("stats", stats);
    }
}
