/*
 * Checks the example game's levels and menus end to end. Each test restarts the host through
 * Game.Start with a fixed seed and may load a scene. It then drives frames with typed commands
 * such as wait, press, hit, enter, toggle and click, and reads scene objects, component fields,
 * PlayerPrefs and Time. Timed behaviour is pinned by asserting just before and just after the
 * expected moment, so the waits are part of what is tested. Do asserts that every command returns
 * an empty string, so a mistyped command fails the test at that step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// The countdown shows "2" one second in while the car and the clock are held. By 3.1 s the car
    /// is enabled and the countdown object is gone. One more second puts the clock at 1.0, within
    /// 0.11.
    /// </summary>
    [Fact]
    public void L1_CountdownHoldsTheCarThenStartsTheClock()
    {
        Start("Level1");
        Do("wait 1");
        Assert.Equal("2", TextOf("Countdown"));
        Assert.False(Get<CarController>("Player").enabled);
        Assert.Equal("0.0", TextOf("TimeAttack"));

        Do("wait 2.1");
        Assert.True(Get<CarController>("Player").enabled);
        Assert.True(Get<PlayerHealth>("Player").starter);
        Assert.Null(Find("Countdown"));
        Do("wait 1");
        Assert.Equal(1f, float.Parse(TextOf("TimeAttack")), 0.11f);
    }

    /// <summary>
    /// With auto driving on (AutoAccel 0), the car stays at z 0 through the countdown and moves
    /// forward a second later. With the toggle off, it stays still until the Vertical axis is held.
    /// That choice is saved as AutoAccel 1 and read back by the toggle on the next load.
    /// </summary>
    [Fact]
    public void L2_AutoDrivesAfterTheCountdownAndManualFollowsVerticalAndIsRestored()
    {
        Start("Level1");
        Do("wait 2.5");
        Assert.Equal(0f, Position("Player").z);
        Do("wait 1");
        Assert.True(Position("Player").z > 1f);
        Assert.Equal(0, PlayerPrefs.GetInt("AutoAccel"));
        Assert.Equal(Vector3.one, Find("AutoOn").transform.localScale);
        Assert.Equal(Vector3.zero, Find("AutoOff").transform.localScale);

        // The reload resets the scene, so the toggle is flipped before the countdown ends and 3.5
        // s pass with no throttle.
        Do("load Level1", "toggle AutoToggle off", "wait 3.5");
        Assert.Equal(0f, Position("Player").z);
        Do("axis Vertical 1", "wait 0.5");
        Assert.True(Position("Player").z > 0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("AutoAccel"));
        Assert.Equal(Vector3.zero, Find("AutoOn").transform.localScale);

        // One short frame after the load is enough for the toggle to take the saved value.
        Do("load Level1", "wait 0.02");
        Assert.False(Get<Toggle>("AutoToggle").isOn);
    }

    /// <summary>
    /// One Fire1 press makes one ball and pushes the player backwards, and a second press 0.06 s
    /// after the first makes none. The ready indicator is still hidden about 0.56 s after firing
    /// and shows by about 1.06 s. The ball is gone by about 2.06 s.
    /// </summary>
    [Fact]
    public void L3_FireSpawnsOneBallWithRecoilUntilTheCooldownEnds()
    {
        Start("Level1");
        Do("wait 0.1", "press Fire1", "wait 0.04");
        Assert.Equal(1, Count("ball(Clone)"));
        Assert.True(Get<Rigidbody>("Player").velocity.z < 0);
        Assert.Null(Find("ReadyIndicator"));

        Do("press Fire1", "wait 0.02");
        Assert.Equal(1, Count("ball(Clone)"));
        var ball = Find("ball(Clone)");
        var launch = ball.GetComponent<Rigidbody>().velocity;
        Do("wait 0.5");
        Assert.True(ball.transform.position.z > 5f);
        Assert.Null(Find("ReadyIndicator"));
        Do("wait 0.5");
        Assert.NotNull(Find("ReadyIndicator"));

        Do("wait 1");
        Assert.Equal(0, Count("ball(Clone)"));

        // A ball fired at another frame rate leaves at the same speed.
        Do("press Fire1");
        // The equality below is exact, with no tolerance, so any dependence of the launch speed on
        // frame length would fail it.
        Engine.RunFrame(0.01f);
        Engine.RunFrame(0.01f);
        Assert.Equal(launch, Get<Rigidbody>("ball(Clone)").velocity);
    }

    /// <summary>
    /// Submit, pressed while the car is tilted and on its side, lifts it to height 1 with zero x
    /// and z rotation parts and no spin. It also starts the same cooldown as firing, so Fire1
    /// pressed right after makes no ball.
    /// </summary>
    [Fact]
    public void L4_SubmitLiftsAndRightsTheCarAndStartsTheCooldown()
    {
        Start("Level1");
        Do("wait 0.1");
        var player = Find("Player");
        player.transform.rotation = Quaternion.Euler(30, 0, 90);
        player.GetComponent<Rigidbody>().angularVelocity = new Vector3(1, 2, 3);
        Do("press Submit", "wait 0.04");
        Assert.Equal(1f, player.transform.position.y, 3);
        Assert.Equal(0f, player.transform.rotation.x);
        Assert.Equal(0f, player.transform.rotation.z);
        Assert.Equal(Vector3.zero, player.GetComponent<Rigidbody>().angularVelocity);
        Assert.Null(Find("ReadyIndicator"));
        Do("press Fire1", "wait 0.02");
        Assert.Equal(0, Count("ball(Clone)"));
    }

    /// <summary>
    /// Holding Fire2 moves the camera to the rear view at local z 20, and releasing puts it back at
    /// -0.74. RearToggle keeps the rear view without Fire2.
    /// </summary>
    [Fact]
    public void L5_RearViewWhileFire2IsHeldOrTheToggleIsOn()
    {
        Start("Level1");
        var camera = Camera.main.transform;
        Do("wait 0.02", "hold Fire2", "wait 0.02");
        Assert.Equal(20f, camera.localPosition.z);
        Assert.Equal(180f, camera.localRotation.y);
        Do("release Fire2", "wait 0.02");
        Assert.Equal(-0.74f, camera.localPosition.z);
        Do("toggle RearToggle on", "wait 0.02");
        Assert.Equal(20f, camera.localPosition.z);
    }

    /// <summary>
    /// One ball hit halves the health bar and a Terrain hit of 10 takes 0.05 more, so a ball costs
    /// half the bar and the third one kills. On death, coins are paid once (50 in total and for the
    /// level), and the bar and its background disappear. The explosion and fire appear, the wheels
    /// go, the driving, AI, collider and audio parts are disabled, and time slows below 0.6.
    /// </summary>
    [Fact]
    public void L6_EnemyTakesDamageDiesOncePaysAndSlowsTime()
    {
        Start("Level1");
        Do("wait 0.1", "hit Enemy1 ball 0", "wait 0.02");
        Assert.Equal(0.5f, Find("Enemy1HealthBar").transform.localScale.x, 3);
        Do("hit Enemy1 Terrain 10", "wait 0.02");
        Assert.Equal(0.45f, Find("Enemy1HealthBar").transform.localScale.x, 3);

        // Held here because the enemy is removed later, after which Find gives null.
        var enemy = Find("Enemy1");
        Do("hit Enemy1 ball 0", "wait 0.1");
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(50, Get<Coins>("Coins").levelCoins);
        Assert.Null(Find("Enemy1HealthBar"));
        Assert.Null(Find("Enemy1HealthBG"));
        Assert.NotNull(Find("Enemy1Explosion"));
        Assert.NotNull(Find("Enemy1Fire"));
        Assert.Null(Find("Enemy1Wheels"));
        Assert.False(enemy.GetComponent<CarController>().enabled);
        Assert.False(enemy.GetComponent<CarAIControl>().enabled);
        Assert.False(enemy.GetComponent<BoxCollider>().enabled);
        Assert.False(enemy.GetComponent<CarAudio>().enabled);
        Assert.True(Time.timeScale < 0.6f);
        Assert.Equal("Enemies Left: 3", TextOf("EnemiesLeft"));

        // The Enemies Left count lags the death and drops to 2 within two seconds. After ten more
        // seconds the slow motion has ended and the wreck is gone, and neither the coins nor the
        // count have changed a second time.
        Do("wait 2");
        Assert.Equal("Enemies Left: 2", TextOf("EnemiesLeft"));
        Do("wait 10");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("Enemy1"));
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal("Enemies Left: 2", TextOf("EnemiesLeft"));
    }

    /// <summary>
    /// An enemy on its side that touches terrain is still at y 0 after 2.9 s and is back upright at
    /// y 1 by 3.1 s, so the righting timer runs out between those two times.
    /// </summary>
    [Fact]
    public void L6_TouchingTerrainForTheTimerRightsTheEnemy()
    {
        Start("Level1");
        var enemy = Find("Enemy2");
        enemy.transform.rotation = Quaternion.Euler(0, 0, 90);
        Do("enter Enemy2 Terrain", "wait 2.9");
        Assert.Equal(0f, enemy.transform.position.y);
        Do("wait 0.2");
        Assert.Equal(1f, enemy.transform.position.y, 3);
        Assert.Equal(0f, enemy.transform.rotation.z);
    }

    /// <summary>
    /// With the player inside the gun's trigger, the first shot comes between 0.58 s and 0.68 s and
    /// the second by 1.28 s. After the player leaves, a second passes with no new shot. One enemy
    /// ball hit takes 7.5 off the health of 100.
    /// </summary>
    [Fact]
    public void L7_EnemyGunFiresAfterADelayWhileThePlayerStaysAndShotsHurt()
    {
        Start("Level1");
        Do("enter Enemy1Gun Player", "wait 0.58");
        Assert.Equal(0, Count("E_ball(Clone)"));
        Do("wait 0.1");
        Assert.Equal(1, Count("E_ball(Clone)"));
        Do("wait 0.6");
        Assert.Equal(2, Count("E_ball(Clone)"));
        Do("exit Enemy1Gun Player", "wait 1");
        Assert.Equal(2, Count("E_ball(Clone)"));

        Do("hit Player E_ball 0", "wait 0.02");
        Assert.Equal(92.5f, Get<Slider>("HealthSlider").value);
    }

    /// <summary>
    /// Touching terrain with the bumper and then leaving it makes the AI drive in reverse
    /// (sensitivity -1). It is still reversing 1.5 s after leaving and drives forward again by 2.1
    /// s.
    /// </summary>
    [Fact]
    public void L8_StuckEnemyReversesForTwoSeconds()
    {
        Start("Level1");
        var ai = Get<CarAIControl>("Enemy1");
        Do("enter Enemy1Bumper Terrain", "wait 0.1", "exit Enemy1Bumper Terrain", "wait 1.5");
        Assert.Equal(-1f, ai.m_AccelSensitivity);
        Do("wait 0.6");
        Assert.Equal(1f, ai.m_AccelSensitivity);
    }

    /// <summary>
    /// Enemy3 is absent at the start. It appears once two kills bring the count to 1, together with
    /// a banner that is gone two seconds later while Enemy3 stays.
    /// </summary>
    [Fact]
    public void L9_NewWaveArrivesWhenTheCountReachesIt()
    {
        Start("Level1");
        Assert.Null(Find("Enemy3"));
        Kill("Enemy1", "Enemy2");
        Assert.Equal("Enemies Left: 1", TextOf("EnemiesLeft"));
        Assert.NotNull(Find("Enemy3"));
        Assert.NotNull(Find("NewEnemiesBanner"));
        Do("wait 2");
        Assert.Null(Find("NewEnemiesBanner"));
        Assert.NotNull(Find("Enemy3"));
    }

    /// <summary>
    /// A Building hit of 20 takes 28 health (100 to 72, within 1), and two hits of 30 then kill the
    /// car. The fire appears at once but the retry panel only after about 2 s. At that point the
    /// clock is hidden, the player's driving, input, shooting and sound parts are off, and the
    /// enemy respawner is stopped.
    /// </summary>
    [Fact]
    public void L10_CrashesHurtByAngleAndDeathStopsTheCar()
    {
        Start("Level1");
        Do("wait 3.5", "hit Player Building 20", "wait 0.02");
        Assert.Equal(72f, Get<Slider>("HealthSlider").value, 1);

        Do("hit Player Building 30", "wait 0.02", "hit Player Building 30", "wait 0.02");
        Assert.NotNull(Find("PlayerFire"));
        Assert.Null(Find("RetryPanel"));
        Do("wait 2.1");
        Assert.NotNull(Find("RetryPanel"));
        Assert.Null(Find("TimeAttack"));
        var player = Find("Player");
        Assert.False(player.GetComponent<CarController>().enabled);
        Assert.False(player.GetComponent<CarUserControl>().enabled);
        Assert.False(player.GetComponent<CarShooter>().enabled);
        Assert.False(player.GetComponent<AudioSource>().enabled);
        Assert.False(Get<EnemyRespawner>("Enemy1").enabled);
    }

    /// <summary>
    /// While Bumper touches terrain, a Terrain hit costs nothing. Off the terrain, the same hit of
    /// 20 costs 28, as a Building hit of 20 does. A Building hit of 30 from 72 then leaves at most
    /// 10, so that hit costs at least 62, and it turns the fill red with the WarningFill sprite.
    /// </summary>
    [Fact]
    public void L10_TerrainHurtsOnlyOffTheBumperAndLowHealthTurnsTheBarRed()
    {
        Start("Level1");
        Do("wait 3.5", "enter Bumper Terrain", "hit Player Terrain 20", "wait 0.02");
        Assert.Equal(100f, Get<Slider>("HealthSlider").value);
        Do("exit Bumper Terrain", "hit Player Terrain 20", "wait 0.02");
        Assert.Equal(72f, Get<Slider>("HealthSlider").value, 1);
        Assert.Equal(Color.green, Get<Image>("HealthFill").color);

        Do("hit Player Building 30", "wait 0.02");
        Assert.True(Get<Slider>("HealthSlider").value <= 10f);
        Assert.Equal(Color.red, Get<Image>("HealthFill").color);
        Assert.Equal("WarningFill", Get<Image>("HealthFill").sprite.name);
    }

    /// <summary>
    /// Before any win, both best-time texts read "Best:None". Killing all three enemies shows the
    /// won panel, removes the pause controls, stops shooting and sets the wheel radius to 0.01. The
    /// run's time is saved under Level1Time and shown to one decimal.
    /// </summary>
    [Fact]
    public void L11_WinningShowsThePanelAndSavesTheFirstBestTime()
    {
        Start("Level1");
        Do("wait 0.1");
        Assert.Equal("Best:None", TextOf("BestTime"));
        Assert.Equal("Best:None", Get<PlayerHealth>("Player").showTimer2.text);
        // 3.3 s in all gets past the countdown, so the clock is running during the kills.
        Do("wait 3.2");
        Kill("Enemy1", "Enemy2");
        Kill("Enemy3");
        Assert.Equal("Enemies Left: 0", TextOf("EnemiesLeft"));
        Assert.NotNull(Find("WonPanel"));
        Assert.Null(Find("PauseButton"));
        Assert.Null(Find("PausePanel"));
        Assert.False(Get<CarShooter>("Player").enabled);
        Assert.Equal(0.01f, Get<WheelCollider>("Wheel0").radius);
        float best = PlayerPrefs.GetFloat("Level1Time");
        Assert.Equal(Get<PlayerHealth>("Player").timeAttacker, best);
        Assert.Equal("Best:" + best.ToString("F1"), TextOf("BestTime"));
        Assert.Equal("Best:" + best.ToString("F1"), TextOf("WonBestTime"));
    }

    /// <summary>
    /// A saved time of 1 beats any run here and is kept, while 999 loses to the run and is
    /// replaced. Each pass restarts the host and sets the saved time before loading the level.
    /// </summary>
    [Fact]
    public void L11_BestTimeIsReplacedByAFasterWinOnly()
    {
        foreach (var (saved, kept) in new[] { (1f, true), (999f, false) })
        {
            Start();
            PlayerPrefs.SetFloat("Level1Time", saved);
            Do("load Level1", "wait 3.2");
            Kill("Enemy1", "Enemy2");
            Kill("Enemy3");
            float now = Get<PlayerHealth>("Player").timeAttacker;
            Assert.Equal(kept ? saved : now, PlayerPrefs.GetFloat("Level1Time"));
            Assert.Equal("Best:" + (kept ? saved : now).ToString("F1"), TextOf("BestTime"));
        }
    }

    /// <summary>
    /// A colour picked for Car0 in the garage is saved and shows as the player's first material
    /// colour in the next level.
    /// </summary>
    [Fact]
    public void L12_PlayerCarWearsTheSavedPaint()
    {
        Start("Garage");
        Do("wait 0.02", "click Car0 Red", "load Level1", "wait 0.02");
        Assert.Equal(Color.red, Get<MeshRenderer>("Player").materials[0].color);
    }

    /// <summary>
    /// Cancel pauses the game: time scale 0, controls hidden, the "Menu" animation, and a clock
    /// text that stays the same over a second. Cancel again resumes with "Menu Go". The sound
    /// toggle sets the listener volume to 0. The pause menu buttons load build indexes 2 (Level1
    /// again), 3 (next) and 0 (main menu), and Exiter sets the host's quit flag.
    /// </summary>
    [Fact]
    public void L13_PauseStopsTimeAndTheMenuButtonsLoadAndQuit()
    {
        Start("Level1");
        Do("wait 3.5", "press Cancel", "wait 0.02");
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Find("Controls"));
        Assert.Equal("Menu", Get<Animator>("PauseMenu").playing);
        string clock = TextOf("TimeAttack");
        Do("wait 1");
        Assert.Equal(clock, TextOf("TimeAttack"));
        Do("press Cancel", "wait 0.02");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotNull(Find("Controls"));
        Assert.Equal("Menu Go", Get<Animator>("PauseMenu").playing);

        Do("toggle SoundToggle off", "wait 0.02");
        Assert.Equal(0f, AudioListener.volume);
        Do("click PauseMenu Restart");
        Assert.Equal(2, Application.loadedLevel);
        Do("click PauseMenu NextLevel");
        Assert.Equal(3, Application.loadedLevel);
        Do("click PauseMenu MainMenu");
        Assert.Equal(0, Application.loadedLevel);
        // The previous click left the main menu loaded, so Level1 is loaded again before Exiter is
        // clicked.
        Do("load Level1", "click PauseMenu Exiter");
        Assert.True(Host.Quit);
    }

    /// <summary>
    /// Coins read 0, then 50 after one kill, and the video ad text names the 50 earned and a 3x
    /// offer. Setting the GetCoins field raises the saved total to 100000, and clearCoins brings
    /// the shown coins back to 0.
    /// </summary>
    [Fact]
    public void L14_CoinsFollowTheSavedTotal()
    {
        Start("Level1");
        Do("wait 0.02");
        Assert.Equal("Coins: 0", TextOf("Coins"));
        Kill("Enemy1");
        Assert.Equal("Coins: 50", TextOf("Coins"));
        Assert.Contains("earned 50 coins", Get<Coins>("Coins").vidAdText.text);
        Assert.Contains("3x", Get<Coins>("Coins").vidAdText.text);

        Do("load Level1");
        // The field is set right after the load and before the next frame, as a scene variant
        // would have it from the start.
        SetField(Get<Coins>("Coins"), "GetCoins", true);
        Do("wait 0.02");
        Assert.Equal(100000, PlayerPrefs.GetInt("TotalCoins"));
        Do("load Level1");
        SetField(Get<Coins>("Coins"), "clearCoins", true);
        Do("wait 0.02");
        Assert.Equal("Coins: 0", TextOf("Coins"));
    }

    /// <summary>
    /// The camera rig sits at (0, 2, -6.62), moves to (0, 3, 1) while touching terrain, and returns
    /// when it leaves. An enemy's health bar points its forward axis at the main camera, within 1
    /// degree.
    /// </summary>
    [Fact]
    public void L15_CameraRigRisesOnTerrainAndHealthBarsFaceTheCamera()
    {
        Start("Level1");
        var rig = Find("CameraRig").transform;
        Do("wait 0.02");
        Assert.Equal(new Vector3(0, 2, -6.62f), rig.localPosition);
        Do("enter CameraRig Terrain", "wait 0.1");
        Assert.Equal(new Vector3(0, 3, 1), rig.localPosition);
        Do("exit CameraRig Terrain", "wait 0.02");
        Assert.Equal(new Vector3(0, 2, -6.62f), rig.localPosition);

        var bar = Find("Enemy1HealthBar").transform;
        var toCamera = (Camera.main.transform.position - bar.position).normalized;
        Assert.Equal(0f, Vector3.Angle(bar.rotation * Vector3.forward, toCamera), 1);
    }

    /// <summary>
    /// Exactly one of the three tracks is active, and its number picks the title: for Track2,
    /// Substring(5) gives "2", so the title is Title2. The title is still shown at 4.9 s and hidden
    /// by 5.1 s. Muting saves music as 1 and survives a reload of the menu, and unmuting saves 0.
    /// </summary>
    [Fact]
    public void L16_OneTrackPlaysItsTitleHidesAndTheToggleMutesAndIsKept()
    {
        Start();
        var tracks = Enumerable.Range(1, 3).Select(i => Find($"Track{i}")).Where(t => t != null).ToList();
        Assert.Single(tracks);
        string title = "Title" + tracks[0].name.Substring(5);
        Do("wait 4.9");
        Assert.NotNull(Find(title));
        Do("wait 0.2");
        Assert.Null(Find(title));

        Do("toggle MusicToggle off", "wait 0.02");
        Assert.True(tracks[0].GetComponent<AudioSource>().mute);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Do("load MainMenu", "wait 0.02");
        Assert.False(Get<Toggle>("MusicToggle").isOn);
        Do("toggle MusicToggle on", "wait 0.02");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));

        // A scene variant with only1 (its default) plays its single track as it is; the toggle mutes that track.
        var single = new GameObject("SingleTrack").AddComponent<AudioSource>();
        // The variant starts inactive so its fields are in place before SetActive(true) sends
        // Awake and OnEnable to the SoundMgr.
        var variant = new GameObject("SingleMusic");
        variant.SetActive(false);
        var only1 = variant.AddComponent<SoundMgr>();
        only1.music = new[] { single.gameObject };
        only1.musicText = new[] { new GameObject("SingleTitle") };
        SetField(only1, "musicToggle", Get<Toggle>("MusicToggle"));
        SetField(only1, "hasToggle", true);
        variant.SetActive(true);
        Do("toggle MusicToggle off", "wait 0.02");
        Assert.True(single.mute);

        Do("load Level1");
        Kill("Enemy1");
        // The level's single SoundMgr has one active track, and that track's pitch must follow the
        // time scale during the slow motion after a kill.
        var music = Object.FindObjectsOfType<SoundMgr>().Single().music.Single(t => t.activeSelf).GetComponent<AudioSource>();
        Do("hit Enemy2 ball 0", "hit Enemy2 ball 0", "wait 0.2");
        Assert.True(Time.timeScale < 1f);
        Assert.Equal(Time.timeScale, music.pitch);
    }

    /// <summary>
    /// After the kill, the enemy's fire plays a clip whose name starts with Extinguish.
    /// </summary>
    [Fact]
    public void L17_FirePlaysAnExtinguishClip()
    {
        Start("Level1");
        Kill("Enemy1");
        var sound = Get<AudioSource>("Enemy1Fire");
        Assert.StartsWith("Extinguish", sound.clip.name);
        Assert.True(sound.isPlaying);
    }

    /// <summary>
    /// Bad commands return a message instead of throwing, and the host still runs frames and shows
    /// object text afterwards.
    /// </summary>
    [Fact]
    public void HostSaysWhatItCannotDoAndGoesOn()
    {
        Start("Level1");
        Assert.StartsWith("unknown command", Host.Run("jump"));
        Assert.Equal("no scene Level9", Host.Run("load Level9"));
        Assert.Equal("no active object Nobody", Host.Run("click Nobody Fire"));
        Assert.Equal("no button Fly on PauseMenu", Host.Run("click PauseMenu Fly"));
        Assert.StartsWith("no button Jump", Host.Run("press Jump"));
        Assert.Equal("cannot read 'wait soon'", Host.Run("wait soon"));
        Do("wait 0.02");
        Assert.Contains("EnemiesLeft: \"Enemies Left: 3\"", Host.Run("show"));
    }
}
