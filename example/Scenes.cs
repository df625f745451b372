// The game's scenes, built in code as the engine would load them from its scene files: one object per
// role, named, with the fields the scripts read set as a scene sets them (private ones by
// reflection). Blank placeholders stand for the art: sprites, sound clips and materials.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Effects;
using UnityStandardAssets.Vehicles.Car;

public static class Scenes
{
    public static void MainMenu()
    {
        // This makes Level1Stars and Level2Stars, each a grey Image with a LevelStars that reads
        // the key of the same name and holds the one-, two- and three-star sprites.
        for (int level = 1; level <= 2; level++)
        {
            var stars = Obj($"Level{level}Stars");
            Add<Image>(stars, "color", Color.grey);
            Add<LevelStars>(stars, "starsofwhichlevel", $"Level{level}Stars", "star1Sprite", Blank<Sprite>("OneStar"),
                "star2Sprite", Blank<Sprite>("TwoStars"), "star3Sprite", Blank<Sprite>("ThreeStars"));
        }
        Music(false, Add<Toggle>(Obj("MusicToggle")));
        // The time key Level1Time is the same string that Level gives PlayerHealth as
        // timeofwhichlevel for Level1.
        Add<ClearScript>(Obj("ClearLevel1"), "timeofwhichlevel", "Level1Time", "starsofwhichlevel", "Level1Stars", "levelName", "Level1");
    }

    public static void Garage()
    {
        MainCamera(null);
        // One CannotBuy label and one RatePanel, both inactive at first, are shared by every car.
        var cantBuy = Label("CannotBuy", null, "Not enough coins", false).gameObject;
        var rate = Obj("RatePanel", null, false);
        // Car0 is free, already bought and active. Car1 costs 100 and starts inactive.
        var cars = new[] { Car(0, 0, cantBuy, rate), Car(1, 100, cantBuy, rate) };
        var music = Obj("GarageMusic", null, false);
        Add<AudioSource>(music);
        Add<OnLevelLoadDestroy>(music);
        Add<SelectCar>(Obj("Garage"), "Cars", cars, "maxCars", 1, "sound", music, "leftbutton", Obj("LeftArrow"), "rightbutton", Obj("RightArrow"));
        // The garage has no ad text, so vidAdText is null.
        Coins(null);
    }

    static GameObject Car(int n, int price, GameObject cantBuy, GameObject rate)
    {
        var car = Obj($"Car{n}", null, n == 0);
        var paint = Add<MeshRenderer>(car);
        Add<BuyNSelect>(car, "WhichCarInt", n, "price", price, "carName", $"Car{n}", "isAlready", n == 0, "Bought", n == 0,
            "selectButton", Obj($"Car{n}Select", car), "selectedText", Label($"Car{n}Selected", car, "Selected").gameObject,
            "buyButton", Obj($"Car{n}Buy", car), "lockSprite", Obj($"Car{n}Lock", car), "cantBuyText", cantBuy, "ratePanel", rate);
        // Level later passes Car0Color to PlayerHealth, which is the key that Car0's SelectColor
        // gets here. The stats objects sit at the root and start inactive.
        Add<SelectColor>(car, "carMaterial", paint, "stats", Obj($"Car{n}Stats", null, false), "carString", $"Car{n}Color");
        Add<Rotate>(car, "carSize", n);
        return car;
    }

