// The AR experience's automated play-through (TestPlayGame) over both scenes, and the wave records it leaves in the metrics table.
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Renneren.Eltanix;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static ArFrontEndScene;

/// <summary>
/// Both tests start a fresh shooter scene with preset PlayerPrefs, register scene setups, then step
/// the engine loop and read what the game wrote under persistentDataPath. The first hands control
/// to the TestPlayGame driver and waits on its log lines. It then checks the screenshot files, the
/// player's state, the shots fired per level and the CloudConnector metrics and story tables. The
/// second plays by hand, winning one wave and losing the next twice, and checks the metrics rows
/// and the analytics calls in order. Any logged exception or REJECTED line fails either test.
/// </summary>
public class ArFrontEndPlayThroughTests
{
    /// <summary>
    /// A REJECTED line counts as a failure just like an exception.
    /// </summary>
    static void NoErrors() => Assert.Empty(LogRecorder.Lines.Where(l => l.StartsWith("Exception") || l.Contains("REJECTED")));

    // The face-tracking scene's test interface and settings panel, as the scene holds them.
    static void TestInterface(ArFrontEndScene x)
    {
        // The settings panel is built on the Settings object with each control assigned, before
        // the test interface points its buttons at the panel's handlers.
        var set = A<CanvasGroup>("Settings").gameObject.AddComponent<SettingsManager>();
        set.musicToggle = A<Toggle>("Music"); set.sfxToggle = A<Toggle>("Sfx"); set.arToggle = A<Toggle>("Ar"); set.dropdown = A<Dropdown>("Language");
        set.ageGateCG = A<CanvasGroup>("AgeGate"); set.modalCG = A<CanvasGroup>("Modal"); set.settingsButtons = new[] { G("SettingsButton") };
        set.touHighlight = G("TouHighlight"); set.touScrollview = G("Tou"); set.touScrollbar = A<Scrollbar>("TouBar");
        set.privacyHighlight = G("PrivacyHighlight"); set.privacyScrollview = G("Privacy"); set.privacyScrollbar = A<Scrollbar>("PrivacyBar");
        var ti = G("TestInterface").AddComponent<FaceTrackingTestInterface>();
        ti.homeSettingsButton = B("HomeSettingsButton", set.OnSettingsButton);
        ti.privacyTermsButton = B("PrivacyButton", () => set.OnModalOpenButton(false));
        ti.termsButton = B("TermsButton", () => set.OnModalOpenButton(true));
        ti.termsModalCloseButton = B("ModalCloseButton", set.OnModalCloseButton);
        ti.settingsCloseButton = B("SettingsCloseButton", set.OnSettingsExitButton);
        ti.homeTransformButton = GameObject.Find("HomeTransformButton").GetComponent<Button>();
        ti.homePlayGameButton = GameObject.Find("HomePlayButton").GetComponent<Button>();
        ti.selectNextCharacterButton = x.select.selectButtons[1];
        ti.omnitrixTransformButton = x.transformButton;
        // Pressing the transform button also calls the recorder's button-down handler.
        x.transformButton.onClick.AddListener(x.record.OnRecordButtonDown);
        ti.playbackSaveButton = x.playback.saveButton;
        ti.playbackPlayGameButton = GameObject.Find("PlaybackPlayButton").GetComponent<Button>();
        ti.instructState = x.instruct;
    }

    // Runs the loop until the driver logs the line (or gives up).
    static void Until(string line, float seconds = 600f)
    {
        // Steps 1/30 s per frame, so the default 600 s is at most 18000 frames; a REJECTED line
        // stops the wait early, so the assertion below fails at once.
        for (float t = 0; t < seconds && !LogRecorder.Lines.Contains(line) && !LogRecorder.Lines.Any(l => l.Contains("REJECTED")); t += 1f / 30f)
            EngineLoop.Frame(1f / 30f);
        Assert.Contains(line, LogRecorder.Lines);
    }

