// Tests for progress: save data, missions and triggers, rewards, level results, cheats, achievements.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eltanix.Boosters;
using Eltanix.Events;
using Eltanix.GameCenter;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Loading;
using Eltanix.Missions;
using Eltanix.NodeCanvas.Actions;
using Eltanix.Rewards;
using Eltanix.Save;
using Eltanix.SelfieMode;
using Eltanix.Triggers;
using Eltanix.UI.HUD;
using Eltanix.UI.Results;
using Eltanix.Upgrades;
using Eltanix.Waves;
using NodeCanvas.Framework;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Eltanix.Missions.MissionGoals;
using XmlData = Eltanix.XML;
using Object = UnityEngine.Object;

/// <summary>
/// Tests for player progress: how the save round-trips through PlayerPrefs and a JSON file, how
/// damaged, partial and old saves load, and what level results, cheats, achievements, mission
/// triggers, the HUD and the results screen do to the save. Small helpers build each piece. Asset,
/// Goal and Level build ScriptableObject assets by setting fields by name, and Xml and Done build
/// missions from XML goals and rewards. Snapshot flattens a save into one string so two saves can
/// be compared. Scene tests follow one order: reset the world, set Globals.SaveData, build objects
/// and set their fields, run a frame so Start runs, then send GameEvents through the global
/// dispatcher and assert.
/// </summary>
public class ProgressTests
{
    /// <summary>
    /// Creates the asset, then reads the arguments as name, value pairs, so the count must be even.
    /// Each pair sets one named field on the new instance.
    /// </summary>
    static T Asset<T>(params object[] fields) where T : ScriptableObject
    {
        var a = ScriptableObject.CreateInstance<T>();
        for (int i = 0; i < fields.Length; i += 2) a.Set((string)fields[i], fields[i + 1]);
        return a;
    }

    /// <summary>
    /// Set returns the object it changed, which lets the condition and reward be set in one chain.
    /// </summary>
    static MissionAsset Goal(BaseTriggerAsset condition, RewardAsset reward)
        => new MissionAsset().Set("m_condition", condition).Set("m_reward", reward);

    /// <summary>
    /// Missing goal slots come out as null because ElementAtOrDefault returns null past the end. A
    /// level with one goal therefore has empty second and third slots.
    /// </summary>
    static LevelData Level(Chapter c, LevelTypes t, LevelData next = null, params MissionAsset[] goals)
        => Asset<LevelData>("m_chapter", c, "m_levelType", t, "m_nextLevel", next,
            "m_goalOne", goals.ElementAtOrDefault(0), "m_goalTwo", goals.ElementAtOrDefault(1), "m_goalThree", goals.ElementAtOrDefault(2));

    /// <summary>
    /// The XML goal and reward are first wrapped in an XML mission, which is then turned into the
    /// runtime XmlMission.
    /// </summary>
    static XmlMission Xml(XmlData.Goal goal, XmlData.Reward reward) => XmlMission.MakeFromXml(XmlData.Mission.MakeMission(goal, reward));

    // A mission met from the start (no enemies to defeat).
    static XmlMission Done(XmlData.Reward reward) => Xml(XmlData.Goal.MakeDefeatEnemiesGoal(0, null), reward);

