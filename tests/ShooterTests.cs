// The wave shooter (shooterMain): its jobs through the real classes, joined as the scene joins them.
using System.Linq;
using Renneren.EventSystem;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using UnityEngine.Events;
using UnityEngine.UI;
using static ShooterSceneLoad;
using S = GameController.State;

/// <summary>
/// Loads the shooter scene through ShooterSceneLoad.Load, optionally after a delegate that seeds
/// PlayerPrefs, and gets a handle whose fields reach the scene's parts (game, ui, player, enemies,
/// radar, waves, sky, cam, cheats). Each test then drives time with Step, Next or RunUntil and
/// feeds input through Input, touches and Aim. It asserts on game state, saved prefs, posted sound
/// events and recorded log lines. Several of these are static and shared (GameController.state,
/// Player.score, DataCore, PlayerPrefs, LogRecorder, AkSoundEngine.StandInPostedEvents), so most
/// tests start from a fresh Load or World.Fresh and end with NoErrors. Some tests change prefab
/// fields such as actionDelay before Next, so enemies spawned afterwards behave differently.
/// </summary>
public class ShooterTests
{
    /// <summary>
    /// Reads the shared state at call time, so each assertion sees the state left by the preceding
    /// Step or call.
    /// </summary>
    static S Now => GameController.state.value;
    /// <summary>
    /// Fails on any recorded line that begins with "Exception" or "Error"; a line that only
    /// contains those words further in passes.
    /// </summary>
    static void NoErrors() => Assert.Empty(LogRecorder.Lines.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")));

    [Fact]
    public void StageCycleAndPause()
    {
        var s = Load();
        // Counts entries into Start, so the test can check that leaving End re-enters Start
        // exactly once.
        int starts = 0; s.game.onEnterStart.AddListener(() => starts++);
        Assert.Equal(S.Intro, Now);
        // Half a second is enough for the state to pass Intro and Start and reach Play, as the
        // asserts below check.
        s.Next(0.5f);
        // Start hands over to Play at once (EnemyManager), and the first wave comes.
        Assert.Equal(S.Play, Now); Assert.Equal(1, starts);
        // Pausing stops time by setting timeScale to 0; closing the settings panel is what
        // resumes, with timeScale back at 1.
        s.ui.pauseButton.onClick.Invoke();
        Assert.True(GameController.paused); Assert.Equal(0f, Time.timeScale);
        s.ui.settingsCloseButton.onClick.Invoke();
        Assert.False(GameController.paused); Assert.Equal(1f, Time.timeScale);
        // AdvanceState steps one state at a time: Play to End here, then End to Start on the next
        // call, which raises starts to 2.
        s.game.AdvanceState(); Assert.Equal(S.End, Now);
        s.game.AdvanceState(); Assert.Equal(2, starts); s.Step(0.5f);
        Assert.Equal(S.Play, Now);
        // Ending the round and then sending OnApplicationFocus(true) reloads shooterMain, which
        // comes back up in Intro rather than resuming.
        s.game.EnterEndState(); s.Step(0.1f);
        EngineLoop.SendToAll("OnApplicationFocus", true); s.Step(0.1f);
        Assert.Equal("shooterMain", SceneManager.GetActiveScene().name);
        Assert.Equal(S.Intro, Now);
        NoErrors();
    }

    [Fact]
    public void WavesOfEnemies()
    {
        var s = Load();
        // The first batch of the first wave is two laser drones.
        s.Next(0.2f);
        var drones = s.enemies.activeEnemies.ToList();
        Assert.Equal(2, drones.Count); Assert.All(drones, e => Assert.Equal(Enemy.EnemyType.LaserDrone, e.type));
        // Each drone is placed on the movement spline at its walker's progress, within 0.01 units.
        Assert.All(drones, e => Assert.True(Vector3.Distance(s.enemies.enemyMovementSpline.GetPoint(e.splineWalker.progress), e.transform.position) < 0.01f));
        Assert.Equal(2, s.radar.enemyPanels.Count);
        // Left alone they move, telegraph and attack, never more than the wave's one attacker at a time.
        int most = 0;
        // At most 600 frames of 1/30 s (20 s of game time); the loop stops on the first frame
        // health leaves 5, that is, when the first attack lands. most keeps the largest number of
        // drones seen in Telegraph or Attack on a single frame.
        for (int i = 0; i < 600 && s.player.health.value == 5f; i++)
        {
            s.Step(1f / 30f);
            most = System.Math.Max(most, drones.Count(e => e.state.value == Enemy.State.Telegraph || e.state.value == Enemy.State.Attack));
        }
        // Exactly one point of damage, and at no frame were two drones telegraphing or attacking
        // at once.
        Assert.Equal(4f, s.player.health.value); Assert.Equal(1, most);
        // Projectiles kill them: score, explosion, energy for the power meter, then the next batch.
        foreach (var e in drones) Hit(e, 1f);
        s.Step(2.5f);
        // Two kills give score 2, enemiesDestroyed 2 and power 2, so each kill adds one to each of
        // them.
        Assert.Equal(2, Player.score.value); Assert.Equal(2, s.player.enemiesDestroyed); Assert.Equal(2f, s.player.power.value);
        Assert.True(Posted("DroneDeath"));
        // The 2.5 s step lets the deaths finish and the next batch spawn: a single punch drone.
        var punch = Assert.Single(s.enemies.activeEnemies); Assert.Equal(Enemy.EnemyType.PunchDrone, punch.type);
        Hit(punch, 1f);
        // RunUntil stops at End or after 5 seconds; the next assert checks that End was reached.
        s.RunUntil(S.End, 5f);
        // The end of the waves ends the round; the next wave is saved.
        Assert.Equal(S.End, Now);
        // Finishing wave index 0 moves currentWave to waves[1] and saves lastWaveCompleted 1 with
        // a time. UnlockThresholdsAndWaveProgressExpiry reads both back.
        Assert.Same(s.waves.waves[1], s.enemies.currentWave);
        Assert.Equal(1, PlayerPrefs.GetInt("lastWaveCompleted")); Assert.True(PlayerPrefs.HasKey("WaveCompleteDateTime"));
        NoErrors();
    }

    [Fact]
    public void HeroesAttackTakeDamageAndPowerMove()
    {
        // The delegate runs before the scene is built, so the player starts as character 2. A
        // totalScore of 2000 is past the last unlock threshold of 1600, so all four heroes can be
        // selected.
        var s = Load(() => { PlayerPrefs.SetInt("currentCharacter", 2); PlayerPrefs.SetInt("totalScore", 2000); });
        Assert.Equal(Player.Character.Stinkfly, s.player.character);
        var l = s.player.projectileLaunchers;
        // Only the chosen hero's model and launcher are active; launcher 0 is switched off.
        Assert.True(s.player.characterObjects[2].activeSelf && l[2].gameObject.activeSelf && !l[0].gameObject.activeSelf);
        // Set on the prefab before Next, so laser drones spawned afterwards wait far longer than
        // this test runs before acting.
        s.enemies.laserDronePrefab.actionDelay = new MinMaxFloat(60, 70, 60);
        s.Next(1f);
        // Heroes 0 to 3 in turn; SelectCharacter also saves the choice under currentCharacter.
        for (int hero = 0; hero < 4; hero++)
        {
            s.ui.SelectCharacter(hero);
            Assert.Equal(hero, PlayerPrefs.GetInt("currentCharacter"));
            // Holding for a full second fills the hero's charge bar to 1; the release a line later
            // fires the charged shot.
            Input.StandInSetMouse(new Vector3(800, 200), true); s.Step(1f);
            Assert.Equal(1f, s.ui.characterSpecificProgressBar.fillAmount);
            Input.StandInSetMouse(new Vector3(800, 200), false); s.Step(0.4f);
            // Each hero is checked by its own trace: shard clones carrying the damage from
            // DataCore.PlayerStats, a moving fireball of 1.5 damage, or the launcher's persistent
            // projectile (plus the sonic effect renderer for hero 3).
            if (hero == 0) Assert.Contains(Object.FindObjectsOfType<Projectile>(), p => p.name == "Shard(Clone)" && p.damage == DataCore.PlayerStats.diamondhead_AttackDamage);
            if (hero == 1) Assert.Contains(Object.FindObjectsOfType<Projectile>(), p => p.name == "Fireball(Clone)" && p.damage == 1.5f && p.GetComponent<MoveForward>().enabled);
            if (hero == 2) Assert.True(l[2].GetComponentInChildren<Projectile_Persistent>().gameObject.activeSelf);
            if (hero == 3) Assert.True(l[3].GetComponentInChildren<Projectile_Persistent>().gameObject.activeSelf && Object.FindObjectOfType<FourArmsSonicFxManager>()._renderer.gameObject.activeSelf);
            // Two more seconds let the shot finish before the next hero is selected.
            s.Step(2f);
        }
        // The heroes switched to play their own arm animations: Heatblast's charge and release, Four Arms' charge loop and sonic clap.
        Assert.True(s.arms.GetBool("AttackRightCharge") && s.arms.GetBool("AttackRightRelease") && s.arms.GetBool("Charging") && s.arms.GetBool("Sonic"));
        // A hit lowers health, shakes the phone and plays the damage animation.
        int vibrations = Handheld.StandInVibrateCount;
        // From 5 health to 4, one more vibration and the Damage animator flag.
        s.player.TakeDamage(1f);
        Assert.Equal(4f, s.player.health.value); Assert.Equal(vibrations + 1, Handheld.StandInVibrateCount); Assert.True(s.arms.GetBool("Damage"));
        // Full power: Cannonbolt rolls over the active enemies.
        Input.StandInPressKey(KeyCode.E); s.Step(1.2f);
        Assert.True(s.ui.powerButton.interactable);
        // Cleared so the counts below see only what this one press posts.
        AkSoundEngine.StandInPostedEvents.Clear();
        s.ui.powerButton.onClick.Invoke();
        // One press: the Omnitrix sound from the button and from the transformation, Cannonbolt once.
        Assert.Equal(2, AkSoundEngine.StandInPostedEvents.Count(p => p.Key == "OmniTransform")); Assert.Single(AkSoundEngine.StandInPostedEvents, p => p.Key == "Cannonbolt");
        // The power move puts the player in Special and spends all power.
        Assert.Equal(Player.State.Special, s.player.state.value); Assert.Equal(0f, s.player.power.value);
        Assert.True(s.player.cannonBoltAnimator.GetBool("Activate") && s.arms.GetBool("HandsDown"));
        // After 6.5 s both active drones have been destroyed by the roll; 3 s later the player is
        // back to Idle.
        s.Step(6.5f);
        Assert.Equal(2, s.player.enemiesDestroyed);
        s.Step(3f);
        Assert.Equal(Player.State.Idle, s.player.state.value);
        // Health at zero ends the round, here in the middle of a second Cannonbolt, whose effect goes away.
        Input.StandInPressKey(KeyCode.E); s.Step(1.2f);
        s.ui.powerButton.onClick.Invoke(); s.Step(1f);
        Input.StandInPressKey(KeyCode.Tab); s.Step(0.1f);
        Assert.Equal(S.End, Now);
        Assert.False(s.player.cannonBoltRenderer.enabled); Assert.True(s.player.cannonBoltAnimator.GetBool("Idle"));
        NoErrors();
    }

    // Walkers keep their distance across the spline's seam: one at 0.99 bars a move to 0.005.
    [Fact]
    public void WalkersKeepApartAcrossTheSplineSeam()
    {
        // The first batch gives two walkers to place by hand.
        var s = Load();
        s.Next(0.2f);
        var (a, b) = (s.enemies.activeEnemies[0].splineWalker, s.enemies.activeEnemies[1].splineWalker);
        // Setting progress and targetProgress together puts each walker at rest at that point.
        a.progress = a.targetProgress = 0.99f; b.progress = b.targetProgress = 0.03f;
        b.Move(EnemySplineWalker.Direction.CounterClockwise);
        // Distance is measured both ways round the closed loop. For example, 0.99 against 0.005 is
        // 0.985 one way and 0.015 the other, and the smaller value must still reach
        // minimumWalkerBoundary.
        float apart = Mathf.Abs(a.targetProgress - b.targetProgress);
        Assert.True(Mathf.Min(apart, 1f - apart) >= b.minimumWalkerBoundary);
        NoErrors();
    }

    // A hit that interrupts a laser drone's telegraph closes its laser eyes.
    [Fact]
    public void AHitDuringATelegraphClosesTheDroneLasers()
    {
        var s = Load();
        s.enemies.laserDronePrefab.actionDelay = new MinMaxFloat(60, 70, 60);
        s.Next(0.5f);
        // Five health means the single hit below damages the drone without killing it, so it stays
        // to react.
        var drone = s.enemies.activeEnemies[0]; drone.healthStatus.health.max = 5f; drone.healthStatus.health.SetToMax();
        // The state is forced into Telegraph; the step lets the drone run its telegraph behaviour
        // before the hit.
        drone.state.value = Enemy.State.Telegraph; s.Step(0.1f);
        // Cleared so the checks below only see events posted after the hit.
        AkSoundEngine.StandInPostedEvents.Clear();
        Hit(drone, 1f); s.Step(0.6f);
        Assert.True(Posted("DroneHit")); Assert.True(Posted("DroneLaserClose"));
        NoErrors();
    }

    // Each hero's shot, fired at the enemy the arms and camera point at, reaches it and takes its damage off (the first hit).
    [Theory]
    [InlineData(0, 1f, 0.25f)]     // Diamondhead: a full charge releases shards
    [InlineData(1, 1f, 1.5f)]      // Heatblast: a full fireball flies where the camera looks
    [InlineData(2, 0.1f, 0.5f)]    // Stinkfly: a tap throws a slimeball
    [InlineData(2, 1f, 0.2f)]      // Stinkfly: a full charge sprays the stream
    [InlineData(3, 1f, 0.0625f)]   // Four Arms: a full charge claps thunder
    public void HeroShotReachesTheEnemyAndDamagesIt(int hero, float hold, float damage)
    {
        // All heroes are unlocked, so any index in the test data can be selected.
        var s = Load(() => PlayerPrefs.SetInt("totalScore", 2000));
        s.enemies.laserDronePrefab.actionDelay = new MinMaxFloat(60, 70, 60);
        s.Next(3f);
        var target = s.enemies.activeEnemies[0]; var hp = target.healthStatus.health;
        // Five health keeps the target alive, so every hero's first hit can be measured.
        hp.max = 5f; hp.SetToMax();
        // Each decrease records previousValue minus value, so hits[0] is the first hit's size, for
        // example 0.0625 for hero 3.
        var hits = new System.Collections.Generic.List<float>(); hp.OnValueDecrease += () => hits.Add(hp.previousValue - hp.value);
        Vector3 at = target.collider.transform.position;
        // Aim turns the camera (and the arms that follow it) straight at the target's collider.
        Aim(Quaternion.LookRotation(at - s.cam.transform.position));
        s.ui.SelectCharacter(hero);
        // hold is the charge time: 0.1 s counts as a tap, 1 s as a full charge.
        Input.StandInSetMouse(new Vector3(800, 200), true); s.Step(hold);
        Input.StandInSetMouse(new Vector3(800, 200), false); s.Step(2f);
        // Compared to four decimal places.
        Assert.Equal(damage, hits.First(), 4);
        NoErrors();
    }

    [Fact]
    public void ScoreAddsToSavedXpAndUnlocksHeroes()
    {
        // At 150 points only hero 0 is unlocked; hero 1 needs 200.
        var s = Load(() => PlayerPrefs.SetInt("totalScore", 150));
        Assert.Equal(150, DataCore.totalScore);
        Assert.True(DataCore.IsCharacterUnlocked(0)); Assert.False(DataCore.IsCharacterUnlocked(1));
        // Selecting the locked hero 1 is refused, and the player stays hero 0.
        s.ui.SelectCharacter(1);
        Assert.Equal(Player.Character.Diamondhead, s.player.character);
        // Raising the round score adds the same 60 to the saved total: 150 + 60 = 210. That passes
        // 200 and unlocks hero 1, but not hero 2 at 900.
        Player.score.value += 60;
        Assert.Equal(210, DataCore.totalScore); Assert.Equal(210, PlayerPrefs.GetInt("totalScore"));
        Assert.True(DataCore.IsCharacterUnlocked(1)); Assert.False(DataCore.IsCharacterUnlocked(2));
        s.ui.SelectCharacter(1);
        Assert.Equal(Player.Character.Heatblast, s.player.character);
        // After a reload the new player counts each point once.
        EngineLoop.SendToAll("OnApplicationFocus", true); s.Step(0.1f);
        Player.score.value += 10;
        Assert.Equal(220, PlayerPrefs.GetInt("totalScore"));
        NoErrors();
    }

    [Fact]
    public void HudRadarAndResults()
    {
        var s = Load();
        s.Next(0.5f);
        Assert.Same(s.sky.skyboxMat, RenderSettings.skybox);
        // The sky texture is one of the two named skies.
        Assert.Contains(s.sky.skyboxMat.GetTexture("_Tex").name, new[] { "Desert", "City" });
        // The HUD starts with full health, score "0" and the power button off.
        Assert.Equal(1f, s.ui.lifeMeterImage.fillAmount); Assert.Equal("0", s.ui.scoreField.text); Assert.False(s.ui.powerButton.interactable);
        // Settings toggles are saved and applied.
        s.ui.arToggle.isOn = false; s.ui.musicToggle.isOn = false;
        // Turning AR off is saved as false and makes the camera clear to the skybox; turning music
        // off sets the MusicVolume RTPC to 0.
        Assert.False(PlayerPrefsX.GetBool("augmentedRealityEnabled", true)); Assert.Equal(CameraClearFlags.Skybox, s.cam.clearFlags);
        Assert.Equal(0f, AkSoundEngine.StandInRTPCValues["MusicVolume"]);
        // Damage and low health warnings.
        s.player.TakeDamage(3f);
        Assert.Equal(0.4f, s.ui.lifeMeterImage.fillAmount, 3); Assert.Equal(1f, s.ui.damageOverlayFader.GetComponent<CanvasGroup>().alpha);
        Assert.True(s.ui.lifeMeterFlicker.enabled); Assert.True(Posted("LowHealthStart"));
        // Full power makes the button interactable, starts its Ready animation and posts
        // SuperReady.
        s.player.power.SetToMax();
        Assert.True(s.ui.powerButton.interactable && s.ui.powerButtonAnimator.GetBool("Ready")); Assert.True(Posted("SuperReady"));
        // Radar: a dot and an edge arrow per enemy; behind the camera a telegraphing enemy flashes its arrow and warns.
        Aim(Quaternion.Euler(0, 180, 0)); s.Step(0.1f);
        var drone = s.enemies.activeEnemies[0];
        var arrow = s.radar.indicatorPanels.Single(i => i.trackedEnemy == drone);
        Assert.Equal(2, s.radar.enemyPanels.Count); Assert.Equal(1f, arrow.canvasGroup.alpha);
        // Telegraphing makes the arrow flash, highlights the radar dot and starts the radar
        // warning.
        drone.state.value = Enemy.State.Telegraph; s.Step(0.1f);
        Assert.True(arrow.anim.GetBool("Flashing")); Assert.True(s.radar.enemyPanels.Single(p => p.trackedEnemy == drone).highlight.activeSelf);
        Assert.True(Posted("RadarWarningStart"));
        // A kill scores; losing shows the failed wave and counts the results up.
        Hit(drone, 1f); s.Step(1.5f);
        Assert.Equal("1", s.ui.scoreField.text); Assert.True(Posted("RadarWarningStop"));
        // Health 2 goes to 0, so the damage taken in the results is 3 + 2 = 5. Six seconds let the
        // lose panel fade in and the results count up.
        s.player.health.SetToMin(); s.Step(6f);
        Assert.Equal(1f, s.ui.losePanelFader.GetComponent<CanvasGroup>().alpha); Assert.Equal(0f, s.ui.winPanelFader.GetComponent<CanvasGroup>().alpha);
        Assert.EndsWith(" 1", s.ui.waveNumText.text);
        Assert.EndsWith(" 1", s.ui.enemiesDestroyedText.text); Assert.EndsWith(" 5", s.ui.damageTakenText.text); Assert.Matches(" 0:0[0-9]$", s.ui.timeTakenText.text);
        NoErrors();
    }

    [Fact]
    public void ReloadLeavesOneRoundHandlerEach()
    {
        // Hero 3 is chosen and everything is unlocked before the first load.
        var s = Load(() => { PlayerPrefs.SetInt("currentCharacter", 3); PlayerPrefs.SetInt("totalScore", 2000); });
        // The scene reloads straight away, so any handler registered twice across the reload would
        // show up in the counts below.
        EngineLoop.SendToAll("OnApplicationFocus", true); s.Step(0.1f);
        // Counts recorded lines containing the text anywhere.
        int Logged(string text) => LogRecorder.Lines.Count(l => l.Contains(text));
        // After the reload a round start loads one skybox, and a round ending while Four Arms holds a charge throws one punch.
        s.Next(0.5f);
        // One skybox load per round start shows a single round-start handler after the reload.
        Assert.Equal(1, Logged("SKYBOXMANAGER || Loading"));
        // Switched away and back, Four Arms still answers the round's end.
        s.ui.SelectCharacter(0); s.ui.SelectCharacter(3);
        Input.StandInSetMouse(new Vector3(800, 200), true); s.Step(0.3f);
        s.game.EnterEndState(); s.Step(0.5f);
        // The round ends during a 0.3 s charge, and exactly one punch begins.
        Assert.Equal(1, Logged("Beginning of punch"));
        NoErrors();
    }

    /// <summary>
    /// A fixed fingerId and y of 250 make successive frames read as the same finger; only phase and
    /// x change.
    /// </summary>
    static Touch Finger(TouchPhase phase, float x) => new Touch { fingerId = 3, phase = phase, position = new Vector2(x, 250) };
    /// <summary>
    /// Sets the frame's touches and advances the loop by one 1/30 s frame.
    /// </summary>
    static void Frame(params Touch[] t) { Input.StandInSetTouches(t); EngineLoop.Frame(1f / 30f); }

    [Fact]
    public void TouchAndGyroInput()
    {
        // Saved before load, so the gyro debug panel shows (its alpha is asserted at 1).
        var s = Load(() => PlayerPrefsX.SetBool("gyroDebug", true));
        // The log text sits under a DebugUI panel with a CanvasGroup and controller;
        // GetTouchPoints writes the touch count to its own text.
        var log = new GameObject("GyroLog"); var logText = log.AddComponent<Text>(); log.AddComponent<GyroLog>().debugText = logText;
        var panel = new GameObject("DebugUI"); panel.AddComponent<CanvasGroup>(); log.transform.SetParent(panel.transform);
        panel.AddComponent<DebugUIController>();
        var touches = new GameObject("Touches").AddComponent<GetTouchPoints>(); touches.debugText = new GameObject("TouchCount").AddComponent<Text>();
        s.Next(1f);
        // A press over the UI does not fire; elsewhere it does, and the release lets go.
        s.events.standInPointerOverObject = s.ui.pauseButton.gameObject;
        Frame(Finger(TouchPhase.Began, 200));
        Assert.False(s.player.pointerDown);
        s.events.standInPointerOverObject = null;
        Frame(Finger(TouchPhase.Began, 200));
        // A touch at x 200 starts an attack from the left hand.
        Assert.True(s.player.pointerDown); Assert.Equal(Player.State.Attack, s.player.state.value); Assert.Equal(EquipItem.Hand.Left, s.player.firingHand);
        Assert.Equal("Touches: 1", touches.debugText.text);
        Frame(Finger(TouchPhase.Ended, 200));
        Assert.False(s.player.pointerDown);
        // The gyroscope turns the camera; the debug panel logs its readings.
        Aim(Quaternion.Euler(0, 90, 0)); s.Step(0.1f);
        Assert.True(Vector3.Distance(Vector3.right, s.cam.transform.forward) < 0.001f);
        Assert.Equal(1f, panel.GetComponent<CanvasGroup>().alpha); Assert.Contains(s.gyro.lastGyroReading.ToString(), logText.text);
        // With the fallback on, a one-finger drag turns the camera: 200 of 1000 px is 54 degrees.
        SROptions.Current.useFallbackInput = true;
        // Two Moved frames 200 px apart set the camera's yaw to 54 degrees, checked to one
        // decimal.
        Frame(Finger(TouchPhase.Moved, 510)); Frame(Finger(TouchPhase.Moved, 710));
        Assert.Equal(54f, s.cam.transform.rotation.eulerAngles.y, 1);
        // Ends the touch so the drag does not carry into later frames.
        Frame(Finger(TouchPhase.Ended, 710));
        NoErrors();
    }

    [Fact]
    public void DebugOptionsAndCheats()
    {
        var s = Load();
        var o = SROptions.Current; var names = new System.Collections.Generic.List<string>();
        // SROptions.Current is shared, so the listener is removed in finally even if an assert
        // fails.
        SROptionsPropertyChanged heard = (_, n) => names.Add(n); o.PropertyChanged += heard;
        try
        {
            // The language is saved; ClearLanguage puts ENGLISH back, and the single LanguagePref
            // entry expected below shows no second notice for that reset.
            o.LanguagePref = "FRENCH"; Assert.Equal("FRENCH", PlayerPrefs.GetString("LanguagePref"));
            o.ClearLanguage(); Assert.Equal("ENGLISH", o.LanguagePref);
            // TotalXP writes both DataCore and the saved prefs.
            o.TotalXP = 900; Assert.Equal(900, DataCore.totalScore); Assert.Equal(900, PlayerPrefs.GetInt("totalScore"));
            o.CalibrationUI = true; o.UseFreewheel = false; Assert.False(DataCore.GetUseFreewheel());
            o.ShooterCheatOverlay = true; Assert.Equal(1f, s.cheats.GetComponent<CanvasGroup>().alpha);
            o.GyroscopeDebug = true; o.useFallbackInput = false;
            // Each change is announced under the name of the property a panel reads.
            Assert.Equal(new[] { "LanguagePref", "TotalXP", "CalibrationUI", "UseFreewheel", "ShooterCheatOverlay", "GyroscopeDebug", "useFallbackInput" }, names);
        }
        finally { o.PropertyChanged -= heard; }
        // The overlay's buttons act on the round.
        s.Next(0.5f);
        // 5 - 2 = 3 health, then the full-health button sets it back to 5.
        s.player.TakeDamage(2f); s.cheats.OnFullHealthButton(); Assert.Equal(5f, s.player.health.value);
        s.cheats.OnFullPowerButton(); Assert.Equal(1f, s.player.power.percentage);
        // Winning the wave jumps the round straight to End.
        s.cheats.OnWinWaveButton(); Assert.Equal(S.End, Now);
        // Jump to wave 1 (numbered from 1) from wave 2: the next round plays it from its first batch.
        s.game.AdvanceState(); s.Step(0.5f);
        // After JumpToWave1 and one more advance, wave index 0 is current again, with its first
        // batch of two laser drones.
        o.JumpToWave1(); s.game.AdvanceState(); s.Step(0.5f);
        Assert.Equal(0, s.waves.currentWaveIndex);
        Assert.Equal(2, s.enemies.activeEnemies.Count(e => e.type == Enemy.EnemyType.LaserDrone));
        // The lose button ends the round with health at 0.
        s.cheats.OnLoseButton(); Assert.Equal(S.End, Now); Assert.Equal(0f, s.player.health.value);
        // LoadTestScene switches to the "test" scene with the debug panel closed.
        s.Step(0.1f); o.LoadTestScene(); s.Step(0.1f);
        Assert.Equal("test", SceneManager.GetActiveScene().name); Assert.False(SRDebug.Instance.IsDebugPanelVisible);
        // The console is hidden first, so adding ShowDockedConsole is what makes it visible.
        SRDebug.Instance.DockConsole.IsVisible = false; Add<ShowDockedConsole>("Console"); Assert.True(SRDebug.Instance.DockConsole.IsVisible);
        // Pressing R with these components present logs the marker line and deletes the saved
        // totalScore.
        Add<UnloadAssets>("Unload"); Add<DeletePlayerPrefs>("Wipe"); Input.StandInPressKey(KeyCode.R); s.Step(0.05f);
        Assert.Contains("Log: >>>>.<<<<", LogRecorder.Lines); Assert.False(PlayerPrefs.HasKey("totalScore"));
        NoErrors();
    }

    /// <summary>
    /// The object gets a RectTransform; a null parent leaves it at the scene root.
    /// </summary>
    static T Add<T>(string n, Transform parent = null) where T : Component
    {
        var go = new GameObject(n, typeof(RectTransform)); go.transform.SetParent(parent); return go.AddComponent<T>();
    }

    [Fact]
    public void SceneMotionComponents()
    {
        // No scene is loaded here: each motion component is built and checked on its own.
        World.Fresh();
        var cam = Add<Camera>("Main Camera"); cam.tag = "MainCamera";
        // The target sits 10 units along x and is rolled 30 degrees about z, for the follow, look,
        // match and orbit checks.
        var target = new GameObject("Target").transform; target.position = new Vector3(10, 0, 0); target.rotation = Quaternion.Euler(0, 0, 30);
        var follow = Add<FollowBehavior>("Follow"); follow.followTarget = target;
        var look = Add<LookAtBehavior>("Look"); look.target = target;
        var match = Add<MatchRotationBehavior>("Match"); match.target = target; match.matchZ = true;
        var orbit = Add<OrbitBehavior>("Orbit"); orbit.rotateAroundObject = target; orbit.rotationSpeed = 90;
        var spin = Add<Spin>("Spin");
        var scale = Add<ScaleBehavior>("Scale"); scale.curve = AnimationCurve.Linear(0, 1, 1, 2);
        var spinSimple = Add<SpinSimple>("SpinSimple"); spinSimple.useLinearEase = true;
        // Four control points in a straight line along x, from 0 to 3.
        var spline = Add<BezierSpline>("Spline"); spline.points = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(3, 0, 0) };
        var walker = Add<SplineWalker>("Walker"); walker.spline = spline; walker.duration = 1; walker.mode = SplineWalkerMode.PingPong;
        // The decorator object is kept inactive while its fields are set, then activated. It
        // places two items, the second at the spline's end (3,0,0).
        var decoGo = new GameObject("Decorator"); decoGo.SetActive(false);
        var deco = decoGo.AddComponent<SplineDecorator>(); deco.spline = spline; deco.frequency = 2; deco.items = new[] { StandIn.Prefab.Create("Lamp").transform };
        decoGo.SetActive(true);
        // ToggleOn(1) turns B on and A off.
        var group = Add<TransformToggleGroup>("Group"); group.transforms = new[] { Add<Transform>("A", group.transform), Add<Transform>("B", group.transform) };
        group.ToggleOn(1);
        var wall = Add<BoxCollider>("Wall"); wall.transform.position = new Vector3(0, 0, 5); wall.gameObject.layer = 13;
        // The mask 1 << 13 selects only the wall's layer 13, so the cursor rests on the wall at z
        // 4.5, in front of its centre at z 5.
        var cursor = Add<Holocursor>("Cursor"); cursor.targetLayer = 1 << 13;
        var boom = Add<InstantiateOnDestroyBehavior>("Boom"); boom.objectToInstantiate = StandIn.Prefab.Create("Explosion");
        var trigger = Add<OnTriggerEnterAction>("Trigger"); int entered = 0;
        trigger.onTriggerEnterAction = new UnityEvent(); trigger.onTriggerEnterAction.AddListener(() => entered++);
        var copy = Add<ButtonCopyController>("Copy"); copy.copyText = copy.gameObject.AddComponent<Text>();
        var glow = Add<OmnitrixGlow>("Glow"); glow.gameObject.AddComponent<Image>();
        // 0.5 s at 1/30 s per frame is 15 frames; with the single frame after the actions that
        // makes the 16/30 checked on the walker.
        EngineLoop.Run(0.5f, 1f / 30f);
        // Pointer down colours the copy text, the trigger message calls the event once, and
        // destroying boom spawns an Explosion clone.
        copy.OnPointerDown(); trigger.SendMessage("OnTriggerEnter", wall); Object.Destroy(boom.gameObject);
        EngineLoop.Frame(1f / 30f);
        // The follower has moved toward x 10 but not reached it.
        Assert.InRange(follow.transform.position.x, 1f, 9f);
        Assert.True(Vector3.Distance(Vector3.right, look.transform.forward) < 0.01f);
        Assert.Equal(30f, match.transform.eulerAngles.z, 1);
        // The orbiter stays 10 units from the target and has swung past z 5.
        Assert.Equal(10f, Vector3.Distance(orbit.transform.position, target.position), 2); Assert.True(orbit.transform.position.z > 5f);
        Assert.Equal(5.3f, spin.transform.eulerAngles.y, 0);
        Assert.Equal(1.53f, scale.transform.localScale.x, 1); Assert.InRange(spinSimple.transform.localEulerAngles.z, 80f, 110f);
        // With a duration of 1, 16/30 of a second has not reached the PingPong turn, so the walker
        // is still at that point of the spline.
        Assert.True(Vector3.Distance(spline.GetPoint(16f / 30f), walker.transform.position) < 0.01f);
        Assert.Equal(2, decoGo.transform.childCount); Assert.Equal(new Vector3(3, 0, 0), decoGo.transform.GetChild(1).localPosition);
        Assert.False(group.transforms[0].gameObject.activeSelf); Assert.True(group.transforms[1].gameObject.activeSelf);
        Assert.Equal(4.5f, cursor.transform.position.z, 2);
        Assert.NotNull(GameObject.Find("Explosion(Clone)")); Assert.Equal(1, entered); Assert.Equal(copy.hitColor, copy.copyText.color);
        // After 1.8 s more, the glow has faded to alpha 0 at a scale of about 0.7.
        EngineLoop.Run(1.8f, 1f / 30f);
        Assert.Equal(0f, glow.GetComponent<Image>().color.a, 1); Assert.Equal(0.7f, glow.transform.localScale.x, 1);
    }