    // Level1 and Level2 differ only in their saved keys and the level that NextLevel loads.
    public static void Level(string level, string nextLevel)
    {
        var prefabs = Obj("Prefabs", null, false);
        var ball = Projectile("ball", prefabs);
        var enemyBall = Projectile("E_ball", prefabs);
        var blast = Obj("DeathParticles", prefabs);

        var countdown = Label("Countdown", null, "");
        var clock = Label("TimeAttack", null, "0.0");
        var best = Label("BestTime", null, "");
        var enemiesLeft = Label("EnemiesLeft", null, "");
        var slider = Obj("HealthSlider");
        var fill = Obj("HealthFill", slider);
        var ready = Obj("ReadyIndicator");
        var auto = Add<Toggle>(Obj("AutoToggle"));
        var rear = Add<Toggle>(Obj("RearToggle"), "isOn", false);
        var sound = Add<Toggle>(Obj("SoundToggle"));
        var controls = Obj("Controls");
        var pauseButton = Obj("PauseButton");
        var pausePanel = Obj("PausePanel");
        var retry = Obj("RetryPanel");
        var won = Obj("WonPanel");
        var wonBest = Label("WonBestTime", won, "");
        var newWave = Label("NewEnemiesBanner", null, "New enemies!", false).gameObject;
        var loadImage = Obj("LoadImage", null, false);
        // The ad label is a child of WonPanel and becomes the vidAdText of the Coins script.
        var coins = Coins(Label("AdText", won, ""));
        // Level music has no toggle, so hasToggle is false, and changePitch is on.
        Music(true, null);

        var player = Obj("Player");
        player.tag = "Player";
        Add<Rigidbody>(player, "mass", 1000f);
        var controller = Add<CarController>(player);
        Add<CarUserControl>(player, "autoToggle", auto, "notAuto", Obj("AutoOff").transform, "Auto", Obj("AutoOn").transform);
        Add<CarAudio>(player);
        Add<AudioSource>(player);
        var paint = Add<MeshRenderer>(player);
        var rig = Obj("CameraRig", player);
        Add<CamCollision>(rig);
        MainCamera(rig);
        var gun = Obj("Gun", player);
        gun.transform.localPosition = new Vector3(0, 0.5f, 2.5f);
        var hubs = Obj("WheelHubs", player);
        var wheels = new GameObject[4];
        // There are four wheels, each with sound, WheelEffects, a WheelCollider and a disabled
        // BoxCollider. The same array is PlayerHealth's wheelsHubs.
        for (int i = 0; i < wheels.Length; i++)
        {
            wheels[i] = Obj($"Wheel{i}", hubs);
            Add<AudioSource>(wheels[i]);
            Add<WheelEffects>(wheels[i]);
            Add<WheelCollider>(wheels[i]);
            Add<BoxCollider>(wheels[i], "enabled", false);
        }
        Add<CarShooter>(player, "ball", ball, "baller", gun.transform, "timer", 1f, "timed", 1f, "rearer", rear,
            "backForce", 50000, "firerball", ready);
        // PlayerHealth is added empty here because PauseMenu and each enemy take this reference.
        // Its own fields, which include those enemies, can only be set after the enemies exist,
        // further below.
        var health = Add<PlayerHealth>(player);
        var pauseMenu = Obj("PauseMenu");
        Add<Animator>(pauseMenu);
        var menu = Add<PauseMenu>(pauseMenu, "controls", controls, "timer", 3f, "time", countdown, "on", sound,
            "playerController", controller, "playerHealth", health, "levelName", nextLevel, "loadImage", loadImage);

        // Enemies 1 and 2 start 60 ahead, 10 to either side. Enemy3, at 90, starts inactive and is
        // the one enemy handed to LoadNewEnemies.
        var enemies = new[]
        {
            Enemy(1, new Vector3(-10, 0, 60), enemyBall, health, menu, coins),
            Enemy(2, new Vector3(10, 0, 60), enemyBall, health, menu, coins),
            Enemy(3, new Vector3(0, 0, 90), enemyBall, health, menu, coins),
        };
        enemies[2].SetActive(false);
        // numberOfEnemies counts all three enemies, including the inactive one. The slider starts
        // at 100, the same value as health.
        Set(health, "health", 100f, "minusDecrement", 10f, "tagger", "Building", "healthSlider", Add<Slider>(slider, "value", 100f),
            "fireMob", Obj("PlayerFire", player, false), "deathParticles", blast, "wheelHubs", hubs, "retryPanel", retry,
            "enemies", enemies, "numberOfEnemies", enemies.Length, "wonPanel", won, "wheelsHubs", wheels, "pausePanel", pausePanel,
            "pauseButton", pauseButton, "timeAttack", clock, "showTimer", best, "showTimer2", wonBest, "timeofwhichlevel", $"{level}Time",
            "timeShower", clock.gameObject, "fill", Add<Image>(fill, "color", Color.green), "filler", Blank<Sprite>("WarningFill"),
            "enemiesText", enemiesLeft, "carMaterial", paint, "carString", "Car0Color");
        Add<CollisionStayBumper>(Obj("Bumper", player), "player", health);
        Add<LoadNewEnemies>(player, "newEnemies", new[] { enemies[2] }, "newEnemsToSpawn", 1, "newEns", newWave);
    }

