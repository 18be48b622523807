// Tests of the start: the host's entry scenes (`boot`: the level game's boot; `init`: the AR experience's boot gate).
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Eltanix.Loading;
using Eltanix.Missions;
using Eltanix.Save;
using Eltanix.Triggers;
using Eltanix.XML;
using NatCamU.Core;
using StandIn;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    /// <summary>
    /// The tests derive their expected missions from the current UTC date, so the expected dailies
    /// and weeklies change from one day to the next.
    /// </summary>
    static readonly DateTime Today = DateTime.UtcNow.Date;
    static readonly GoalType[] DefaultDailies = { GoalType.DEFEAT_NUM_ENEMIES, GoalType.COLLECT_OMNITRIX_TOKENS, GoalType.REACH_NUM_COMBO };
    static readonly GoalType[] DefaultWeeklies = { GoalType.DEFEAT_NUM_ENEMIES_AS_HEATBLAST, GoalType.DEFEAT_NUM_MELEE_CLOWNS };

    [Fact]
    public void LevelBootChoosesMissionsShowsLoadingSavesAndNextRunKeepsProgress()
    {
        string dir = World.Fresh();
        RunBoot(LocalUrl());
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        Assert.True(GameObject.FindGameObjectWithTag("LoadingScreen").GetComponent<LoadingScreen>().IsShowing);
        // The default daily rotates through the three entries by days since 2019-01-01, mod 3. For
        // example, on 2019-01-05 that is 4 days, 4 % 3 = 1, so COLLECT_OMNITRIX_TOKENS is
        // expected.
        var daily = DefaultDailies[(Today - new DateTime(2019, 1, 1)).Days % 3];
        Assert.Equal(daily, Globals.SaveData.DailyMission.Goal.GoalType);
        // The weekly index is whole weeks since 2019-01-07, mod 2. For example, on 2019-01-20 that
        // is 13 days, 13 / 7 = 1, 1 % 2 = 1, so DEFEAT_NUM_MELEE_CLOWNS is expected.
        Assert.Equal(DefaultWeeklies[(Today - new DateTime(2019, 1, 7)).Days / 7 % 2], Globals.SaveData.WeeklyMission.Goal.GoalType);
        // Nothing listens on the port LocalUrl returns, yet the Daily.xml written into the save
        // directory must equal the bundled Missions/Daily resource.
        Assert.Equal(Resources.Load<TextAsset>("Missions/Daily").text, File.ReadAllText(Path.Combine(dir, "Daily.xml")));
        Assert.Contains("m_dailyMission", File.ReadAllText(Path.Combine(dir, "Save.json")));

        // Progress, tokens and the saved file are set here. The second boot must then read them
        // back from disk, because RunBoot replaces Globals.SaveData with a fresh build first.
        SetProgress(Globals.SaveData.DailyMission, 2);
        SetProgress(Globals.SaveData.WeeklyMission, 7);
        Globals.SaveData.NumOmnitrixTokens = 321;
        new GameObject().AddComponent<SaveToDisk>().Save(Globals.SaveData);
        string progress = Globals.SaveData.DailyMission.Condition.GetProgressAsString();
        string weeklyProgress = Globals.SaveData.WeeklyMission.Condition.GetProgressAsString();

        // World.Fresh is not called again, so the second boot runs against the same directory and
        // the save written just above.
        EngineLoop.Reset();
        RunBoot(LocalUrl());
        Assert.Equal(321, Globals.SaveData.NumOmnitrixTokens);
        Assert.Equal(daily, Globals.SaveData.DailyMission.Goal.GoalType);
        Assert.Equal(progress, Globals.SaveData.DailyMission.Condition.GetProgressAsString());
        Assert.Equal(weeklyProgress, Globals.SaveData.WeeklyMission.Condition.GetProgressAsString());
        // Neither boot may log a line that starts with Error or Exception.
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Error") || l.StartsWith("Exception"));
    }

    [Fact]
    public void ChangedMissionXmlFromTheServerReplacesTheLocalCopy()
    {
        string dir = World.Fresh();
        // The served copy differs from the bundled one in its daily mission type and its start
        // date, which is moved to today. A changed goal type after boot therefore shows the
        // download won.
        string url = LocalUrl(), xml = Resources.Load<TextAsset>("Missions/Daily").text
            .Replace("<MISSION_TYPE>DEFEAT_NUM_ENEMIES<", "<MISSION_TYPE>DEFEAT_NUM_VILGAX<").Replace("<START_DATE>2019-01-01", "<START_DATE>" + Today.ToString("yyyy-MM-dd"));
        using (var listener = new HttpListener())
        {
            listener.Prefixes.Add(url);
            listener.Start();
            // The serving loop runs on a pool thread while RunBoot drives frames on this one. It
            // ends once the listener stops at the end of the using block.
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    // Only /Daily.xml has content. Any other path, such as the weekly URL, gets an
                    // empty body, and the empty body becomes a 404 on the next line.
                    var body = System.Text.Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/Daily.xml" ? xml : "");
                    context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });
            // The boot runs inside the using block so the listener serves every request made
            // during it.
            RunBoot(url);
        }
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        Assert.Equal(xml, File.ReadAllText(Path.Combine(dir, "Daily.xml")));
        Assert.Equal(GoalType.DEFEAT_NUM_VILGAX, Globals.SaveData.DailyMission.Goal.GoalType);
    }

    [Fact]
    public void WeeklyMissionIsRebuiltInTheNextWeekOfTheYear()
    {
        World.Fresh();
        // Week numbers here are the day of the year divided by 7. For example, day 10 is week 1
        // and day 6 is week 0.
        int thisWeek = Today.DayOfYear / 7;
        var save = new GameObject().AddComponent<SaveToDisk>();
        save.Load(out SaveData data);
        data.LastDayPlayed = Today.AddDays(-7).DayOfYear;
        // The last week played is set to the week before this one, wrapping week 0 back to 52.
        data.LastWeekPlayed = thisWeek == 0 ? 52 : thisWeek - 1;
        // The saved weekly is a 50-enemy mission with a 10-token reward. Seven of progress marks
        // it as old if it survives.
        data.WeeklyMission = XmlMission.MakeFromXml(Eltanix.XML.Mission.MakeMission(Goal.MakeDefeatEnemiesGoal(50, null), Reward.MakeOmnitrixTokenReward(10)));
        SetProgress(data.WeeklyMission, 7);
        save.Save(data);
        EngineLoop.Reset();
        RunBoot(LocalUrl());
        // After the boot, the week is brought up to date and the weekly is the one the default
        // list picks for today.
        Assert.Equal(thisWeek, Globals.SaveData.LastWeekPlayed);
        Assert.Equal(DefaultWeeklies[(Today - new DateTime(2019, 1, 7)).Days / 7 % 2], Globals.SaveData.WeeklyMission.Goal.GoalType);
    }

    [Fact]
    public void WeeklyMissionTurnsOnTheWeekdayItsListStartsOnNotOnTheDayOfTheYear()
    {
        string dir = World.Fresh();
        // Played yesterday. Where yesterday shares today's seventh of the year, the list's week turns today; else it turned yesterday.
        DateTime yesterday = Today.AddDays(-1);
        // Example: if today is day 14, then 14 / 7 = 2 and yesterday gives 13 / 7 = 1, so
        // turnsToday is false. If today is day 15, both give 2, so it is true.
        bool turnsToday = yesterday.DayOfYear / 7 == Today.DayOfYear / 7;
        // Starting the list 7 days back puts its week boundary on today; 8 days back puts it on
        // yesterday. The saved week number still matches yesterday's.
        File.WriteAllText(Path.Combine(dir, "Weekly.xml"), Resources.Load<TextAsset>("Missions/Weekly").text
            .Replace("<START_DATE>2019-01-07", "<START_DATE>" + Today.AddDays(turnsToday ? -7 : -8).ToString("yyyy-MM-dd")));
        var save = new GameObject().AddComponent<SaveToDisk>();
        save.Load(out SaveData data);
        data.LastDayPlayed = yesterday.DayOfYear;
        data.LastWeekPlayed = yesterday.DayOfYear / 7;
        data.WeeklyMission = XmlMission.MakeFromXml(Eltanix.XML.Mission.MakeMission(Goal.MakeDefeatEnemiesGoal(50, null), Reward.MakeOmnitrixTokenReward(10)));
        SetProgress(data.WeeklyMission, 7);
        save.Save(data);
        EngineLoop.Reset();
        RunBoot(LocalUrl());
        // "0 / 60" is a new weekly with no progress. "7 / 50" is the saved mission kept with its
        // progress.
        Assert.Equal(turnsToday ? "0 / 60" : "7 / 50", Globals.SaveData.WeeklyMission.Condition.GetProgressAsString());
    }

    [Fact]
    public void CorruptSaveAndMissionFileFallBackAndTheBootGoesOn()
    {
        string dir = World.Fresh();
        // Both files are malformed: the save is not valid JSON and the mission XML is cut off.
        File.WriteAllText(Path.Combine(dir, "Save.json"), "{ not json");
        File.WriteAllText(Path.Combine(dir, "Daily.xml"), "<MISSION_COLLECTION><MISSIONS>");
        RunBoot(LocalUrl());
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        Assert.Contains("Error: Failed to parse JSON!", LogRecorder.Lines);
        Assert.Contains("Error: Failed to deserialize XmlMissionCollection!", LogRecorder.Lines);
        // The save falls back to one with 100 tokens and a weekly mission.
        Assert.Equal(100, Globals.SaveData.NumOmnitrixTokens);
        Assert.NotNull(Globals.SaveData.WeeklyMission);
    }

    [Fact]
    public void EveryGoalTypeMissionSurvivesTheSaveRoundTrip()
    {
        World.Fresh();
        // All three targets are set to 5, so whichever count a goal type reads, its target is 5.
        // Three of progress then shows as "3 / 5".
        foreach (GoalType type in Enum.GetValues(typeof(GoalType)))
        {
            var goal = new Goal { GoalType = type, NumEnemiesToDefeat = 5, NumOmnitrixTokensToCollect = 5, ComboMultiplierToReach = 5 };
            var mission = XmlMission.MakeFromXml(Eltanix.XML.Mission.MakeMission(goal, Reward.MakeBoosterReward(Eltanix.Boosters.BoosterType.SPEED, 2)));
            SetProgress(mission, 3);
            var copy = XmlMission.MakeFromJson(mission.ToJson());
            Assert.Equal(type, copy.Goal.GoalType);
            Assert.Equal(mission.Condition.GetType(), copy.Condition.GetType());
            Assert.Equal("3 / 5", copy.Condition.GetProgressAsString());
            Assert.Equal(2, copy.Reward.NumBoosters);
            // A booster reward carries no token count.
            Assert.Null(copy.Reward.NumOmnitrixTokens);
        }
    }

    [Fact]
    public void GateWithoutCameraOrGyroLandsOnTheFallbackAndTheNextRunGoesStraightThrough()
    {
        World.Fresh();
        var manager = StartGate();
        // The accept click only happens once the terms canvas group takes input.
        RunUntil(() => manager.termsCG.interactable);
        Program.Click("AcceptButton");
        RunUntil(() => SceneManager.GetActiveScene().name != "init");
        Assert.Equal("FaceTrackingSimple", SceneManager.GetActiveScene().name);
        Assert.Equal(1, manager.freeWheel.StandInAdRequests);
        // The flags on the next line read with a default of true, so false there means false was
        // actually stored.
        Assert.True(PlayerPrefsX.GetBool("acceptedTerms") && PlayerPrefsX.GetBool("useDeviceFallbacks"));
        Assert.False(PlayerPrefsX.GetBool("augmentedRealityEnabled", true) || PlayerPrefsX.GetBool("passedPermissions", true));

        EngineLoop.Reset();
        manager = StartGate();
        RunUntil(() => SceneManager.GetActiveScene().name != "init");
        Assert.Equal("FaceTrackingSimple", SceneManager.GetActiveScene().name);
        // On the next run the terms are already accepted, so their canvas group stays fully
        // transparent.
        Assert.Equal(0f, manager.termsCG.alpha);
    }

    // The user allows every permission asked for, or refuses them where the device has granted the camera (write refused) or write (camera refused).
    [Fact]
    public void GateWithFrontCameraGyroAndNewAndroidLoadsTheMainSceneAndARefusedPermissionTheFallback()
    {
        // A front camera, a gyroscope and SDK level 26 are what lead the gate to ask for
        // permissions.
        DeviceCamera.StandInCameras.AddRange(new[] { Facing.Rear, Facing.Front });
        SystemInfo.supportsGyroscope = true;
        AndroidJNI.StandInStaticIntFields["android/os/Build$VERSION.SDK_INT"] = 26;
        try
        {
            // The three cases are: every permission allowed, only the camera granted, and only
            // write granted. In each refused case the others are denied.
            foreach (var granted in new[] { null, "android.permission.CAMERA", Renneren.Tools.ICanHaz.ExternalWritePermission })
            {
                World.Fresh();
                if (granted != null) { Permission.StandInGranted.Add(granted); Permission.StandInDeny = true; }
                var manager = StartGate();
                RunUntil(() => manager.termsCG.interactable);
                Program.Click("AcceptButton");
                Assert.True(manager.permissionsCG.interactable);
                Program.Click("AllowButton");
                RunUntil(() => SceneManager.GetActiveScene().name != "init");
                Assert.Equal(granted == null ? "FaceTrackingPrototype" : "FaceTrackingSimple", SceneManager.GetActiveScene().name);
                Assert.Equal(granted == null, PlayerPrefsX.GetBool("passedPermissions"));
                Assert.Equal(granted != null, PlayerPrefsX.GetBool("useDeviceFallbacks", true));
                // The write-permission failure line is logged only in the case where the camera is
                // granted and write is refused.
                Assert.Equal(granted == "android.permission.CAMERA", LogRecorder.Lines.Contains("Log: FAILED TO GET WRITE PERMISSION"));
            }
        }
        finally
        {
            // These settings are static, so they are cleared even if an assertion fails, keeping
            // them from leaking into later tests.
            DeviceCamera.StandInCameras.Clear();
            SystemInfo.supportsGyroscope = false;
            AndroidJNI.StandInStaticIntFields.Clear();
        }
    }

    [Fact]
    public void InitLeadsThroughTheFrontEndIntoTheShooterAndHomeAgainWithOneSoundListener()
    {
        ShooterScene.Fresh();
        var manager = StartGate();
        RunUntil(() => manager.termsCG.interactable);
        Program.Click("AcceptButton");
        RunUntil(() => SceneManager.GetActiveScene().name == "FaceTrackingSimple");
        // One more frame passes after the front end loads before its play button is clicked.
        EngineLoop.Frame(1f / 30f);
        Program.Click("HomePlayButton");
        RunUntil(() => SceneManager.GetActiveScene().name == "shooterMain");
        Program.Click("instructionPanel_playButton");
        Assert.Equal(GameController.State.Play, GameController.state.value);
        // The round lost, its home button leads back through init to the front end: the sound listener is the first one.
        Player.instance.health.SetToMin();
        EngineLoop.Frame(1f / 30f);
        Program.Click("unlockPanel_homeButton");
        RunUntil(() => SceneManager.GetActiveScene().name == "FaceTrackingSimple");
        EngineLoop.Frame(1f / 30f);
        Assert.Equal("FaceTrackingSimple", SceneManager.GetActiveScene().name);
        // Clearing the posted events first means the single entry after the broadcast comes from
        // one listener.
        AkSoundEngine.StandInPostedEvents.Clear();
        Renneren.EventSystem.Messenger.Broadcast("OmniClick");
        Assert.Equal("OmniClick", Assert.Single(AkSoundEngine.StandInPostedEvents).Key);
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    // Where write permission is not yet granted the gate asks for it and, allowed, loads itself again.
    static DeviceManager StartGate()
    {
        // The static spawned flag is reset so each start of init behaves as a first start.
        Guardian.spawned = false;
        EntryScenes.Register();
        SceneManager.LoadScene("init");
        // Two frames pass after loading init before its DeviceManager is looked up.
        EngineLoop.Frame(1f / 30f);
        EngineLoop.Frame(1f / 30f);
        return UnityEngine.Object.FindObjectOfType<DeviceManager>();
    }

    // A start of the level game's boot scene as the host builds it, its downloads pointed at a local address.
    static void RunBoot(string url)
    {
        // A fresh SaveData is built before each boot, so anything asserted afterwards comes from
        // what the boot loaded or built.
        Globals.SaveData = new SaveData.SaveDataBuilder().Finish();
        // The boot scene is built by the host and then given the local mission URLs. The calls are
        // chained, each Set returning the component.
        Scenes.Register("boot", () =>
        {
            EntryScenes.Boot();
            var missions = GameObject.Find("Boot").GetComponent<UpdateDailyAndWeeklyMissions>();
            missions.Set("m_dailyMissionUrl", url + "Daily.xml").Set("m_weeklyMissionUrl", url + "Weekly.xml");
        });
        SceneManager.LoadScene("boot");
        // The boot counts as finished once the active scene is "test".
        RunUntil(() => SceneManager.GetActiveScene().name == "test");
    }

    static void RunUntil(Func<bool> done)
    {
        // Frames stop once done holds or after 20 seconds. A timeout throws nothing; the caller's
        // asserts fail instead.
        for (var clock = Stopwatch.StartNew(); !done() && clock.Elapsed.TotalSeconds < 20;)
        {
            EngineLoop.Frame(1f / 30f);
            // The short sleep gives background work, such as the test HTTP server, time to run
            // between frames.
            Thread.Sleep(1);
        }
    }

    static string LocalUrl()
    {
        // Port 0 lets the OS choose a free loopback port. The probe is stopped at once, so nothing
        // listens there unless a test starts its own listener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://127.0.0.1:" + port + "/";
    }

    // Progress made in play: the trigger's count (its one int field that isn't the target).
    static void SetProgress(XmlMission mission, int value)
    {
        // The loop walks up the class chain to object. DeclaredOnly reads each level's own private
        // fields, and readonly ints are skipped, so every other int instance field on the
        // condition is set to the value.
        for (var type = mission.Condition.GetType(); type != typeof(object); type = type.BaseType)
            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (field.FieldType == typeof(int) && !field.IsInitOnly) field.SetValue(mission.Condition, value);
    }
}
