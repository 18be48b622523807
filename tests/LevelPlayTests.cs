/*
 * Tests level play from start to finish: wave flow, enemies, transformations, attacks, abilities,
 * damage and the HUD. Each test resets the world with World.Fresh and builds prefabs and scene
 * objects with LevelPlayScene helpers. Serialized fields are written by name through Set. Time is
 * advanced with EngineLoop, then the test checks health, wave, HUD and scene state. Level tests
 * register scene builders with Scenes and place a bundle in BundleManager so LevelSetup can
 * resolve scene paths. Combat tests build the player from PlayerPrefab, add alien forms under it,
 * and trace expected numbers from the stats set in each test.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DarkTonic.CoreGameKit;
using Eltanix.AssetBundles;
using Eltanix.Events;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Loading;
using Eltanix.Triggers;
using HUD = Eltanix.UI.HUD;
using Eltanix.Waves;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using BehaviorDesigner.Runtime;
using Eltanix.Utils;
using BD = Eltanix.BehaviorDesign.Actions;
using SaveBuilder = Eltanix.Save.SaveData.SaveDataBuilder;
using Xunit;
using static LevelPlayScene;

// Level play: levels, waves, enemies, transformation, attacks, abilities, health, HUD, radar.
public class LevelPlayTests
{
    /// <summary>
    /// Builds one finite wave from the condition asset that the tests expect to end it and the
    /// scene loaded for it.
    /// </summary>
    static FiniteWave Wave(BaseTriggerAsset condition, string scene) => new FiniteWave().Set("m_condition", condition).Set("m_scene", scene);
    /// <summary>
    /// Wraps waves, in play order, in a FiniteWaveCollection asset; called with no arguments it
    /// gives a collection with no waves, as the fallback level in the first test uses.
    /// </summary>
    static FiniteWaveCollection Finite(params FiniteWave[] waves) => Asset<FiniteWaveCollection>(("m_waves", waves.ToList()));

    // The level scene: a loading screen left by the menu, and LevelSetup with the wave manager prefab.
    static GameObject LevelScene(LevelData defaultLevel)
    {
        var loading = new GameObject("Loading Screen") { tag = "LoadingScreen" };
        // IsLoading starts true so a test can check that starting the level clears it.
        loading.AddComponent<Animator>().SetBool("IsLoading", true);
        loading.AddComponent<LoadingScreen>().Set("m_animator", loading.GetComponent<Animator>());
        // The wave manager prefab carries both trackers; tests later find it by the WaveManager
        // tag to read the current wave and listen for enemy removals.
        var waveManager = Prefab.Create("WaveManager");
        waveManager.tag = "WaveManager";
        waveManager.AddComponent<EnemyTracker>();
        waveManager.AddComponent<EnemiesInWaveTracker>();
        var setup = new GameObject("Level Setup");
        // The default level data is only a fallback: tests put their chosen LevelData in
        // LevelDataContainer first, and the first test's assertions show that choice is the one
        // loaded.
        setup.AddComponent<InstantiateOrGetLevelData>().Set("m_defaultLevelData", defaultLevel);
        setup.AddComponent<InstantiateOrGetLoadingScreen>();
        setup.AddComponent<LevelSetup>().Set("m_waveManagerPrefab", waveManager.transform);
        return setup;
    }

    /// <summary>
    /// Puts a bundle named name straight into BundleManager's loaded-bundle dictionary, so no
    /// download happens. Its bytes are the scene paths, one per line, each built as
    /// Assets/Levels/&lt;scene&gt;.unity; a scene left out of the list has no path to resolve.
    /// </summary>
    static void Bundle(string name, params string[] scenes)
    {
        var bundles = (Dictionary<string, AssetBundle>)BundleManager.Instance.Get("m_loadedAssetBundles");
        bundles[name] = AssetBundle.LoadFromMemory(Encoding.UTF8.GetBytes(string.Join("\n", scenes.Select(s => "Assets/Levels/" + s + ".unity"))));
    }

    static GameObject Tagged(string tag) => GameObject.FindGameObjectWithTag(tag);

    /// <summary>
    /// A spawner placed by EnemyPositioning in the given lane and at angle theta (first argument
    /// 0), with a spawn component of type T pointing at the enemy prefab; the wave test expects
    /// spawned enemies to take this lane.
    /// </summary>
    static GameObject Spawner<T>(Transform prefab, float lane, float theta) where T : MonoBehaviour
    {
        var go = new GameObject("Spawner");
        go.AddComponent<EnemyPositioning>().SetPositionFrom(0f, lane, theta);
        go.AddComponent<T>().Set("m_prefab", prefab);
        return go;
    }

    /// <summary>
    /// A new pointer event with no EventSystem for each use; Click sends it to every pointer click
    /// handler on the object.
    /// </summary>
    static PointerEventData Ev => new PointerEventData(null);
    static void Click(GameObject go) => ExecuteEvents.Execute(go, Ev, ExecuteEvents.pointerClickHandler);

    // An alien that punches: MeleeAttack with its falloff over the three lanes (full in the first, none past the third).
    static GameObject Brawler(GameObject prefab, AlienFormType type, params (string, float)[] stats)
    {
        var form = Form(prefab, type, stats);
        // MeleeAttack shares the Attack component on the player root, the same one tests subscribe
        // to through OnAttack.
        form.AddComponent<MeleeAttack>().Set("m_attack", prefab.GetComponent<Attack>()).Set("m_clipsToPlay", new AudioClip[0]);
        // The linear curve runs from 1 at 0 down to 0 at 1, so damage falls from full to nothing
        // across its range; the reticle finder comes from the player root.
        form.GetComponent<DamageFalloff>().Set("m_findGameObjectInReticle", prefab.GetComponent<FindGameObjectInReticle>()).Set("m_damageFalloff", AnimationCurve.Linear(0f, 1f, 1f, 0f));
        return form;
    }

    /// <summary>
    /// Level data names the main scene, the additive scenes loaded with it and the wave collection
    /// to run.
    /// </summary>
    static LevelData Level(string main, WaveCollection waves, params string[] additive)
        => Asset<LevelData>(("m_mainScene", main), ("m_additiveScenes", additive), ("m_waveCollection", waves));

    [Fact]
    public void StartLevelLoadsScenesHidesLoaderStartsFirstWave()
    {
        World.Fresh();
        Bundle("leveltwo", "L2_Main", "L2_Env");
        // L2_Missing is listed as additive but is not in the leveltwo bundle, so loading it logs
        // the path error while L2_Env and the wave scene still load.
        var chosen = Level("L2_Main", Finite(Wave(Asset<TimedAsset>(("m_duration", 5f)), "L2_Wave1")), "L2_Env", "L2_Missing");
        // The host scene's own default level, named test and holding no waves, is what LevelSetup
        // would use if no level had been chosen.
        Scenes.Register("LevelPlayHost", () => LevelScene(Level("test", Finite())));
        LevelDataContainer.UpdatePersistentGameObject(chosen);
        SceneManager.LoadScene("LevelPlayHost");
        // One simulated second covers the additive loads, hiding the loading screen and starting
        // the first wave, whose five-second timer has not yet run out.
        EngineLoop.Run(1f);
        Assert.Equal("L2_Main", SceneManager.GetActiveScene().name);
        Assert.True(SceneManager.GetSceneByName("L2_Env").isLoaded);
        Assert.True(SceneManager.GetSceneByName("L2_Wave1").isLoaded);
        Assert.Contains("Error: Failed to get path for L2_Missing! Maybe the required asset bundle isn't loaded?", LogRecorder.Lines);
        Assert.False(Tagged("LoadingScreen").GetComponent<Animator>().GetBool("IsLoading"));
        Assert.NotNull(Tagged("WaveManager").GetComponent<FiniteWaveManager>().CurrentWave);
        NoExceptions();
    }

    [Fact]
    public void WavesCountEnemiesMoveOnAndLastEndsInSuccess()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        Bundle("levelthree", "L3_Main", "L3_Hud");
        var enemy = Prefab.Create("Clown");
        enemy.tag = "Enemy";
        enemy.AddComponent<EnemyPositioning>();
        enemy.AddComponent<RegisterWithEnemyTracker>();
        // The HUD scene is loaded additively and shows wave progress as a count over a total.
        Scenes.Register("L3_Hud", () =>
        {
            var text = new GameObject("Waves").AddComponent<TextMeshProUGUI>();
            text.gameObject.AddComponent<SetTextFromWaveProgress>().Set("m_textMesh", text);
        });
        // Wave one spawns a clown at once in lane 3; wave three spawns one in lane 2 a second
        // after its scene loads.
        Scenes.Register("L3_W1", () => Spawner<SpawnOnStart>(enemy.transform, 3f, 60f));
        Scenes.Register("L3_W3", () => Spawner<SpawnAfterSeconds>(enemy.transform, 2f, 120f).GetComponent<SpawnAfterSeconds>().Set("m_delayInSeconds", 1f));
        var defeat = Asset<DefeatEnemiesInWaveAsset>();
        // Only the two DefeatEnemiesInWave waves count toward progress, so the text reads out of 2
        // even though there are three waves; the timed middle wave lasts one second.
        var level = Level("L3_Main", Finite(Wave(defeat, "L3_W1"), Wave(Asset<TimedAsset>(("m_duration", 1f)), "L3_W2"), Wave(defeat, "L3_W3")), "L3_Hud");
        LevelDataContainer.UpdatePersistentGameObject(level);
        // CreateGameState supplies the GameState object that the final assertion reads.
        Scenes.Register("L3_Host", () => { LevelScene(level); new GameObject("Game State").AddComponent<CreateGameState>(); });
        SceneManager.LoadScene("L3_Host");
        EngineLoop.Run(1f);
        var text = Object.FindObjectOfType<TextMeshProUGUI>();
        var removed = new List<GameObject>();
        // Listening starts after setup, so only removals from here on are recorded.
        Tagged("WaveManager").GetComponent<EnemyTracker>().OnEnemyRemoved.AddListener(removed.Add);
        Assert.Equal("0 / 2", text.text);
        var clown = Tagged("Enemy");
        // Despawning through PoolBoss is what the tracker sees as a removal; with the wave's only
        // enemy gone, wave one ends and L3_W2 loads.
        PoolBoss.Despawn(clown.transform);
        EngineLoop.Run(0.5f);
        Assert.Equal("1 / 2", text.text);
        Assert.Equal(new[] { clown }, removed);
        Assert.True(SceneManager.GetSceneByName("L3_W2").isLoaded);
        EngineLoop.Run(2.5f);   // the timed wave passes uncounted; the third wave spawns after its delay
        Assert.Equal("1 / 2", text.text);
        clown = Tagged("Enemy");
        // Lane is compared to three decimal places because the position comes from floats.
        Assert.Equal(2f, clown.GetComponent<EnemyPositioning>().Lane, 3);
        PoolBoss.Despawn(clown.transform);
        EngineLoop.Run(0.5f);
        Assert.Equal("2 / 2", text.text);
        // Ending the last wave marks the game state SUCCESS.
        Assert.Equal(GameStates.SUCCESS, Tagged("GameState").GetComponent<GameState>().State);
        NoExceptions();
    }

    [Fact]
    public void EndlessWavesLoopBackToTheFirst()
    {
        World.Fresh();
        // Timeline of the 0.25 s samples: the first endless wave lasts 2.5 s while its inner waves
        // last 1 s each, so E1_a (0 s), E1_b (1 s) and E1_a again (2 s, the inner list looping)
        // show before the outer wave ends at 2.5 s; E2_a then runs 1 s, and the outer list loops
        // back to E1_a and E1_b.
        var timed = Asset<TimedAsset>(("m_duration", 1f));
        var longer = Asset<TimedAsset>(("m_duration", 2.5f));
        var waves = new List<EndlessWave>
        {
            new EndlessWave().Set("m_condition", longer).Set("m_collection", Finite(Wave(timed, "E1_a"), Wave(timed, "E1_b"))),
            new EndlessWave().Set("m_condition", timed).Set("m_collection", Finite(Wave(timed, "E2_a"))),
        };
        var owner = new GameObject("WaveManager");
        // Initialize returns the endless manager; the FiniteWaveManager it drives is then found on
        // the same owner object.
        var manager = (EndlessWaveManager)Asset<EndlessWaveCollection>(("m_waves", waves)).Initialize(owner);
        var finite = owner.GetComponent<FiniteWaveManager>();
        manager.StartCoroutine(manager.StartFirstWave());
        var seen = new List<string>();
        // Records each change of scene rather than each sample, over 60 steps of 0.25 s, 15 s in
        // all.
        for (int i = 0; i < 60; i++) { EngineLoop.Run(0.25f); if (seen.LastOrDefault() != finite.CurrentWave.Scene) seen.Add(finite.CurrentWave.Scene); }
        Assert.Equal(new[] { "E1_a", "E1_b", "E1_a", "E2_a", "E1_a", "E1_b" }, seen.Take(6));
        NoExceptions();
    }

    [Fact]
    public void EnemyTreeMovesSpawnsUpToLimitAndAttacksHitTheAlien()
    {
        World.Fresh();
        var player = Object.Instantiate(PlayerPrefab());
        var ben = player.transform.GetChild(0).gameObject;
        // Bee minions that the queen's tree will spawn, each with 10 health.
        var minion = EnemyPrefab("Bee", ("HEALTH", 10f));
        var shot = Prefab.Create("Shot");
        // The shot deals 4 × 1 = 4 when it reaches the player.
        Stats(shot, ("BASIC_ATTACK_DAMAGE", 4f), ("DAMAGE_MULTIPLIER", 1f));
        shot.AddComponent<SphereCollider>().radius = 0.25f;
        shot.AddComponent<Rigidbody>().useGravity = false;
        shot.AddComponent<Eltanix.Gameplay.Projectile>().Set("m_speed", 5f);
        // The queen's melee deals 5 × 2 = 10.
        var prefab = EnemyPrefab("Queen", ("HEALTH", 50f), ("BASIC_ATTACK_DAMAGE", 5f), ("DAMAGE_MULTIPLIER", 2f));
        prefab.AddComponent<EnemyMelee>();
        var model = Child(prefab, "Model");
        // The model passes melee events up to EnemyMelee on the root, and SpawnPrefab spawns at
        // the mouth, 1.5 units ahead of the model.
        model.AddComponent<PassMeleeEventUpwards>();
        var mouth = Child(model, "Mouth");
        mouth.transform.localPosition = new Vector3(0f, 0f, 1.5f);
        model.AddComponent<Eltanix.Animation.SpawnPrefab>().Set("m_spawnPoint", mouth.transform);
        var tree = prefab.AddComponent<BehaviorTree>();
        tree.SetVariable("Count", new SharedInt());
        // Count holds the living minions and Limit caps it at 2, so the third SpawnEnemy task adds
        // none.
        tree.SetVariable("Limit", (SharedInt)2);
        var spawn = new BD.SpawnEnemy()
            .Set("m_enemyPrefab", new SharedGameObject { Value = minion })
            .Set("m_enemySpawnPoint", new SharedTransform { Value = model.transform })
            .Set("m_enemyOrientation", new SharedVector3())
            .Set("m_enemyCount", Shared<SharedInt>("Count"))
            .Set("m_enemyLimit", Shared<SharedInt>("Limit"));
        var target = new SharedGameObject();
        // The StandInTasks list runs in order: step forward a lane, strafe 20 degrees, rise 2,
        // then try three spawns.
        tree.StandInTasks.AddRange(new BehaviorDesigner.Runtime.Tasks.Task[]
        {
            new BD.MoveForward { targetGameObject = target },
            new BD.StrafeToPlayerRight { targetGameObject = target, angle = 20f },
            new BD.MoveUp { targetGameObject = target, distance = 2f },
            spawn, spawn, spawn,
        });
        var queen = PoolBoss.SpawnOutsidePool(prefab.transform, Vector3.zero, Quaternion.identity).gameObject;
        // Starts in lane 3 at angle 90; after the moves the expected position is lane 2, angle
        // 110, height 2.
        queen.GetComponent<EnemyPositioning>().SetPositionFrom(0f, 3f, 90f);
        EngineLoop.Run(4f);
        tree = queen.GetComponent<BehaviorTree>();
        var pos = queen.GetComponent<EnemyPositioning>();
        Assert.Equal((2f, 110f, 2f), (pos.Lane, pos.Theta, pos.Height));
        Assert.Equal(2, tree.GetVariable("Count").GetValue());
        var minions = Object.FindObjectsOfType<EnemyPositioning>().Where(p => p.name.StartsWith("Bee")).ToArray();
        Assert.Equal(2, minions.Length);
        // Minions appear at the spawn point given to SpawnEnemy, which is the model's position.
        Assert.All(minions, m => Assert.True(Vector3.Distance(queen.transform.Find("Model").position, m.transform.position) < 0.01f));
        PoolBoss.Despawn(minions[0].transform);
        // Despawning a minion lowers the shared Count, leaving room under the limit.
        Assert.Equal(1, tree.GetVariable("Count").GetValue());
        queen.transform.Find("Model").SendMessage("OnEnemyMelee");
        // Ben's 100 health less the queen's 10 melee damage.
        Assert.Equal(90f, HP(ben));
        queen.transform.Find("Model").SendMessage("OnSpawnPrefab", shot);
        var projectile = Object.FindObjectOfType<Eltanix.Gameplay.Projectile>();
        EngineLoop.Run(4.5f);   // it flies from the queen's mouth to the player
        // A further 4 from the shot, and the projectile is deactivated on hitting.
        Assert.Equal(86f, HP(ben));
        Assert.False(projectile.gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void SlotTapTransformsThroughBenAndHudFollows()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        // Each transformation costs a quarter of the Omnitrix charge.
        var prefab = PlayerPrefab(cost: 0.25f);
        // Heatblast has 80 health, recharges the Omnitrix by 0.1 per second and turns back into
        // Ben when its health runs out.
        Form(prefab, AlienFormType.HEATBLAST, ("HEALTH", 80f), ("OMNITRIX_RECHARGE_RATE", 0.1f), ("ATTACK_SPEED", 1f)).AddComponent<ChangeToBenOnDeath>();
        var player = Object.Instantiate(prefab);
        var omnitrix = player.GetComponent<Omnitrix>();
        GameObject ben = omnitrix.CurrentAlienGameObject, heatblast = player.transform.Find("HEATBLAST").gameObject;
        player.GetComponent<InstantiateOrGetCharacterData>().Data.SetCharacterInSlot(CharacterSlot.SLOT_ONE, SelectedAlien.HEATBLAST);
        GameObject slot = null, popup = null;
        Image meter = null, portrait = null;
        // Eleven portraits; the test expects index 0 to show for Ben and index 5 for Heatblast.
        var portraits = Enumerable.Range(0, 11).Select(i => NewSprite()).ToArray();
        HudScene(() =>
        {
        slot = new GameObject("Slot One");
        slot.AddComponent<Button>();
        slot.AddComponent<HUD.SetPortraitInteractable>().Set("m_maximumCooldownDuration", 10f);
        slot.AddComponent<HUD.TransformOnClick>();
        meter = new GameObject("Meter Fill").AddComponent<Image>();
        new GameObject("Omnitrix Meter").AddComponent<HUD.Omnitrix>().Set("m_omnitrixMeterFill", meter).Set("m_omnitrixGradient", new Gradient());
        portrait = new GameObject("Portrait").AddComponent<HUD.SelectedAlien>().Set("m_characterPortraits", portraits).GetComponent<Image>();
        popup = new GameObject("Success Popup");
        popup.SetActive(false);
        new GameObject("Popups").AddComponent<HUD.EnableGameObjectOnTransformationSuccessful>().Set("m_gameObjectToEnable", popup);
        });
        Assert.Same(portraits[0], portrait.sprite);
        Click(slot);
        // A full charge less the 0.25 cost leaves 0.75, and Ben's Animator starts the Omnitrix
        // animation.
        Assert.Equal(0.75f, meter.fillAmount, 3);
        Assert.True(ben.GetComponent<Animator>().GetBool("Omnitrix"));
        Send(GameEvents.OMNITRIX_TRANSFORMATION_ENTER);
        // A hit during the transformation leaves Ben at full health.
        Hit(ben, 30f);
        Assert.Equal(100f, HP(ben));
        Send(GameEvents.OMNITRIX_TRANSFORMATION_EXIT);
        Assert.Equal(AlienFormType.HEATBLAST, omnitrix.CurrentAlienType);
        Assert.True(heatblast.activeSelf && !ben.activeSelf && popup.activeSelf && portrait.sprite == portraits[5]);
        EngineLoop.Run(1f);   // Heatblast's recharge rate refills the Omnitrix
        // 0.75 plus one second at 0.1 per second gives 0.85.
        Assert.Equal(0.85f, omnitrix.OmnitrixCharge, 2);
        // The slot is expected to stay disabled while an alien is out.
        Assert.False(slot.GetComponent<Button>().interactable);
        Hit(heatblast, 80f);
        Assert.Equal(AlienFormType.BEN, omnitrix.CurrentAlienType);
        Assert.Same(portraits[0], portrait.sprite);
        EngineLoop.Run(4f);   // the portrait waits the share of the maximum cooldown Heatblast's lost health sets
        Assert.False(slot.GetComponent<Button>().interactable);
        // After 10.5 s in total the slot re-enables; with all 80 of 80 health lost, a wait between
        // 4 and 10.5 s fits the full 10 s maximum.
        EngineLoop.Run(6.5f);
        Assert.True(slot.GetComponent<Button>().interactable);
        NoExceptions();
    }

    [Fact]
    public void ReticleTargetsAndButtonOrAutoAttackFiresOnCooldown()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        // Auto attack starts off, so the preference gates enable ManualAttack and disable
        // AutoAttack.
        Ben10Preferences.SetPreferenceEnabled(Preferences.AUTO_ATTACK_ENABLED, false);
        var prefab = PlayerPrefab();
        // Four Arms attacks every 0.5 s and hits for 10 × 2 = 20.
        var fourArms = Brawler(prefab, AlienFormType.FOUR_ARMS, ("HEALTH", 100f), ("ATTACK_SPEED", 0.5f), ("BASIC_ATTACK_DAMAGE", 10f), ("DAMAGE_MULTIPLIER", 2f));
        fourArms.AddComponent<ManualAttack>().Set("m_attack", prefab.GetComponent<Attack>());
        fourArms.AddComponent<AutoAttack>();
        // Each gate enables its behaviour when AUTO_ATTACK_ENABLED matches its flag: the manual
        // attack when the preference is off, the auto attack when it is on.
        foreach (var (behaviour, when) in new (Behaviour, bool)[] { (fourArms.GetComponent<ManualAttack>(), false), (fourArms.GetComponent<AutoAttack>(), true) })
            fourArms.AddComponent<BehaviourEnabledByPreference>().Set("m_behaviour", behaviour)
                .Set("m_preference", Preferences.AUTO_ATTACK_ENABLED).Set("m_isEnabledWhen", when);
        var player = Object.Instantiate(prefab);
        fourArms = player.transform.Find("FOUR_ARMS").gameObject;
        var clown = Enemy(EnemyPrefab("Clown", ("HEALTH", 50f)), 1f);   // in the reticle before Four Arms starts
        EngineLoop.Frame();
        TransformTo(player, AlienFormType.FOUR_ARMS);
        GameObject button = null, reticle = null;
        HudScene(() =>
        {
            button = new GameObject("Attack Button", typeof(HUD.ManageManualAttackButton));
            reticle = new GameObject("Reticle", typeof(HUD.ManageReticleAnimator));
        });
        var attacks = new List<GameObject>();
        player.GetComponent<Attack>().OnAttack.AddListener(attacks.Add);
        EngineLoop.Run(0.5f);
        Assert.Same(clown, player.GetComponent<FindGameObjectInReticle>().Target);
        Assert.True(reticle.GetComponent<Animator>().GetBool("IsEnemyInReticle"));
        // Holding the button starts attacks at 0, 0.5 and 1.0 s of the 1.1 s run, giving three.
        ExecuteEvents.Execute(button, Ev, ExecuteEvents.pointerDownHandler);
        EngineLoop.Run(1.1f);
        Assert.Equal(new[] { clown, clown, clown }, attacks);
        Assert.True(fourArms.GetComponent<Animator>().GetBool("AutoAttack"));
        // DoMelee stands for the animation's hit; 50 − 20 = 30.
        fourArms.SendMessage("DoMelee");
        Assert.Equal(30f, HP(clown));
        ExecuteEvents.Execute(button, Ev, ExecuteEvents.pointerUpHandler);
        EngineLoop.Frame();
        Assert.False(fourArms.GetComponent<Animator>().GetBool("AutoAttack"));
        // With auto attack on, AutoAttack fires with no button held, and 0.5 s later a fourth
        // attack is counted.
        Ben10Preferences.SetPreferenceEnabled(Preferences.AUTO_ATTACK_ENABLED, true);
        EngineLoop.Run(0.5f);
        Assert.Equal(4, attacks.Count);
        Assert.True(fourArms.GetComponent<Animator>().GetBool("AutoAttack"));
        // Two more hits of 20 take 30 to 0, not below, and the AutoAttack flag drops once the
        // target is gone.
        fourArms.SendMessage("DoMelee");
        fourArms.SendMessage("DoMelee");
        EngineLoop.Frame();
        Assert.Equal(0f, HP(clown));
        Assert.False(fourArms.GetComponent<Animator>().GetBool("AutoAttack"));
        TransformTo(player, AlienFormType.BEN);   // no damage falloff to turn the reticle off
        clown.transform.position += Vector3.right * 100f;   // out of the reticle
        EngineLoop.Run(0.1f);
        Assert.False(reticle.GetComponent<Animator>().GetBool("IsEnemyInReticle"));
        NoExceptions();
    }

    [Fact]
    public void AbilityPausesAttacksAndCooldownReenablesButton()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        var prefab = PlayerPrefab(cost: 0f);
        // XLR8's ability has a 3 s cooldown and blocks 80% of damage while active.
        var xlr8 = Form(prefab, AlienFormType.XLR8, ("HEALTH", 100f), ("ATTACK_SPEED", 0.1f), ("SPECIAL_ABILITY_COOLDOWN", 3f), ("BLOCK_DAMAGE_PERCENTAGE", 0.8f));
        xlr8.AddComponent<XLR8Ability>().start_SFX = new AudioClip();
        var player = Object.Instantiate(prefab);
        xlr8 = player.transform.Find("XLR8").gameObject;
        var icons = Enumerable.Range(0, 11).Select(i => NewSprite()).ToArray();
        GameObject button = null, icon = null;
        HudScene(() =>
        {
            button = new GameObject("Ability Button", typeof(Button), typeof(HUD.ManageSpecialAbilityButton));
            foreach (var (e, value) in new[] { (GameEvents.SPECIAL_ABILITY_BUTTON_DISABLED, false), (GameEvents.SPECIAL_ABILITY_BUTTON_ENABLED, true) })
                button.AddComponent<SetInteractableOnMessageReceived>().Set("m_selectable", button.GetComponent<Button>())
                    .Set("m_gameEventToWaitFor", e).Set("m_valueToSet", value);
            icon = new GameObject("Ability Icon");
            icon.AddComponent<HUD.SetSpecialAbilityIcon>().Set("m_specialAbilityIcons", icons);
        });
        TransformTo(player, AlienFormType.XLR8);
        EngineLoop.Run(0.2f);
        // The icon array has eleven entries, and XLR8 is expected to show the last.
        Assert.Same(icons[10], icon.GetComponent<Image>().sprite);
        var attack = player.GetComponent<Attack>();
        ExecuteEvents.Execute(button, Ev, ExecuteEvents.pointerDownHandler);
        // A full press and release triggers the ability, and the button disables at once.
        ExecuteEvents.Execute(button, Ev, ExecuteEvents.pointerUpHandler);
        Assert.False(button.GetComponent<Button>().interactable);
        Assert.True(xlr8.GetComponent<Animator>().GetBool("AreaOfEffect"));
        Send(GameEvents.SPECIAL_ABILITY_START);   // the ability animation begins
        Assert.False(attack.CanAttack());
        Hit(xlr8, 50f);
        // 50 × (1 − 0.8) = 10 damage taken.
        Assert.Equal(90f, HP(xlr8), 3);
        EngineLoop.Run(1f);
        Send(GameEvents.SPECIAL_ABILITY_STOP);
        Assert.True(attack.CanAttack());
        EngineLoop.Run(1f);
        player.GetComponent<Omnitrix>().TransformToAlien(AlienFormType.XLR8);   // the cooldown goes on through Ben's transformation
        EngineLoop.Run(0.5f);
        Send(GameEvents.OMNITRIX_TRANSFORMATION_EXIT);
        EngineLoop.Run(1.5f);
        // Counted from SPECIAL_ABILITY_STOP: at 1 + 0.5 + 1.5 = 3 s the button is still disabled,
        // and at 3.6 s it is enabled.
        Assert.False(button.GetComponent<Button>().interactable);
        EngineLoop.Run(0.6f);
        Assert.True(button.GetComponent<Button>().interactable);
        NoExceptions();
    }

    [Fact]
    public void EffectsTickDefeatsFeedComboAndBenAtZeroEndsGameOnce()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().NumOmnitrixTokens(10).Finish();
        var waveManager = new GameObject("WaveManager", typeof(EnemyTracker)) { tag = "WaveManager" };
        // The combo resets 2 s after the last defeat.
        var combo = waveManager.AddComponent<ComboMeter>().Set("m_expirationTimeInSeconds", 2f);
        new GameObject("Game State", typeof(CreateGameState));
        var player = Object.Instantiate(PlayerPrefab());
        var ben = player.transform.GetChild(0).gameObject;
        var prefab = EnemyPrefab("Clown", ("HEALTH", 50f));
        prefab.AddComponent<RegisterWithEnemyTracker>();
        prefab.AddComponent<DespawnOnHealthEmpty>();
        prefab.AddComponent<StatusEffects>();
        Child(prefab, "Flames").AddComponent<EnabledByStatus>().Set("m_status", Status.DAMAGE);
        // The burn deals 5 every 0.5 s over 1 s: two ticks, so 50 → 40.
        var burn = Asset<DamageEffect>(("m_type", Status.DAMAGE), ("m_duration", 1f), ("m_tickRate", 0.5f), ("m_damageAmount", 5f));
        var clown = Enemy(prefab, 2f);
        var flames = clown.transform.Find("Flames").gameObject;
        EngineLoop.Frame();
        // The flames stay off until a DAMAGE status is present.
        Assert.False(flames.activeSelf);
        clown.GetComponent<StatusEffects>().AddEffect(burn);
        Assert.True(flames.activeSelf);
        EngineLoop.Run(1.1f);
        Assert.Equal(40f, HP(clown));
        Assert.False(flames.activeSelf);
        // The remaining 40 empties health, and DespawnOnHealthEmpty deactivates the clown.
        Hit(clown, 40f);
        Assert.False(clown.activeSelf);
        Enemy(prefab, 1f).GetComponent<Health>().ApplyDamage(new DamageInfo { DamageAmount = 50f });
        // Two defeats within the expiry window give a combo of 2.
        Assert.Equal(2, combo.ComboValue);
        EngineLoop.Run(2.5f);
        Assert.Equal(0, combo.ComboValue);
        var failures = new List<Message>();
        Globals.EventDispatcher.AddListener(GameEvents.GAME_OVER_FAILURE, failures.Add);
        // The second 60 takes Ben past zero; the later hit, a second on, checks that only one
        // failure event fires and that elapsed time stopped at the failure.
        Hit(ben, 60f);
        Globals.SaveData.NumOmnitrixTokens = 15;
        Hit(ben, 60f);
        var state = Tagged("GameState").GetComponent<GameState>();
        float elapsed = state.ElapsedTime;
        EngineLoop.Run(1f);
        Hit(ben, 10f);
        Globals.EventDispatcher.RemoveListener(GameEvents.GAME_OVER_FAILURE, failures.Add);
        Assert.Single(failures);
        // ElapsedTime still equals the value read right after the failure, a second earlier.
        Assert.Equal((GameStates.FAILURE, 5, elapsed), (state.State, state.NumOmnitrixTokens, state.ElapsedTime));
        NoExceptions();
    }

    [Fact]
    public void TransformCostRefusalAndRiskRewardFailure()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        // Each transformation costs half the charge, and risk-reward mode lets a transformation
        // fail.
        var prefab = PlayerPrefab(cost: 0.5f, riskReward: true);
        // Adds a form with 10 health for every alien type after the first in
        // Globals.AlienFormTypes.
        foreach (var type in Globals.AlienFormTypes.Skip(1)) Form(prefab, type, ("HEALTH", 10f));
        var player = Object.Instantiate(prefab);
        var omnitrix = player.GetComponent<Omnitrix>();
        var data = player.GetComponent<InstantiateOrGetCharacterData>().Data;
        data.SetCharacterInSlot(CharacterSlot.SLOT_ONE, SelectedAlien.HEATBLAST);
        data.SetCharacterInSlot(CharacterSlot.SLOT_TWO, SelectedAlien.FOUR_ARMS);
        data.SetCharacterInSlot(CharacterSlot.SLOT_THREE, SelectedAlien.XLR8);
        EngineLoop.Frame();
        TransformTo(player, AlienFormType.HEATBLAST);
        // 1 − 0.5 leaves 0.5.
        Assert.Equal((AlienFormType.HEATBLAST, true, 0.5f), (omnitrix.CurrentAlienType, omnitrix.WasLastTransformationSuccessful, omnitrix.OmnitrixCharge));
        // Finds the first seed in 0–49 whose first roll is at least 0.5, then reseeds with it so
        // the next roll takes that value.
        int seed = Enumerable.Range(0, 50).First(i => { Random.InitState(i); return Random.Range(0f, 1f) >= 0.5f; });
        Random.InitState(seed);
        TransformTo(player, AlienFormType.FOUR_ARMS);   // a roll at or above the charge fails
        Assert.False(omnitrix.WasLastTransformationSuccessful);
        // A failed transformation lands on a form that is neither Ben nor any slotted alien, and
        // that form is shown.
        Assert.DoesNotContain(omnitrix.CurrentAlienType, new[] { AlienFormType.BEN, AlienFormType.HEATBLAST, AlienFormType.FOUR_ARMS, AlienFormType.XLR8 });
        Assert.True(omnitrix.CurrentAlienGameObject.activeSelf);
        var current = omnitrix.CurrentAlienType;
        omnitrix.TransformToAlien(AlienFormType.FOUR_ARMS);   // no charge left
        // 0.5 − 0.5 leaves no charge, so the request is refused and the form stays.
        Assert.Equal((current, 0f), (omnitrix.CurrentAlienType, omnitrix.OmnitrixCharge));
        NoExceptions();
    }

    [Fact]
    public void DamageOrderResistancesAndEffectExpiry()
    {
        World.Fresh();
        // Burning damage is halved by the 0.5 resistance.
        var prefab = EnemyPrefab("Bot", ("HEALTH", 1000f), ("BURNING_DAMAGE_RESISTANCE", 0.5f));
        // DAMAGE is not in the affected mask, so the damage effect added below never applies.
        prefab.AddComponent<StatusEffects>().Set("m_affectedBy", Status.ANALYZED | Status.STUNNED);
        var tree = prefab.AddComponent<BehaviorTree>();
        tree.SetVariable("IsStunned", new SharedBool());
        var bot = Enemy(prefab, 1f);
        var greyMatter = new GameObject("Grey Matter", typeof(AlienFormInfo)).GetComponent<AlienFormInfo>().Set("m_type", AlienFormType.GREY_MATTER).gameObject;
        var effects = bot.GetComponent<StatusEffects>();
        Hit(bot, 10f, Elements.BURNING);
        Hit(bot, 10f);
        // 10 × 0.5 burning plus 10 normal is 15, so 1000 → 985.
        Assert.Equal(985f, HP(bot));
        effects.AddEffect(Asset<AnalyzedStatusEffect>(("m_type", Status.ANALYZED), ("m_duration", 1f), ("m_tickRate", 0.5f)));
        effects.AddEffect(Asset<DamageEffect>(("m_type", Status.DAMAGE), ("m_duration", 1f), ("m_tickRate", 0.5f), ("m_damageAmount", 100f)));
        effects.AddEffect(Asset<StunnedEffect>(("m_type", Status.STUNNED), ("m_duration", 1f), ("m_tickRate", 0.5f)));
        Assert.Equal(true, bot.GetComponent<BehaviorTree>().GetVariable("IsStunned").GetValue());
        Hit(bot, 10f, Elements.BURNING, greyMatter);   // analyzed: six times, then resisted
        // 10 × 6 = 60, halved for burning to 30, so 985 → 955.
        Assert.Equal(955f, HP(bot));
        var health = bot.GetComponent<Health>();
        health.AddEffect(new BlockEffect(0.5f));
        Hit(bot, 10f, Elements.NORMAL, greyMatter);
        // The block halves 60 to 30, so 955 → 925.
        Assert.Equal(925f, HP(bot));
        var invulnerable = new InvulnerableEffect();
        health.AddEffect(invulnerable);
        Hit(bot, 10f, Elements.NORMAL, greyMatter);
        // While invulnerable, the hit takes nothing.
        Assert.Equal(925f, HP(bot));
        EngineLoop.Run(1.1f);   // analyzed and stunned wear off; the damage effect never applied (not affected by DAMAGE)
        health.RemoveEffect(invulnerable);
        Hit(bot, 10f, Elements.NORMAL, greyMatter);
        // No longer analyzed, but the block is still on: 10 × 0.5 = 5, so 925 → 920.
        Assert.Equal(920f, HP(bot));
        Assert.Equal(false, bot.GetComponent<BehaviorTree>().GetVariable("IsStunned").GetValue());
        NoExceptions();
    }

    [Fact]
    public void StatusAreaStunsWhileInsideRemovesOnExitAndSkipsReentry()
    {
        World.Fresh();
        var prefab = EnemyPrefab("Bot", ("HEALTH", 100f));
        prefab.AddComponent<StatusEffects>().Set("m_affectedBy", Status.STUNNED);
        prefab.AddComponent<BehaviorTree>().SetVariable("IsStunned", new SharedBool());
        var bot = Enemy(prefab, 1f);
        var stun = Asset<StunnedEffect>(("m_type", Status.STUNNED), ("m_duration", 10f), ("m_tickRate", 0.5f));
        var area = new GameObject("Slime Area");
        area.AddComponent<BoxCollider>().isTrigger = true;
        // The stun lasts 10 s but is removed when the bot leaves the area.
        area.AddComponent<StatusEffectArea>().Set("m_effects", new[] { new EffectStruct { Effect = stun, IsRemovedOnExit = true } });
        // StatusEffectArea's object already has a Rigidbody here; making it kinematic lets the
        // test move the area by its transform.
        area.GetComponent<Rigidbody>().isKinematic = true;
        bool Stunned() => (bool)bot.GetComponent<BehaviorTree>().GetVariable("IsStunned").GetValue();
        area.transform.position = bot.transform.position;
        EngineLoop.Run(0.1f);
        Assert.True(Stunned());
        area.transform.position += Vector3.up * 10f;
        EngineLoop.Run(0.1f);
        Assert.False(Stunned());
        area.transform.position = bot.transform.position;   // back in: not applied on reentry
        EngineLoop.Run(0.1f);
        Assert.False(Stunned());
        NoExceptions();
    }
}
