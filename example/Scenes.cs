// The host's part of the scenes: builds each scene's objects in code, with placeholder art and sounds.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Build order: 0 Menu; 1-3 Level1-Level3, 4 Tutorial1, 5 Tutorial2, 6 Prototesti3.</summary>
    public static void Register()
    {
        // Clearing first keeps a second Register call from adding a second set; a scene's place in
        // this list is its build index, and Application.LoadLevel(string) looks names up here.
        Host.scenes.Clear();
        Host.scenes.Add(("Menu", Menu));
        // These five scenes all share the non-prototype layout.
        foreach (var name in new[] { "Level1", "Level2", "Level3", "Tutorial1", "Tutorial2" })
            Host.scenes.Add((name, () => Level(false)));
        // Only this scene, index 6, gets the prototype camera, trail and restart extras.
        Host.scenes.Add(("Prototesti3", () => Level(true)));
    }

    /// <summary>
    /// Every object starts at z 0, and the default tag is "Untagged".
    /// </summary>
    static GameObject Obj(string name, float x, float y, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    static BoxCollider2D Box(GameObject o, float width, float height, bool trigger = false)
    {
        var box = o.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>Adds two components to the object and returns the second.</summary>
    static T Add<TFirst, T>(GameObject o) where TFirst : Component, new() where T : Component, new()
    {
        // TFirst is added before T, both on the same object; only T comes back, so callers can set
        // its fields, as with sequence below.
        o.AddComponent<TFirst>();
        return o.AddComponent<T>();
    }

    /// <summary>
    /// Clips whose names end in "Music" get length 120 and all others 1, so "Moving0" is 1 long.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name, length = name.EndsWith("Music") ? 120 : 1 };
    /// <summary>
    /// The texture carries only a name, which Host.Show prints.
    /// </summary>
    static Texture2D Art(string name) => new Texture2D { name = name };

    static GUITexture Icon(GameObject o, string texture, float x, float y, float width, float height)
    {
        var icon = o.AddComponent<GUITexture>();
        icon.texture = Art(texture);
        // Host's click check tests the mouse against this rectangle, so 1180, 620, 80, 80 answers
        // clicks from x 1180 up to 1260 and y 620 up to 700.
        icon.pixelInset = new Rect(x, y, width, height);
        return icon;
    }

    static void Menu()
    {
        var camera = Obj("Main Camera", 0, 0, "MainCamera");
        // The camera sits at z -10, in front of the objects at z 0.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        var map = Obj("Map", 0, 0).AddComponent<SpriteRenderer>();
        map.bounds = new Bounds { size = new Vector3(10, 24, 0) };
        var mover = camera.AddComponent<CameraMover>();
        mover.map = map;
        mover.speed = 0.2f;
        mover.friction = 0.5f;
        mover.mouseScroll = true;
        for (int i = 1; i <= 3; i++)
        {
            // Tiles sit at x -3, 0 and 3, with the middle one raised, each tagged with its digit:
            // i = 2 gives x 0, y 1 and tag "2".
            var tile = Obj("Level" + i, 3 * i - 6, i == 2 ? 1 : 0, i.ToString());
            Box(tile, 1, 1);
            tile.AddComponent<Animator>();
        }
        Obj("GM", 0, 0).AddComponent<GM>();

        var sound = Obj("SoundManager", 0, 0);
        var manager = sound.AddComponent<SoundManager>();
        manager.mainMusic = sound.AddComponent<AudioSource>();
        // Three more AudioSources go on the same object, besides the one kept for music.
        manager.soundsources = Enumerable.Range(0, 3).Select(i => sound.AddComponent<AudioSource>()).ToArray();
        // There is one placeholder clip per name in Enums.Sounds, in the enum's order.
        manager.effects = Enum.GetNames(typeof(Enums.Sounds)).Select(Clip).ToArray();
        // SoundManager.instance is read when the button is clicked, not while the scene is built.
        Obj("MusicButton", 0, 0).AddComponent<Button>().onClick.AddListener(() => SoundManager.instance.MainMusicOnOff());
        Add<Button, tutlevel>(Obj("Tutorial1Button", 0, 0));
        Add<Button, tutlevel2>(Obj("Tutorial2Button", 0, 0));
        var touchText = Obj("TouchText", 0, 0);
        touchText.AddComponent<uitext>().touchtext = touchText.AddComponent<Text>();

        var options = Obj("OptionsButton", 0, 0);
        Icon(options, "soundOn", 1180, 620, 80, 80);
        var optionsButton = options.AddComponent<OptionsButton>();
        // The cast gives back the Texture2D that Icon just made, so soundOn is the same texture
        // the icon shows.
        optionsButton.soundOn = (Texture2D)options.GetComponent<GUITexture>().texture;
        optionsButton.soundOff = Art("soundOff");
        optionsButton.MainCamera = camera.GetComponent<Camera>();
        var help = Obj("Helper", 0, 0);
        Icon(help, "help", 20, 20, 240, 120);
        help.AddComponent<helper>();

        Obj("Highscores", 0, 0).AddComponent<MainmenuHighscoreButtons>();
        for (int i = 1; i <= 5; i++)
        {
            // Five rows run from y 0.8 down to 0.4 in steps of 0.1, with names at x 0.4 and points
            // at x 0.6; i = 3 gives y 0.6 and sequence 3.
            Add<GUIText, ScorePlayerName>(Obj("Name" + i, 0.4f, 0.9f - i * 0.1f)).sequence = i;
            Add<GUIText, ScorePoints>(Obj("Points" + i, 0.6f, 0.9f - i * 0.1f)).sequence = i;
        }

        var system = Obj("System", 0, 0);
        system.AddComponent<escape>();
        system.AddComponent<PhoneButtonsScript>();
        system.AddComponent<fps>();
        system.AddComponent<ConsoleNamedKeyBugFix>();
        system.AddComponent<PlayerPrefsInspector>();
    }

    /// <summary>
    /// One level: the player starts at x 0 on ground whose top is y 0; pickups, the bird trigger and the Box
    /// lie along the way, then a gap over DeathZone, then the enemy spawner and the Bush.
    /// </summary>
    static void Level(bool prototype)
    {
        // A 1x1 box centred at y 0.5 puts the player's bottom on the ground's top at y 0.
        var player = Obj("Player", 0, 0.5f, "Player");
        var body = player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1);
        var moving = player.AddComponent<Moving>();
        moving.defaultSpeed = 10;
        moving.acceleration = 1;
        // A short start boost: one frame past speed 25 (which ends it), then back at defaultSpeed.
        moving.lol1 = 15.6f;
        moving.lol2 = 1.665f;
        moving.pelaaja = player.transform;
        // There are eight clips: Moving0 to Moving6 at indices 0 to 6, then Boost at 7.
        moving.audioClips = Enumerable.Range(0, 7).Select(i => Clip("Moving" + i)).Append(Clip("Boost")).ToArray();
        player.AddComponent<Player>().audioClips = new[] { Clip("Chili"), Clip("Berry") };
        player.AddComponent<AudioSource>();
        player.AddComponent<Animator>();
        player.AddComponent<Animation>();
        player.AddComponent<startRolling>();
        var aura = Obj("Aura", 0, 0, "Aura");
        aura.transform.parent = player.transform;
        aura.transform.localPosition = Vector3.zero;
        // A 3x3 trigger centred on the player reaches 1 unit past each edge of its 1x1 box.
        Box(aura, 3, 3, true);

        // Prefab takes the bird out of the scene before its collider and BirdLogic are added; they
        // still go onto the template that BirdSpawner clones.
        var bird = Host.Prefab(Obj("Bird", 0, 0, "Bird"));
        Box(bird, 2, 2, true);
        bird.AddComponent<BirdLogic>();
        // The rig starts at x 5, which is the player's x 0 plus playerPlusX.
        var rig = Obj("CameraRig", 5, 1);
        var cameraObject = Obj("Main Camera", 0, 0, "MainCamera");
        // As a child at local zero, the camera moves wherever the rig goes.
        cameraObject.transform.parent = rig.transform;
        cameraObject.transform.localPosition = Vector3.zero;
        var camera = cameraObject.AddComponent<Camera>();
        // Only the prototype follows with SmoothFollowCamera; the other scenes use
        // CameraSpeedToSize, which also gets the body and the camera.
        if (prototype)
        {
            var follow = rig.AddComponent<SmoothFollowCamera>();
            follow.target = player.transform;
            follow.smoothTime = 0.2f;
            follow.playerPlusX = 5;
            follow.playerPlusY = 1;
        }
        else
        {
            var zoom = rig.AddComponent<CameraSpeedToSize>();
            zoom.player = body;
            zoom.target = player.transform;
            zoom.cam = camera;
            zoom.smoothTimeCameraFollow = 0.2f;
            zoom.playerPlusX = 5;
            zoom.playerPlusY = 1;
            zoom.minCam = 5;
            zoom.maxCam = 8;
            zoom.maxSky = 10;
        }
        var shake = rig.AddComponent<ScreenShake>();
        shake.cam = camera;
        shake.shakeAmount = 0.3f;
        shake.decreaseF = 1.2f;
        // The spawner sits on the camera, so birds appear relative to the view: a camera at (20,
        // 1) with offset (4, 2) puts a bird at (24, 3, 0).
        var spawner = cameraObject.AddComponent<BirdSpawner>();
        spawner.bird = bird;
        spawner.offset = new Vector2(4, 2);
        cameraObject.AddComponent<birdtouch>();
        cameraObject.AddComponent<touch>();

        // Ground1 spans x -20 to 180 and Ground2 spans x 240 to 440, both with tops at y 0;
        // DeathZone fills the 60-unit gap between them, from y -18 to -12.
        Box(Obj("Ground1", 80, -1, "Ground"), 200, 2);
        Box(Obj("DeathZone", 210, -15, "Untagged"), 60, 6, true).gameObject.AddComponent<DestroyPlayer>();
        Box(Obj("Ground2", 340, -1, "Ground"), 200, 2);
        // The pickups are triggers at y 0.5, on the ground in the player's path; by x they run
        // Chili 60, Crystal 70, Berries 100 and 105, Diamond 120.
        Box(Obj("Chili", 60, 0.5f, "Chili"), 1, 1, true);
        Box(Obj("Crystal", 70, 0.5f), 1, 1, true).gameObject.AddComponent<CrystalBoost>();
        Box(Obj("Berry", 100, 0.5f, "Berry"), 1, 1, true);
        Box(Obj("Berry", 105, 0.5f, "Berry"), 1, 1, true);
        Box(Obj("Diamond", 120, 0.5f), 1, 1, true).gameObject.AddComponent<timangidestroy>();
        // This 1x10 trigger covers y 0 to 10 at x 140, so the player crosses it at any height in
        // that range.
        Box(Obj("BirdTrigger", 140, 5), 1, 10, true).gameObject.AddComponent<hit>();
        // The Box is solid, not a trigger, and rests on the ground from y 0 to 2.
        Box(Obj("Box", 160, 1, "Box"), 2, 2).gameObject.AddComponent<BoxExplosion>();
        // The Komodo template is kept out of the scene; the spawner at x 270, past the gap, clones
        // it.
        var komodo = Host.Prefab(Obj("Komodo", 0, 0.5f, "Kuolema"));
        Box(komodo, 1, 1, true);
        Obj("EnemySpawner", 270, 0.5f).AddComponent<EnemySpawner>().komodo = komodo;
        Box(Obj("Bush", 320, 1, "Puska"), 2, 2);

        var drawing = Obj("Drawing", 0, 0).AddComponent<CameraPoints>();
        drawing.distance = 10;
        drawing.drawtime = 1;
        // This call leaves one Line in the scene; the next call builds a second Line that becomes
        // the template objectCreator clones.
        Line();
        Obj("LineCreator", 0, 0).AddComponent<objectCreator>().cube = Host.Prefab(Line()).transform;
        Obj("Cursor", 0, 0).AddComponent<MouseTrailer>();
        var trail = Obj("Trail", 0, 0);
        trail.AddComponent<TrailRenderer>();
        // The prototype gets Trail2 and the other scenes Trail; both follow the player with the
        // same TrailRenderer.
        if (prototype)
        {
            var trail2 = trail.AddComponent<Trail2>();
            trail2.dillo = player.transform;
            trail2.trail = trail.GetComponent<TrailRenderer>();
        }
        else
        {
            var follow = trail.AddComponent<Trail>();
            follow.dillo = player.transform;
            follow.trail = trail.GetComponent<TrailRenderer>();
        }
        Add<ParticleSystem, ParticleController>(Obj("BoostParticles", 0, 0));
        var background = Obj("Background", 0, 0).AddComponent<Parallax2D>();
        background.player = player.transform;
        background.layerOffsetX = 2;
        background.layeerY = 4;

        Obj("GM", 0, 0).AddComponent<GM>();
        Add<Button, ClickListenerInit>(Obj("PauseButton", 0, 0));
        var next = Obj("NextLevelButton", 0, 0);
        // preftest is added inside this expression, and its lvl method becomes the click listener,
        // so Press("NextLevelButton") calls it.
        next.AddComponent<Button>().onClick.AddListener(next.AddComponent<preftest>().lvl);
        Obj("GameManager", 0, 0).AddComponent<GameManager>().player = player.transform;
        var ui = Obj("UI", 0, 0);
        var userInterface = ui.AddComponent<UserInterface>();
        userInterface.resetButton = Art("reset");
        userInterface.chiliBox = Art("chili");
        ui.AddComponent<UploadScores>();
        Add<GUIText, ShowCurrentDistance>(Obj("Distance", 0.1f, 0.9f));
        Add<GUIText, ShowCurrentScores>(Obj("Score", 0.1f, 0.85f));
        // The prototype's restart icon uses the same rectangle the menu gives its options icon.
        if (prototype)
        {
            var restart = Obj("RestartButton", 0, 0);
            Icon(restart, "restart", 1180, 620, 80, 80);
            restart.AddComponent<ProtoRestartButton>();
            Obj("DebugReload", 0, 0).AddComponent<Tas04>();
        }
    }

    /// <summary>The object a stroke is drawn into: mesh and collider stay off until MeshCreate fills them.</summary>
    static GameObject Line()
    {
        // The Line is tagged Ground, like Ground1 and Ground2.
        var line = Obj("Line", 0, 0, "Ground");
        line.AddComponent<MeshFilter>();
        // The renderer and the collider start off, and MeshCreate gets the collider through
        // collideri.
        line.AddComponent<MeshRenderer>().enabled = false;
        var collider = line.AddComponent<PolygonCollider2D>();
        collider.enabled = false;
        line.AddComponent<SelfDestruct>();
        line.AddComponent<MeshCreate>().collideri = collider;
        return line;
    }
}