    /// <summary>
    /// Each icon is a separate 4x4 sprite, so the tests can check which one a component picked with
    /// Assert.Same.
    /// </summary>
    static Sprite Icon(string name) { var s = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), Vector2.zero); s.name = name; return s; }

    /// <summary>
    /// Components find their partners by tag, for example "GameState", "WaveManager" or
    /// "LevelData", so the tag must match exactly.
    /// </summary>
    static GameObject Tagged(string name, string tag) => new GameObject(name) { tag = tag };

    // An object for one mission slot with the components added in order (their fields are read from Start on).
    static GameObject Make(string name, MissionGoals goal, params Type[] components)
    {
        // The slot is set on MissionGoalsInfo before the other components are added. This way it
        // is already in place when they read it.
        var go = SceneFields.Make(name, typeof(MissionGoalsInfo));
        go.GetComponent<MissionGoalsInfo>().Set("m_levelGoal", goal);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }

    // A tracker for one HUD slot, as the level scene holds it.
    static MissionSource Tracker(MissionGoals goal)
    {
        // Every slot's tracker carries the "MissionTracker" tag, and the slot name is kept in the
        // object name so trackers can be told apart.
        var go = Make(goal + " Tracker", goal, typeof(MissionSource), typeof(MissionTracker));
        go.tag = "MissionTracker";
        return go.GetComponent<MissionSource>();
    }

    /// <summary>
    /// The enemy is registered with the tracker first. The tests then count a defeat by calling
    /// SetActive(false) on the returned object.
    /// </summary>
    static GameObject Enemy(EnemyTracker tracker, EntityType type)
    {
        var e = new GameObject("Enemy");
        e.AddComponent<EntityInfo>().Set("m_type", type);
        tracker.Register(e);
        return e;
    }

    /// <summary>
    /// The tests assert right after calling this, without running a frame, so listeners react
    /// within the dispatch call.
    /// </summary>
    static void Send(GameEvents e) => Globals.EventDispatcher.DispatchEvent(new Message(e));

    /// <summary>
    /// Finish with no settings gives the default save, which the tests use as their baseline.
    /// </summary>
    static SaveData.SaveDataBuilder B() => new SaveData.SaveDataBuilder();

    static string Text(GameObject go) => go.GetComponent<TextMeshProUGUI>().text;

    /// <summary>
    /// Level keys have the form "chapter - level", with "E" for endless and "B" for boss. Only
    /// these three keys appear in Snapshot, so other levels are not compared.
    /// </summary>
    static readonly string[] Keys = { "1 - 1", "1 - 2", "1 - E" };

    /// <summary>
    /// The order is fixed: tokens, last day and week, mission counts, tutorial flag, daily and
    /// weekly missions, then boosters, characters, filters, heads and levels, each in the order of
    /// its Globals list. Two saves match only if every one of these values matches.
    /// </summary>
    static string Snapshot(SaveData d) => string.Join(",", new object[] { d.NumOmnitrixTokens, d.LastDayPlayed, d.LastWeekPlayed,
            d.GetNumDailyMissionsCompleted(), d.GetNumWeeklyMissionsCompleted(), d.GetHasCompletedLevelOverviewTutorial(), M(d.DailyMission), M(d.WeeklyMission) }
        .Concat(Globals.BoosterTypes.Select(b => d.GetNumPurchasedBoostersOfType(b) + "/" + d.GetHasUsedBooster(b)))
        .Concat(Globals.AlienFormTypes.Select(a => d.GetIsCharacterUnlocked(a) + "/" + d.GetUpgradeLevelForCharacter(a)))
        .Concat(Globals.SelfieModeFilters.Select(f => (object)d.GetIsFilterUnlocked(f)))
        .Concat(Globals.SelfieModeHeads.Select(h => (object)d.GetIsHeadUnlocked(h)))
        .Concat(Keys.Select(k => d.GetIsLevelUnlocked(k) + "/" + d.GetIsLevelCompleted(k) + "/" + d.GetLevelRating(k))));

    /// <summary>
    /// Prints goal type, reward type, progress text and claimed flag, or "none" for no mission. For
    /// example, a token goal with 20 of 100 collected and no reward claimed prints
    /// "COLLECT_OMNITRIX_TOKENS NUM_OMNITRIX_TOKENS 20 / 100 False".
    /// </summary>
    static string M(XmlMission m) => m == null ? "none"
        : m.Goal?.GoalType + " " + m.Reward?.RewardType + " " + m.Condition?.GetProgressAsString() + " " + m.IsRewardClaimed;

    static SaveToPlayerPrefs Prefs()
    {
        // These are the same three levels that Keys names: 1-1, 1-2 and 1-E.
        var levels = LevelCollection.Make(new List<LevelData> { Level(Chapter.ONE, LevelTypes.ONE), Level(Chapter.ONE, LevelTypes.TWO), Level(Chapter.ONE, LevelTypes.ENDLESS) });
        return new GameObject("Save").AddComponent<SaveToPlayerPrefs>().Set("m_allLevels", levels);
    }

    [Fact]
    public void SaveWritesEveryValueAndLoadReadsItBackThroughPlayerPrefsAndSaveJson()
    {
        World.Fresh();
        // Almost every kind of value is set, mixing true and false, so that false entries must
        // also survive the round trip.
        var data = B().NumOmnitrixTokens(1234).NumPurchasedBoostersOfType(BoosterType.SPEED, 3)
            .HasUsedBooster(BoosterType.ENERGY, true).UpgradeLevelForCharacter(AlienFormType.XLR8, UpgradeLevel.LEVEL_FOUR)
            .IsCharacterUnlocked(AlienFormType.XLR8, true).IsCharacterUnlocked(AlienFormType.HEATBLAST, false)
            .IsFilterUnlocked(SelfieModeFilters.FILTER_TWO, true).IsHeadUnlocked(SelfieModeHeads.XLR8, true).IsHeadUnlocked(SelfieModeHeads.STINKFLY, false)
            .IsLevelUnlocked("1 - 2", true).IsLevelCompleted("1 - 1", true).LevelRating("1 - 1", LevelRating.TWO_STARS)
            .LastDayPlayed(40).LastWeekPlayed(5).NumDailyMissionsCompleted(7).NumWeeklyMissionsCompleted(2).HasCompletedLevelOverviewTutorial(true)
            .DailyMission(Xml(XmlData.Goal.MakeCollectOmnitrixTokensGoal(100, null), XmlData.Reward.MakeOmnitrixTokenReward(10)))
            .WeeklyMission(Done(XmlData.Reward.MakeBoosterReward(BoosterType.DAMAGE, 2))).Finish();
        // The condition below is added while the global save is this data. Adding 20 tokens
        // between OnAdded and OnRemoved leaves its progress at 20 / 100, and that progress is part
        // of what is saved.
        Globals.SaveData = data;
        data.DailyMission.Condition.OnAdded();
        data.NumOmnitrixTokens += 20;
        data.DailyMission.Condition.OnRemoved();
        // The weekly goal needs zero enemies, so it is already met. Claiming it marks the reward
        // claimed, which shows as "0 / 0 True".
        data.WeeklyMission.GetRewardFor(new GameObject("Rewards").AddComponent<RewardCompletedMissions>());
        string saved = Snapshot(data);
        Assert.Contains("COLLECT_OMNITRIX_TOKENS NUM_OMNITRIX_TOKENS 20 / 100 False,DEFEAT_NUM_ENEMIES NUM_BOOSTERS 0 / 0 True", saved);

        Assert.True(Prefs().Save(data));
        Assert.True(new GameObject("Disk").AddComponent<SaveToDisk>().Save(data));
        EngineLoop.Reset(); // a second run: same folder, PlayerPrefs read from its file

        // This checks that the saved snapshot differs from the defaults. Without it, the loads
        // below could pass just by returning defaults.
        Assert.NotEqual(saved, Snapshot(B().Finish()));
        Assert.True(Prefs().Load(out SaveData fromPrefs));
        Assert.Equal(saved, Snapshot(fromPrefs));
        Assert.True(new GameObject("Disk").AddComponent<SaveToDisk>().Load(out SaveData fromDisk));
        Assert.Equal(saved, Snapshot(fromDisk));
    }

    [Fact]
    public void LoadFallsBackToDefaultsForMissingBadOrPartialSavesAndMigratesTheOldVersion()
    {
        World.Fresh();
        var disk = new GameObject("Disk").AddComponent<SaveToDisk>();
        // Writes the given text as Save.json in persistentDataPath, unless it is null. It then
        // checks whether Load reports success and returns what Load produced.
        SaveData Disk(string json, bool ok)
        {
            if (json != null) File.WriteAllText(Path.Combine(Application.persistentDataPath, "Save.json"), json);
            Assert.Equal(ok, disk.Load(out SaveData data));
            return data;
        }
        SaveData Load() { Assert.True(Prefs().Load(out SaveData data)); return data; }
        string defaults = Snapshot(B().Finish());
        // With no file written, Load fails and still hands back a default save.
        Assert.Equal(defaults, Snapshot(Disk(null, false)));
        // Text that is not JSON also fails, gives defaults and logs the parse error.
        Assert.Equal(defaults, Snapshot(Disk("{ not json", false)));
        Assert.Contains("Error: Failed to parse JSON!", LogRecorder.Lines);
        string partial = Snapshot(B().NumOmnitrixTokens(7).IsCharacterUnlocked(AlienFormType.CANNONBOLT, true).Finish());
        // Fields that are absent keep their defaults. The parallel key and value arrays pair up by
        // index, and the expected save has 7 tokens and CANNONBOLT unlocked.
        Assert.Equal(partial, Snapshot(Disk("{\"m_numOmnitrixTokens\":7,\"m_alienFormToCharacterUnlockedKeys\":[1],\"m_alienFormToCharacterUnlockedValues\":[true]}", true)));
        // PlayerPrefs stores each value under its own key, with flags as ints where 1 means true.
        PlayerPrefs.SetInt("NUM_OMNITRIX_TOKENS", 7);
        PlayerPrefs.SetInt("CANNONBOLT_IS_UNLOCKED", 1);
        Assert.Equal(partial, Snapshot(Load()));

        // Changing the version string in the JSON from "0.2.0" to "0.1.0" makes this save look
        // like it came from the older version.
        var old = B().IsCharacterUnlocked(AlienFormType.CANNONBOLT, true).IsHeadUnlocked(SelfieModeHeads.HEATBLAST, false).Finish();
        var fromDisk = Disk(JsonUtility.ToJson(old).Replace("0.2.0", "0.1.0"), true);
        // While SAVE_VERSION is not set, loading from PlayerPrefs keeps the stored 0 and does not
        // turn the HEATBLAST head on.
        PlayerPrefs.SetInt("HEATBLAST_HEAD_IS_UNLOCKED", 0);
        Assert.False(Load().GetIsHeadUnlocked(SelfieModeHeads.HEATBLAST));
        // Once the stored version is "0.1.0", both loaders migrate the save.
        PlayerPrefs.SetString("SAVE_VERSION", "0.1.0");
        // After migration the version reads "0.2.0" and the HEATBLAST and CLASSIC_CANNONBOLT heads
        // are unlocked, even though the head was stored as locked, while XLR8 stays locked.
        foreach (var data in new[] { fromDisk, Load() })
        {
            Assert.Equal("0.2.0", data.SaveVersion);
            Assert.True(data.GetIsHeadUnlocked(SelfieModeHeads.HEATBLAST) && data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT));
            Assert.False(data.GetIsHeadUnlocked(SelfieModeHeads.XLR8));
        }
    }

    [Fact]
    public void SuccessMarksTheLevelCompleteUnlocksTheNextAndThreeStarsEverywhereUnlockEndless()
    {
        World.Fresh();
        // Chapter one has three stars on 1-1 and 1-B, but chapter two's 2-1 has only two stars. So
        // only chapter one's endless level should unlock.
        Globals.SaveData = B().LevelRating("1 - 1", LevelRating.THREE_STARS).LevelRating("1 - B", LevelRating.THREE_STARS)
            .LevelRating("2 - 1", LevelRating.TWO_STARS).Finish();
        var boss = Level(Chapter.ONE, LevelTypes.BOSS, Level(Chapter.ONE, LevelTypes.ENDLESS));
        var two = Level(Chapter.TWO, LevelTypes.ONE, Level(Chapter.TWO, LevelTypes.TWO));
        // The list links 1-1 to the boss 1-B, and the boss to 1-E.
        var all = LevelCollection.Make(new List<LevelData> { Level(Chapter.ONE, LevelTypes.ONE, boss), boss, boss.NextLevel, two, Level(Chapter.TWO, LevelTypes.ENDLESS) });
        foreach (var outcome in new[] { GameEvents.GAME_OVER_FAILURE, GameEvents.GAME_OVER_SUCCESS })
        {
            // The failure runs on 2-1 and the success runs on 1-1.
            LevelDataContainer.UpdatePersistentGameObject(outcome == GameEvents.GAME_OVER_SUCCESS ? all.Levels[0] : two);
            var state = Tagged("Game State", "GameState").AddComponent<GameState>();
            EngineLoop.Frame();
            state.Reset();
            // The outcome is sent before the results objects exist. They must therefore read it
            // from the game state when they start in the next frame.
            Send(outcome);
            SceneFields.Make("Results", typeof(MarkLevelCompleteOnSuccess), typeof(UnlockNextLevelOnSuccess), typeof(UnlockEndlessLevelOnGoalsComplete))
                .GetComponent<UnlockEndlessLevelOnGoalsComplete>().Set("m_allLevels", all);
            EngineLoop.Frame();
            // The game state is destroyed so that the next pass finds only its own tagged object.
            Object.Destroy(state.gameObject);
            EngineLoop.Frame();
        }

        var save = Globals.SaveData;
        // The success on 1-1 unlocks its next level 1-B and also 1-E. The failure on 2-1 unlocks
        // nothing, and 1-2 stays locked because 1-1 leads to the boss.
        Assert.Equal(new[] { true, true, false, false, false }, new[] { "1 - B", "1 - E", "2 - 2", "2 - E", "1 - 2" }.Select(save.GetIsLevelUnlocked));
        Assert.Equal(new[] { true, false, false }, new[] { "1 - 1", "1 - B", "2 - 1" }.Select(save.GetIsLevelCompleted));
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void CheatsChangeTheSaveAsNamedAndClearSaveKeepsTheMissionsReset()
    {
        World.Fresh();
        Globals.SaveData = B().Finish();
        var cheats = new GameObject("Debug").AddComponent<Cheats>();
        // These are the keys for every chapter and level type, used to count unlocked and
        // completed levels.
        var levels = Globals.Chapters.SelectMany(c => Globals.LevelTypes.Select(t => LevelUtils.ChapterAndLevelToString(c, t))).ToArray();
        // Each field is a total or a count: tokens, boosters bought, summed upgrade levels,
        // unlocked characters, unlocked levels, completed levels, unlocked filters, unlocked
        // heads, and the tutorial flag.
        string Sum(SaveData d) => string.Join(" ", d.NumOmnitrixTokens, Globals.BoosterTypes.Sum(d.GetNumPurchasedBoostersOfType),
            Globals.AlienFormTypes.Sum(a => (int)d.GetUpgradeLevelForCharacter(a)), d.GetAllUnlockedCharacters().Count, levels.Count(d.GetIsLevelUnlocked),
            levels.Count(d.GetIsLevelCompleted), Globals.SelfieModeFilters.Count(d.GetIsFilterUnlocked), Globals.SelfieModeHeads.Count(d.GetIsHeadUnlocked), d.GetHasCompletedLevelOverviewTutorial());
        // Select is lazy, so the cheats run one at a time as Assert.Equal walks through seen. Each
        // Sum therefore includes the effects of every earlier cheat.
        var seen = new Action[] { cheats.UnlockAllUpgrades, cheats.ClearUpgrades, cheats.AddBoosters, cheats.ClearBoosters, cheats.AddMoney, cheats.ClearMoney,
            cheats.UnlockAllLevels, cheats.ResetUnlockedLevels, cheats.CompleteAllLevels, cheats.ResetCompletedLevels, cheats.UnlockAllCharacters,
            cheats.ResetUnlockedCharacters, cheats.UnlockAllFilters, cheats.ResetUnlockedFilters, cheats.UnlockAllHeads, cheats.ResetUnlockedHeads,
            cheats.CompleteTutorial, cheats.ClearTutorial }.Select(cheat => { cheat(); return Sum(Globals.SaveData); });
        // Starting from the default 100 tokens, 3 characters and 6 heads: AddMoney sets 999999
        // tokens, ClearMoney leaves 50, and ResetUnlockedHeads leaves 4 heads, not the default 6.
        Assert.Equal(new[] { "100 0 55 3 0 0 0 6 False", "100 0 0 3 0 0 0 6 False", "100 4995 0 3 0 0 0 6 False", "100 0 0 3 0 0 0 6 False",
            "999999 0 0 3 0 0 0 6 False", "50 0 0 3 0 0 0 6 False", "50 0 0 3 40 0 0 6 False", "50 0 0 3 0 0 0 6 False", "50 0 0 3 0 40 0 6 False",
            "50 0 0 3 0 0 0 6 False", "50 0 0 11 0 0 0 6 False", "50 0 0 3 0 0 0 6 False", "50 0 0 3 0 0 30 6 False", "50 0 0 3 0 0 0 6 False",
            "50 0 0 3 0 0 0 20 False", "50 0 0 3 0 0 0 4 False", "50 0 0 3 0 0 0 4 True", "50 0 0 3 0 0 0 4 False" }, seen);

        // Tokens are at 50 here. AddMoney raises them to 999999, a gain of 999949. The 5-token
        // reward paid while the condition is still added counts too, giving 999954.
        var daily = Globals.SaveData.DailyMission = Xml(XmlData.Goal.MakeCollectOmnitrixTokensGoal(10, null), XmlData.Reward.MakeOmnitrixTokenReward(5));
        daily.Condition.OnAdded();
        cheats.AddMoney();
        daily.GetRewardFor(new GameObject("Rewards").AddComponent<RewardCompletedMissions>());
        Assert.Equal("COLLECT_OMNITRIX_TOKENS NUM_OMNITRIX_TOKENS 999954 / 10 True", M(daily));
        // ClearSave keeps the daily mission, but with its progress back at 0 / 10 and its reward
        // no longer claimed. Everything else returns to the defaults.
        cheats.ClearSave();
        Assert.Equal(Snapshot(B().DailyMission(daily).Finish()), Snapshot(Globals.SaveData));
        Assert.Equal("COLLECT_OMNITRIX_TOKENS NUM_OMNITRIX_TOKENS 0 / 10 False", M(Globals.SaveData.DailyMission));
    }

    [Fact]
    public void AchievementsAreEarnedAndProgressFromTheSave()
    {
        var fresh = B().Finish();
        // A default save earns no achievement.
        Assert.DoesNotContain(Globals.Achievements, a => UnlockAchievement.ShouldUnlockAchievement(fresh, a));

        var b = B().NumDailyMissionsCompleted(60).NumWeeklyMissionsCompleted(26)
            .IsLevelCompleted("1 - B", true).IsLevelCompleted("2 - B", true).IsLevelUnlocked("3 - E", true).HasUsedBooster(BoosterType.SPEED, true);
        // Every alien is unlocked at the top upgrade level, and every filter is unlocked.
        foreach (var alien in Globals.AlienFormTypes) b.IsCharacterUnlocked(alien, true).UpgradeLevelForCharacter(alien, UpgradeLevel.LEVEL_FIVE);
        foreach (var filter in Globals.SelfieModeFilters) b.IsFilterUnlocked(filter, true);
        foreach (var c in Globals.Chapters) foreach (var t in Globals.LevelTypes) b.LevelRating(LevelUtils.ChapterAndLevelToString(c, t), LevelRating.THREE_STARS);
        var played = b.Finish();
        // The values come from the save alone. For example, 60 daily missions give BEN_100 a
        // progress of 60, which is not yet earned. The string follows the order of
        // Globals.Achievements.
        Assert.Equal("BEN_100 60 False,BOSS_BADDIE_BEATDOWN 40 False,ENDLESS_BATTLE 0 False,ENDLESS_CIRCUS 0 False,ENDLESS_STORM 100 True,ENDLESS_SWARM 0 False,"
            + "ENDLESS_VILLAINS 0 False,EVERYDAY_HERO 100 True,MASTER_OF_THE_OMNITRIX 100 True,OMNI_ENHANCED 100 True,OMNITRICKED_OUT 100 True,"
            + "PHOTO_FABULOUS 100 True,POWERED_UP 20 False,SAY_CHEESE 30 False,WEEKLY_WARRIOR 100 True",
            string.Join(",", Globals.Achievements.Select(a => a + " " + UnlockAchievement.GetProgressForAchievement(played, a) + " " + UnlockAchievement.ShouldUnlockAchievement(played, a))));
    }

    [Fact]
    public void LevelGoalsAndTheDailyMissionCountInPlayAndTheHudShowsThem()
    {
        World.Fresh();
        Globals.SaveData = B().Finish();
        var skull = Icon("skull");
        // The level's goals are 3 kills, a combo of 2 and a 90-second time attack. Each one pays
        // the star reward.
        var kills = Asset<EnemiesDefeatedAsset>("m_numEnemiesToDefeat", 3, "m_guid", "kills", "m_goalIcon", skull);
        var combo = Asset<ComboTriggerAsset>("m_comboValue", 2, "m_guid", "combo");
        var timed = Asset<TimeAttackAsset>("m_duration", 90f, "m_guid", "time");
        var star = Asset<LevelRatingReward>("m_guid", "star");
        LevelDataContainer.UpdatePersistentGameObject(Level(Chapter.ONE, LevelTypes.TWO, null, Goal(kills, star), Goal(combo, star), Goal(timed, star)));
        // The daily mission counts only ranged bees, and needs 2 of them.
        Globals.SaveData.DailyMission = Xml(XmlData.Goal.MakeDefeatEnemiesOfTypeGoal(EntityType.RANGED_BEE, 2, null), XmlData.Reward.MakeOmnitrixTokenReward(5));
        var enemies = Tagged("Wave Manager", "WaveManager").AddComponent<EnemyTracker>();
        Tagged("Main Camera", "MainCamera").AddComponent<ComboMeter>().Set("m_expirationTimeInSeconds", 5f);
        var state = Tagged("Game State", "GameState").AddComponent<GameState>();
        // The trackers come in slot order, so sources[3] is the daily tracker.
        var sources = new[] { MISSION_ONE, MISSION_TWO, MISSION_THREE, DAILY }.Select(Tracker).ToArray();

        var killText = Make("Kills", MISSION_ONE, typeof(SetGoalText));
        var comboGoal = Make("Combo Goal", MISSION_TWO, typeof(SetTextToTargetGoal));
        var timeText = Make("Time", MISSION_THREE, typeof(SetGoalText));
        var dailyText = Make("Daily", DAILY, typeof(SetGoalText));
        var killIcon = Make("Kill Icon", MISSION_ONE, typeof(SetGoalIcon));
        // The kill icon is taken from the trigger that fills mission one, which is kills, even
        // though other triggers come first in the collection.
        killIcon.GetComponent<SetGoalIcon>().Set("m_allTriggers", TriggerCollection.Make(new BaseTriggerAsset[] { combo, kills, timed }));
        var bee = Icon("bee");
        // The icons are indexed by goal type, and only the ranged-bee goal has a sprite.
        var icons = Asset<GoalIconCollection>("m_goalIcons", Globals.GoalTypes.Select(t => t == XmlData.GoalType.DEFEAT_NUM_RANGED_BEES ? bee : null).ToArray());
        var dailyIcon = Make("Daily Icon", DAILY, typeof(SetGoalIcon));
        dailyIcon.GetComponent<SetGoalIcon>().Set("m_allGoalIcons", Object.Instantiate(icons));
        var tick = new GameObject("Tick");
        Make("Kills Done", MISSION_ONE, typeof(EnableGameObjectOnMissionComplete)).GetComponent<EnableGameObjectOnMissionComplete>().Set("m_gameObjectToEnable", tick).Set("m_valueToSet", true);
        var dailyTick = new GameObject("Daily Tick");
        Make("Daily Done", DAILY, typeof(SetActiveOnMissionStatus)).GetComponent<SetActiveOnMissionStatus>().Set("m_gameObjectToEnable", dailyTick).Set("m_valueToSet", true);
        var panel = new GameObject("Goals");
        // The panel tracks only the three level goals, not the daily one.
        panel.AddComponent<ManageMissionGoals>().Set("m_delayBeforeMoving", 2f).Set("m_missionsToTrack", sources.Take(3).ToArray());
        EngineLoop.Frame();

        // Before any play, counts show zero of their target and the time attack shows "00:00".
        Assert.Equal(new[] { "0 / 3", "0 / 2", "00:00", "0 / 2" }, new[] { killText, comboGoal, timeText, dailyText }.Select(Text));
        Assert.Same(skull, killIcon.GetComponent<Image>().sprite);
        Assert.Same(bee, dailyIcon.GetComponent<Image>().sprite);
        Assert.False(tick.activeSelf || dailyTick.activeSelf);
        // After 31.5 seconds the time attack shows "00:31", since whole seconds are shown.
        EngineLoop.Run(31.5f);
        Enemy(enemies, EntityType.RANGED_BEE).SetActive(false);
        Assert.Equal(new[] { "1 / 3", "00:31", "1 / 2" }, new[] { killText, timeText, dailyText }.Select(Text));
        Assert.True(panel.GetComponent<Animator>().GetBool("ShouldMoveOnscreen"));
        // The clown counts for the kill goal but not for the daily bee goal. This leaves kills at
        // 3 / 3 and the daily at 2 / 2.
        Enemy(enemies, EntityType.MELEE_CLOWN).SetActive(false);
        Enemy(enemies, EntityType.RANGED_BEE).SetActive(false);
        Assert.Equal(new[] { "3 / 3", "2 / 2" }, new[] { killText, dailyText }.Select(Text));
        Assert.True(sources.All(s => s.Mission.Condition.IsSatisfied()) && tick.activeSelf && dailyTick.activeSelf);
        Assert.False(panel.GetComponent<Animator>().GetBool("ShouldMoveOnscreen"));

        // After the game-over event, a defeat no longer changes the kill count.
        state.Reset();
        Send(GameEvents.GAME_OVER_SUCCESS);
        Enemy(enemies, EntityType.RANGED_BEE).SetActive(false);
        Assert.Equal("3 / 3", Text(killText));
        // After GAME_RESET, defeats count again. Counts keep going past the target, to 4 / 3 and 3
        // / 2.
        Send(GameEvents.GAME_RESET);
        Enemy(enemies, EntityType.RANGED_BEE).SetActive(false);
        Assert.Equal(new[] { "4 / 3", "3 / 2" }, new[] { killText, dailyText }.Select(Text));
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    }

    // The results screen's continue button, with the persistent loading screen it shows.
    static void ClickNext()
    {
        // The button is built inactive so that every field is set before its components wake up.
        var next = new GameObject("Next");
        next.SetActive(false);
        // "test" loads when the level has a next level. The other scene is used when it has none,
        // as the boss level shows.
        next.AddComponent<NextLevelOnClick>().Set("m_nextLevelScene", "test").Set("m_noNextLevelScene", "FaceTrackingSimple");
        var loading = StandIn.Prefab.Create("Loading Screen");
        loading.tag = "LoadingScreen";
        loading.AddComponent<LoadingScreen>().Set("m_animator", loading.AddComponent<Animator>());
        next.GetComponent<InstantiateOrGetLoadingScreen>().Set("m_loadingScreenPrefab", loading);
        next.SetActive(true);
        EngineLoop.Frame();
        next.GetComponent<Button>().onClick.Invoke();
        // The scene change is tested only after the loading animation's exit event and a short run
        // of frames.
        Send(GameEvents.LOADING_ANIMATION_IN_EXIT);
        EngineLoop.Run(0.2f);
    }

    /// <summary>
    /// Takes name, value pairs. For each one it creates an object of the named public field's type,
    /// sets that object's "value" property by reflection, and stores it in the field.
    /// </summary>
    static T Action<T>(T task, params object[] parameters) where T : ActionTask
    {
        for (int i = 0; i < parameters.Length; i += 2)
        {
            var bb = Activator.CreateInstance(typeof(T).GetField((string)parameters[i]).FieldType);
            bb.GetType().GetProperty("value").SetValue(bb, parameters[i + 1]);
            task.Set((string)parameters[i], bb);
        }
        return task;
    }

    [Fact]
    public void TheResultsPayEachMetGoalOnceRateTheLevelCountTokensUpAndMoveOn()
    {
        World.Fresh();
        Globals.SaveData = B().Finish();
        var star = Asset<LevelRatingReward>("m_guid", "star");
        var boosters = Asset<BoosterReward>("m_guid", "boosters", "m_type", RewardType.NUM_BOOSTERS, "m_boosterType", BoosterType.DAMAGE, "m_numBoosters", 2);
        var tokens = Asset<OmnitrixTokenReward>("m_guid", "tokens", "m_numOmnitrixTokens", 25);
        var yes = Asset<TrueAsset>("m_guid", "true");
        var next = Level(Chapter.ONE, LevelTypes.THREE);
        LevelDataContainer.UpdatePersistentGameObject(Level(Chapter.ONE, LevelTypes.TWO, next, Goal(yes, star), Goal(yes, boosters), Goal(Asset<FalseAsset>("m_guid", "false"), tokens)));
        // The daily mission pays 40 tokens and the weekly one unlocks FILTER_ONE, and both are
        // already met.
        Globals.SaveData.DailyMission = Done(XmlData.Reward.MakeOmnitrixTokenReward(40));
        Globals.SaveData.WeeklyMission = Done(XmlData.Reward.MakeCameraFilterReward(SelfieModeFilters.FILTER_ONE));
        var sources = new[] { MISSION_ONE, MISSION_TWO, MISSION_THREE, DAILY, WEEKLY }.Select(Tracker).ToArray();
        var state = Tagged("Game State", "GameState").AddComponent<GameState>();
        EngineLoop.Frame();
        state.Reset();
        // The 30 tokens gained during play are the amount the count-up shows at the end.
        Globals.SaveData.NumOmnitrixTokens += 30;
        Send(GameEvents.GAME_OVER_SUCCESS);

        var results = Tagged("Results", "Results");
        results.AddComponent<IntermediateLevelRating>();
        // The token reward is in the collection, but its goal has a false condition, so its 25
        // tokens are never paid.
        var claim = results.AddComponent<RewardCompletedMissions>().Set("m_allRewards", RewardCollection.Make(new RewardAsset[] { tokens, star, boosters })).Set("m_numOmnitrixTokens", 15);
        var stars = new GameObject("Stars").AddComponent<SetNumStars>();
        var count = new GameObject("Count");
        var counted = new UnityEvent();
        int done = 0;
        counted.AddListener(() => done++);
        count.AddComponent<Eltanix.UI.Results.CountUpCurrency>().Set("m_countUpDuration", 1f).Set("m_textMesh", count.AddComponent<TextMeshProUGUI>()).Set("m_onCountUpComplete", counted);
        var graphText = new GameObject("Graph Text").AddComponent<TextMeshProUGUI>();
        var graph = new GameObject("Results Graph").AddComponent<GraphOwner>();
        // The graph completes the daily and weekly missions through the same claimer, claims a
        // head reward, and counts a text up from 170 to 200.
        graph.StandInActions.AddRange(new ActionTask[] {
            Action(new CompleteMission(), "missionGoalsParameter", DAILY, "missionSourceParameter", sources[3], "rewardCompletedMissionsParameter", claim),
            Action(new CompleteMission(), "missionGoalsParameter", WEEKLY, "missionSourceParameter", sources[4], "rewardCompletedMissionsParameter", claim),
            Action(new ClaimReward(), "reward", Asset<SelfieModeHeadReward>("m_numOmnitrixTokens", 5)),
            Action(new Eltanix.NodeCanvas.Actions.CountUpCurrency(), "audioSource", count.GetComponent<AudioSource>(), "textMesh", graphText, "duration", 0.5f, "startValue", 170, "endValue", 200) });
        EngineLoop.Frame();
        claim.ClaimRewards();
        // The second call pays nothing more, so the DAMAGE boosters stay at 2 and not 4.
        claim.ClaimRewards();
        Send(GameEvents.REWARDS_CLAIMED);
        Send(GameEvents.RESULTS_PLAY_COUNT_UP_ANIMATION);
        // Running 1.5 seconds covers both the one-second count-up and the half-second one.
        EngineLoop.Run(1.5f);

        var save = Globals.SaveData;
        Assert.Equal(LevelRating.ONE_STAR, save.GetLevelRating("1 - 2"));
        Assert.Equal(1, stars.GetComponent<Animator>().GetInteger("NumStars"));
        Assert.Equal(2, save.GetNumPurchasedBoostersOfType(BoosterType.DAMAGE));
        // The total is 100 default tokens, plus 30 from play, plus 40 from the daily mission,
        // giving 170. The unmet token goal adds nothing.
        Assert.Equal(170, save.NumOmnitrixTokens);
        Assert.Equal((1, 1), (save.GetNumDailyMissionsCompleted(), save.GetNumWeeklyMissionsCompleted()));
        // The head reward unlocks CANNONBOLT and not GREY_MATTER. Since a head was unlocked, its
        // 5-token alternative is not paid.
        Assert.True(save.GetIsFilterUnlocked(SelfieModeFilters.FILTER_ONE) && save.GetIsHeadUnlocked(SelfieModeHeads.CANNONBOLT));
        Assert.False(save.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWO) || save.GetIsHeadUnlocked(SelfieModeHeads.GREY_MATTER));
        Assert.Equal(new[] { true, true, false, true, true }, sources.Select(s => s.Mission.IsRewardClaimed));
        Assert.Equal(("30", 1), (Text(count), done));
        Assert.Equal("200", graphText.text);

        ClickNext();
        Assert.Equal("test", SceneManager.GetActiveScene().name);
        // The persistent level data now holds the level that followed 1-2.
        Assert.Same(next, GameObject.FindGameObjectWithTag("LevelData").GetComponent<LevelDataContainer>().Data);
        // A boss level built here has no next level, so the click goes to the other scene.
        LevelDataContainer.UpdatePersistentGameObject(Level(Chapter.ONE, LevelTypes.BOSS));
        ClickNext();
        Assert.Equal("FaceTrackingSimple", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
    }

    [Fact]
    public void FilterAndHeadRewardsPayTokensOnceAllAreUnlockedIconsFollowAndTheRatingIsNeverLowered()
    {
        World.Fresh();
        var b = B().NumOmnitrixTokens(0);
        // Only FILTER_THIRTY is left locked, and every head is already owned.
        foreach (var f in Globals.SelfieModeFilters.Take(29)) b.IsFilterUnlocked(f, true);
        foreach (var h in Globals.SelfieModeHeads) b.IsHeadUnlocked(h, true);
        var save = Globals.SaveData = b.Finish();
        Sprite last = Icon("filter 30"), coin = Icon("coin");
        var filter = Asset<SelfieModeFilterReward>("m_guid", "filter", "m_type", RewardType.CAMERA_FILTER, "m_numOmnitrixTokens", 20);
        var icons = new GameObject("Reward Icon").AddComponent<GetIconForReward>().Set("m_currencyIcon", coin)
            .Set("m_allRewards", RewardCollection.Make(new RewardAsset[] { filter }))
            .Set("m_filterIconCollection", Object.Instantiate(Asset<FilterIconCollection>("m_filterIcons", Globals.SelfieModeFilters.Select(f => f == SelfieModeFilters.FILTER_THIRTY ? last : null).ToArray())));
        var claim = new GameObject("Rewards").AddComponent<RewardCompletedMissions>().Set("m_numOmnitrixTokens", 15);
        IMission goal = Mission.MakeFromMissionAsset(Goal(Asset<TrueAsset>("m_guid", "true"), filter));
        IMission head = Done(XmlData.Reward.MakeSelfieModeHeadReward(SelfieModeHeads.XLR8));
        Sprite Of(IMission m) => m.GetRewardIconUsing(icons, out Sprite s) ? s : null;

        // The filter goal shows the icon of the filter it would unlock. The head goal shows the
        // coin, because all heads are owned.
        Assert.Equal(new[] { last, coin }, new[] { goal, head }.Select(Of));
        // The first apply unlocks the last filter and pays no tokens.
        filter.ApplyReward();
        Assert.True(save.AreAllFiltersUnlocked() && save.NumOmnitrixTokens == 0);
        // With every filter owned, the same reward now shows the coin.
        Assert.Same(coin, Of(goal));
        filter.ApplyReward();
        Asset<SelfieModeHeadReward>("m_numOmnitrixTokens", 5).ApplyReward();
        head.GetRewardFor(claim);
        claim.ClaimRewardUsing((XmlMission)Done(XmlData.Reward.MakeCameraFilterReward(SelfieModeFilters.FILTER_ONE)));
        // Once everything is owned, rewards pay tokens instead. The filter asset pays 20, the head
        // asset 5, and each mission paid through the claimer pays its 15.
        Assert.Equal(20 + 5 + 15 + 15, save.NumOmnitrixTokens);

        LevelDataContainer.UpdatePersistentGameObject(Level(Chapter.TWO, LevelTypes.BOSS));
        save.SetLevelRating("2 - B", LevelRating.TWO_STARS);
        var rating = Tagged("Results", "Results").AddComponent<IntermediateLevelRating>();
        // The rating on screen starts at one star, but the saved two stars are kept because a
        // lower rating is never written.
        rating.IncrementRating();
        Assert.Equal((LevelRating.ONE_STAR, LevelRating.TWO_STARS), (rating.Rating, save.GetLevelRating("2 - B")));
        // Four increments in total reach three stars and stay there. The save then rises to three
        // stars as well.
        for (int i = 0; i < 3; i++) rating.IncrementRating();
        Assert.Equal((LevelRating.THREE_STARS, LevelRating.THREE_STARS), (rating.Rating, save.GetLevelRating("2 - B")));
    }

    [Fact]
    public void EachTriggerKindCountsItsOwnProgressAndShowsItAsText()
    {
        World.Fresh();
        Globals.SaveData = B().Finish();
        var waves = Tagged("Wave Manager", "WaveManager");
        var enemies = waves.AddComponent<EnemyTracker>();
        var wave = waves.AddComponent<EnemiesInWaveTracker>();
        var camera = Tagged("Main Camera", "MainCamera");
        // The camera stays inactive while its components are added and the child alien is set, so
        // all of them start together with their fields set.
        camera.SetActive(false);
        SceneFields.Make("Heatblast", typeof(AlienFormInfo)).transform.SetParent(camera.transform, false);
        camera.GetComponentInChildren<AlienFormInfo>(true).Set("m_type", AlienFormType.HEATBLAST);
        camera.AddComponent<ComboMeter>().Set("m_expirationTimeInSeconds", 2f);
        camera.AddComponent<InstantiateOrGetCharacterData>();
        var omnitrix = camera.AddComponent<Eltanix.Gameplay.Omnitrix>();
        camera.SetActive(true);
        EngineLoop.Frame();

        var and = Asset<AndAsset>("m_triggers", new BaseTriggerAsset[] {
            Asset<EnemiesDefeatedAsAlienAsset>("m_numEnemiesToDefeat", 2, "m_alien", AlienFormType.HEATBLAST),
            Asset<SpecificEnemiesDefeatedAsset>("m_numEnemiesToDefeat", 2, "m_enemyTypes", EntityType.RANGED_ENEMIES) }).Make();
        var or = Asset<OrAsset>("m_triggers", new BaseTriggerAsset[] { Asset<FalseAsset>(), Asset<ComboTriggerAsset>("m_comboValue", 3) }).Make();
        var tokens = Asset<OmnitrixTokenAsset>("m_numOmnitrixTokens", 50).Make();
        var waveDone = Asset<DefeatEnemiesInWaveAsset>().Make();
        var timed = Asset<TimedAsset>("m_duration", 2f).Make();
        var attack = Asset<TimeAttackAsset>("m_duration", 2f).Make();
        var all = new[] { and, or, tokens, waveDone, timed, attack, Asset<TrueAsset>().Make() };
        foreach (var t in all) t.OnAdded();
        string Show() => string.Join(" | ", all.Select(t => t.GetProgressAsString() + (t.IsSatisfied() ? " met" : "")));
        // Conditions without a clock or a goal start met: the time attack, which has not yet run
        // out, and the true trigger.
        Assert.Equal("0 / 2 && 0 / 2 | false || 0 / 3 | 0 / 50 | False | 00:00 | 00:00 met | true met", Show());

        var killed = new[] { EntityType.MELEE_CLOWN, EntityType.RANGED_BEE, EntityType.RANGED_CLOWN, EntityType.MELEE_BEE }.Select(type => Enemy(enemies, type)).ToArray();
        foreach (var e in killed) wave.Register(e);
        // This first defeat happens before the transformation, so it does not count toward the
        // Heatblast half of the and trigger.
        killed[0].SetActive(false);
        omnitrix.TransformToAlien(AlienFormType.HEATBLAST);
        Send(GameEvents.OMNITRIX_TRANSFORMATION_EXIT);
        killed[1].SetActive(false);
        killed[2].SetActive(false);
        Globals.SaveData.NumOmnitrixTokens += 30;
        // Spending tokens does not lower the progress, so 30 + 30 gives 60 / 50.
        Globals.SaveData.NumOmnitrixTokens -= 100;
        Globals.SaveData.NumOmnitrixTokens += 30;
        // 100 frames of 1/30 second make about 3.3 seconds. That is past both 2-second durations
        // and long enough for the combo to expire.
        for (int i = 0; i < 100; i++) { EngineLoop.Frame(1f / 30f); timed.OnUpdated(); attack.OnUpdated(); }
        killed[3].SetActive(false);
        // The last defeat starts a new combo of 1. The or trigger still shows 3 / 3 because it was
        // met earlier.
        Assert.Equal(1, omnitrix.GetComponent<ComboMeter>().ComboValue);
        // The four defeats after the transform are 3 as Heatblast and 2 ranged enemies, and the
        // wave counts as cleared. The timed trigger is met and the time attack is not.
        Assert.Equal("3 / 2 && 2 / 2 met | false || 3 / 3 met | 60 / 50 met | True met | 00:03 met | 00:03 | true met", Show());
    }
}