    [Fact]
    public void ScreenshotRunPressesThroughBothScenesPlaysAWaveAndWritesThePictures()
    {
        // Score 2000 and device fallbacks are set on the fresh scene before the driver starts.
        ShooterScene.Fresh(() => { PlayerPrefs.SetInt("totalScore", 2000); PlayerPrefsX.SetBool("useDeviceFallbacks", true); });
        ArFrontEndScene.Register(TestInterface);
        var shooter = ShooterScene.Register();
        string home = Environment.GetEnvironmentVariable("HOME");
        // HOME points at persistentDataPath so the screenshot folder lands under the Pictures path
        // made below; the finally block restores it.
        Environment.SetEnvironmentVariable("HOME", Application.persistentDataPath);
        string pictures = Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Pictures", "Ben10Screenshots")).FullName;
        try
        {
            var driverObject = new GameObject("TestDriver");
            // The driver is kept across scene loads so that one driver runs through both scenes.
            UnityEngine.Object.DontDestroyOnLoad(driverObject);
            var driver = driverObject.AddComponent<TestPlayGame>();
            // One frame runs first, then screenshot capture starts, then the test waits for the
            // trigger test's end line.
            EngineLoop.Frame();
            driver.CaptureScreenshots();
            Until("Log: Finished Trigger Test");
            // Single requires exactly one subfolder under the screenshot folder, and every listed
            // name must be in it.
            var shots = Directory.GetFiles(Directory.GetDirectories(pictures).Single()).Select(Path.GetFileNameWithoutExtension).ToList();
            foreach (var shot in new[] { "Intro", "Settings-1", "PrivacyPolicy", "TermsOfUse", "Select-4", "Transform", "Playback", "Saved", "Rotate", "ReadyToPlay", "Game-0", "WaveFinished" })
                Assert.Contains(shot, shots);
            // The trigger run ends as Fourarms with three enemies destroyed and the player alive.
            Assert.Equal(Player.Character.Fourarms, Player.instance.character);
            Assert.Equal(3, Player.instance.enemiesDestroyed);
            Assert.True(Player.instance.health.value > 0);
            // Two more waves, each with a hero the driver picks, told in a story and in the metrics table.
            // The driver takes the newly loaded scene's player and buttons: shots fired in every level.
            int fired = 0; var firedPerLevel = new System.Collections.Generic.List<int>();
            // Each Release message counts one shot.
            Renneren.EventSystem.Messenger.AddListener("Release", () => fired++, true);
            // At each End state the level's count is stored and the counter reset, so each level
            // gets its own count.
            GameController.state.OnChanged += st => { if (st == GameController.State.End) { firedPerLevel.Add(fired); fired = 0; } };
            // A wave's end screen that can't be pressed (no next button): the driver still goes on through the unlock screen.
            GameController.state.OnChanged += st => { if (st == GameController.State.End) shooter.ui.endPanel_nextButton = null; };
            driver.PlayXLevels(2);
            Until("Log: Finished 2 Levels Test");
            string tables = Path.Combine(Application.persistentDataPath, "CloudConnector");
            // Three rows: the trigger run's wave plus the two levels.
            Assert.Equal(3, File.ReadAllLines(Path.Combine(tables, "Metrics.jsonl")).Length);
            string story = (string)JObject.Parse(File.ReadAllText(Path.Combine(tables, "Story.jsonl")))["story"];
            // Splitting on the phrase gives one more piece than there are matches, so two starts
            // give three pieces.
            Assert.Equal(2, story.Split("Starting Wave").Length - 1);
            Assert.Contains("Completed Wave", story);
            Assert.Matches("Wave 1 in [0-9]+ on attempt 1 using (Diamondhead|Heatblast|Stinkfly)", story);
            Assert.Equal(2, firedPerLevel.Count);
            // Every level must have fired at least once.
            Assert.DoesNotContain(0, firedPerLevel);
            NoErrors();
        }
        finally { Environment.SetEnvironmentVariable("HOME", home); }
    }

    /// <summary>
    /// One won wave and two lost tries at the next become three metrics rows and eight analytics
    /// calls, and the win also unlocks Heatblast.
    /// </summary>
    [Fact]
    public void WaveStartsAndEndsBecomeMetricsRowsAndAnalyticsWithTheUnlockEarned()
    {
        // Worked example: 190 at the start plus the 20 added below gives the first row's
        // Total_Score of 210.
        ShooterScene.Fresh(() => PlayerPrefs.SetInt("totalScore", 190));
        // The analytics call list is static, so it is cleared before this test's calls.
        com.adobe.mobile.ADBMobile.StandInCalls.Clear();
        // Created before the load; its SessionID is what the first row must carry.
        var metrics = new GameObject("Metrics").AddComponent<RennerenMetrics>(); // from the front end, kept across loads
        var s = ShooterScene.Register();
        SceneManager.LoadScene(3);
        EngineLoop.Frame();
        s.Next(3f);
        // These 2 damage points become the first row's Damage_Taken.
        s.player.TakeDamage(2f); Player.score.value += 20;
        s.cheats.OnWinWaveButton(); s.Step(1f);
        s.game.AdvanceState(); s.Step(1f);
        // Each SetToMin loses the current try at wave 1, and the rows number these tries 1 and 2.
        s.player.health.SetToMin(); s.Step(1f);
        s.game.AdvanceState(); s.Step(1f);
        s.player.health.SetToMin(); s.Step(1f);
        var rows = File.ReadAllLines(Path.Combine(Application.persistentDataPath, "CloudConnector", "Metrics.jsonl")).Select(JObject.Parse).ToList();
        Assert.Equal(3, rows.Count);
        Assert.Equal(new[] { "Diamondhead", "0", "1", "2", "3", "210", metrics.SessionID },
            new[] { "Character", "Wave_ID", "Attempt", "Damage_Taken", "Time_Taken", "Total_Score", "Session_ID" }.Select(k => (string)rows[0][k]));
        // A lost wave names itself, and its retry is the second attempt.
        Assert.Equal(new[] { "1", "1", "5" }, new[] { "Wave_ID", "Attempt", "Damage_Taken" }.Select(k => (string)rows[1][k]));
        Assert.Equal(new[] { "1", "2" }, new[] { "Wave_ID", "Attempt" }.Select(k => (string)rows[2][k]));
        var calls = com.adobe.mobile.ADBMobile.StandInCalls;
        // Calls in order: game start, then a start and a complete for wave 0 followed by the
        // unlock, then a start and a fail for each lost try.
        Assert.Equal(new[] { "eventgamestart", "eventlevelstart", "eventlevelcomplete", "alienexperience:character unlocked", "eventlevelstart", "eventlevelfail", "eventlevelstart", "eventlevelfail" }, calls.Select(c => c.Name));
        Assert.Equal("Heatblast", calls[3].Data["charactername"]);
        Assert.Equal("1", calls[4].Data["gamelevel"]);
        NoErrors();
    }
}