    [Fact]
    public void PowerMoveOnlyAtFullPower()
    {
        var s = Load();
        s.Next(1f);
        // Four power is short of full.
        s.player.power.value = 4f;
        s.player.ActivatePower(); s.Step(0.1f);
        // Without full power, ActivatePower leaves the player Idle with power untouched, posts
        // OmniGlitch and does not start the roll.
        Assert.Equal(Player.State.Idle, s.player.state.value); Assert.Equal(4f, s.player.power.value);
        Assert.True(Posted("OmniGlitch")); Assert.False(s.player.cannonBoltAnimator.GetBool("Activate"));
        NoErrors();
    }

    [Fact]
    public void UnlockThresholdsAndWaveProgressExpiry()
    {
        // Each pair is a total score and the expected number of unlocked heroes; thresholds at
        // 200, 900 and 1600 each add one, and hero 0 is unlocked from 0.
        foreach (var (score, unlocked) in new[] { (0, 1), (199, 1), (200, 2), (899, 2), (900, 3), (1599, 3), (1600, 4) })
        {
            // totalScore is set directly, so UpdateUnlockValues must run before the unlock checks.
            DataCore.totalScore = score; DataCore.UpdateUnlockValues();
            Assert.Equal(unlocked, Enumerable.Range(0, 4).Count(DataCore.IsCharacterUnlocked));
        }
        // Saved wave progress holds for 15 minutes.
        foreach (var (minutes, wave) in new[] { (10, 1), (20, 0) })
        {
            // At 10 minutes old the saved wave 1 is kept; at 20 it is reset to 0, and the reset is
            // written back to lastWaveCompleted.
            var s = Load(() =>
            {
                PlayerPrefs.SetInt("lastWaveCompleted", 1);
                // Convert.ToString formats the time in the current culture, the same culture it is
                // read back in.
                PlayerPrefs.SetString("WaveCompleteDateTime", System.Convert.ToString(System.DateTime.Now.AddMinutes(-minutes)));
            });
            Assert.Equal(wave, s.waves.currentWaveIndex); Assert.Same(s.waves.waves[wave], s.enemies.currentWave);
            Assert.Equal(wave, PlayerPrefs.GetInt("lastWaveCompleted"));
        }
        // A time saved in another culture's format that can't be read here counts as none: progress is kept.
        var t = Load(() => { PlayerPrefs.SetInt("lastWaveCompleted", 1); PlayerPrefs.SetString("WaveCompleteDateTime", "31/12/2026 23:00:00"); });
        // The unreadable time leaves wave 1 current.
        Assert.Equal(1, t.waves.currentWaveIndex); Assert.Same(t.waves.waves[1], t.enemies.currentWave);
        NoErrors();
    }
}