    static GameObject Enemy(int n, Vector3 at, GameObject enemyBall, PlayerHealth player, PauseMenu menu, Coins coins)
    {
        var enemy = Obj($"Enemy{n}");
        enemy.tag = "Enemy";
        enemy.transform.localPosition = at;
        // Turning 180 degrees about y makes the enemy's forward (0, 0, -1). Engine.Hit uses that
        // forward, so hit Enemy1 ball 20 gives relativeVelocity (0, 0, 20) and a contact at (-10,
        // 0, 59).
        enemy.transform.localRotation = Quaternion.Euler(0, 180, 0);
        Add<Rigidbody>(enemy, "mass", 1000f);
        Add<CarController>(enemy);
        Add<CarAIControl>(enemy);
        Add<CarAudio>(enemy);
        Add<BoxCollider>(enemy);
        Add<AudioSource>(enemy);
        var healthBackground = Obj($"Enemy{n}HealthBG", enemy);
        var healthBar = Obj($"Enemy{n}HealthBar", enemy);
        Add<LookAt>(healthBackground);
        Add<LookAt>(healthBar);
        var fire = Obj($"Enemy{n}Fire", enemy, false);
        Add<AudioSource>(fire);
        Add<SmokeParticles>(fire, "extinguishSounds", new[] { Blank<AudioClip>("Extinguish1"), Blank<AudioClip>("Extinguish2") });
        var gun = Obj($"Enemy{n}Gun", enemy);
        // The gun's own transform is its baller. It uses the shared E_ball template, and its
        // tagger is Player, the tag set on the player above.
        Add<EnemyShooter>(gun, "baller", gun.transform, "ball", enemyBall, "tagger", "Player");
        Add<Enemy_Stuck>(Obj($"Enemy{n}Bumper", enemy), "otherColliderTag", "Building");
        // player is the PlayerHealth and pausePanel is the PauseMenu component built above. Every
        // enemy shares the one Coins script.
        Add<EnemyRespawner>(enemy, "getCoins", 50, "timer", 3f, "timed", 3f, "health", 100f, "minusDecrement", 50,
            "upSpeed", 5, "forceMagnitude", 1000, "forceRadius", 10, "timerBlast", 0.5f, "wheelHubs", Obj($"Enemy{n}Wheels", enemy),
            "explosionParticles", Obj($"Enemy{n}Explosion", enemy, false), "healther", healthBar.transform, "healthBG", healthBackground,
            "fireMob", fire, "timeDead", 8f, "collisionDecrement", 0.5f, "player", player, "slowMagnitude", 1f, "pausePanel", menu,
            "priority", EnemyRespawner.PrioritySlowMotion.Always, "coinScript", coins);
        return enemy;
    }

    static GameObject Projectile(string name, GameObject prefabs)
    {
        var ball = Obj(name, prefabs);
        // Each projectile is tagged with its own name, ball or E_ball.
        ball.tag = name;
        Add<Rigidbody>(ball);
        Add<SphereCollider>(ball);
        Add<Balls>(ball, "ballSpeed", 100000, "timer", 2f);
        return ball;
    }

    static void Music(bool changePitch, Toggle toggle)
    {
        var music = Obj("Music");
        // Three inactive tracks, each with a blank clip, and three inactive titles are paired by
        // index in SoundMgr's music and musicText.
        var tracks = new GameObject[3];
        var titles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            tracks[i] = Obj($"Track{i + 1}", music, false);
            Add<AudioSource>(tracks[i], "clip", Blank<AudioClip>($"Track{i + 1}"));
            titles[i] = Label($"Title{i + 1}", music, $"Now playing: Track {i + 1}", false).gameObject;
        }
        Add<SoundMgr>(music, "music", tracks, "musicText", titles, "musicToggle", toggle, "hasToggle", toggle != null,
            "changePitch", changePitch, "only1", false);
    }

    static Coins Coins(Text adText)
    {
        var coins = Obj("Coins");
        return Add<Coins>(coins, "coinText", Add<Text>(coins), "vidAdText", adText, "multiplyAmnt", 3);
    }

    static void MainCamera(GameObject parent)
    {
        var camera = Obj("Main Camera", parent);
        // Camera.main looks for this tag.
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 0, -0.74f);
        Add<Camera>(camera);
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true) => Add<Text>(Obj(name, parent, active), "text", text);

    static T Blank<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// Fields are looked up on T, the type being added, so Add&lt;BoxCollider&gt; finds the public
    /// enabled field declared on Collider.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new() => Set(go.AddComponent<T>(), fields);

    // Sets fields by name, as a scene file does: pairs of name and value.
    static T Set<T>(T target, params object[] fields)
    {
        // The arguments come as name, value, name, value. An odd count raises
        // IndexOutOfRangeException, and a name that is not a string raises InvalidCastException.
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Reflection on T finds public fields, including inherited ones, but not private
            // fields declared in a base class; a name that is not found raises
            // MissingFieldException.
            var field = typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new System.MissingFieldException(typeof(T).Name, (string)fields[i]);
            var value = fields[i + 1];
            // A primitive field gets a converted value, so an int 1 given for a float field
            // becomes 1f. Strings, arrays, enums and objects are assigned as given and must
            // already match the field's type.
            field.SetValue(target, field.FieldType.IsPrimitive ? System.Convert.ChangeType(value, field.FieldType) : value);
        }
        return target;
    }
}
