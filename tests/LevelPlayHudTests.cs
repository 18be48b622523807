/*
 * Drives level play through built prefabs and scenes. It asserts what the HUD, radar, indicator
 * arrows, enemy behavior conditions, stink missile, block ability and spawn tracker show after set
 * hits, transformations and engine time. Each test starts from World.Fresh, builds prefabs with
 * the LevelPlayScene helpers and adds HUD objects through HudScene. It then advances time with
 * EngineLoop before asserting, and ends by checking that no exception was logged. The asserted
 * numbers follow from the stats given to the prefabs.
 */
using System.Linq;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using DarkTonic.CoreGameKit;
using Eltanix.Animation;
using Eltanix.Boosters;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Waves;
using StandIn;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using BDC = Eltanix.BehaviorDesign.Conditionals;
using HUD = Eltanix.UI.HUD;
using SaveBuilder = Eltanix.Save.SaveData.SaveDataBuilder;
using Xunit;
using static LevelPlayScene;

// Level play, continued: HUD extras, radar and arrows, enemy conditions, and slips on repeated use.
public class LevelPlayHudTests
{
    /// <summary>
    /// Parents the new object under parent when one is given, otherwise makes it at the scene root;
    /// either way it gets an Image for fill or sprite checks.
    /// </summary>
    static GameObject Img(string name, GameObject parent = null)
    {
        var go = parent ? Child(parent, name) : new GameObject(name);
        go.AddComponent<Image>();
        return go;
    }

    /// <summary>
    /// Gives an enemy prefab an entity type and the tracker registration the radar test relies on,
    /// and returns the same prefab.
    /// </summary>
    static GameObject Tracked(GameObject prefab, EntityType type)
    {
        prefab.AddComponent<EntityInfo>().Set("m_type", type);
        prefab.AddComponent<RegisterWithEnemyTracker>();
        return prefab;
    }

    /// <summary>
    /// Compares positions within 0.1 units, since the expected values are rounded to one decimal;
    /// the message prints both.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.1f, expected + " != " + actual);

    /// <summary>
    /// Adds a Camera to the rig, which the prefab tags MainCamera, so the on-screen and view checks
    /// have one to project through.
    /// </summary>
    static GameObject Player()
    {
        var player = Object.Instantiate(PlayerPrefab());
        player.AddComponent<Camera>();
        return player;
    }

    [Fact]
    public void HudShowsBoosterChapterAlienHealthAndBossBar()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        var menuChoice = new GameObject("Booster Data") { tag = "Booster" };   // left by the booster selection
        menuChoice.AddComponent<BoosterData>().Booster = Asset<DamageBoosterAsset>(("m_type", BoosterType.DAMAGE));
        // Chapter THREE goes into the persistent level data; the chapter image is expected to pick
        // chapters[2], the third of five sprites.
        LevelDataContainer.UpdatePersistentGameObject(Asset<LevelData>(("m_chapter", Chapter.THREE)));
        var prefab = PlayerPrefab();
        Form(prefab, AlienFormType.HEATBLAST, ("HEALTH", 80f));
        var player = Object.Instantiate(prefab);
        var bar = Prefab.Create("Boss Bar");
        // The boss bar prefab that SetupBossHealthBar places; its fill, name and icon are wired by
        // field name.
        bar.AddComponent<HUD.BossHealthBarComponents>().Set("m_healthBar", Img("Fill", bar).AddComponent<HUD.BossHealthBar>())
            .Set("m_bossName", Child(bar, "Name").AddComponent<TextMeshProUGUI>()).Set("m_icon", Img("Icon", bar).GetComponent<Image>());
        var boss = EnemyPrefab("Vilgax", ("HEALTH", 200f));
        boss.AddComponent<EntityInfo>().Set("m_type", EntityType.VILGAX);
        var bossIcons = Enumerable.Range(0, 3).Select(i => NewSprite()).ToArray();
        boss.AddComponent<HUD.SetupBossHealthBar>().Set("m_healthBarPrefab", bar.transform).Set("m_name", "Vilgax")
            .Set("m_health", boss.GetComponent<Health>()).Set("m_icons", bossIcons);
        var chapters = Enumerable.Range(0, 5).Select(i => NewSprite()).ToArray();
        GameObject damage = null, speed = null, chapter = null, slot = null;
        GameObject[] bars = null;
        HudScene(() =>
        {
            damage = new GameObject("Damage Boost Icon");
            speed = new GameObject("Speed Boost Icon");
            new GameObject("Boosters", typeof(HUD.SetActiveIfBooster)).GetComponent<HUD.SetActiveIfBooster>().Set("m_gameObjectToEnable", damage).Set("m_type", BoosterType.DAMAGE);
            new GameObject("Boosters", typeof(HUD.SetActiveIfBooster)).GetComponent<HUD.SetActiveIfBooster>().Set("m_gameObjectToEnable", speed).Set("m_type", BoosterType.SPEED);
            chapter = new GameObject("Chapter", typeof(HUD.SetImageFromChapter));
            chapter.GetComponent<HUD.SetImageFromChapter>().Set("m_sprites", chapters);
            var health = Img("Health Bar");
            bars = new[] { "m_benBacking", "m_benHealth", "m_benHealthBoosted", "m_alienBacking", "m_alienHealth", "m_alienHealthBoosted" }
                .Select(f => Img(f, health)).ToArray();
            // Bars fill to at most these fractions: Ben at full health shows 0.5, an alien 0.8.
            var hud = health.AddComponent<HUD.Health>().Set("m_benMaxFill", 0.5f).Set("m_alienMaxFill", 0.8f);
            // Each bar object is named after its field, so the name doubles as the field to set.
            for (int i = 0; i < 6; i++) hud.Set(bars[i].name, bars[i]);
            // The tagged slot is where the boss bar is expected to appear; the test later finds
            // the bar among the slot's children.
            slot = new GameObject("Boss Bar Slot") { tag = "BossHealthBar" };
        });
        Assert.True(damage.activeSelf);
        Assert.False(speed.activeSelf);
        Assert.Same(chapters[2], chapter.GetComponent<Image>().sprite);
        var fill = bars.Select(b => b.GetComponent<Image>()).ToArray();
        // At the start Ben is active and no health booster is on, so only his backing and health
        // bars show.
        Assert.Equal(new[] { true, true, false, false, false, false }, bars.Select(b => b.activeSelf));
        Hit(player.transform.Find("BEN").gameObject, 50f);
        // Ben has 100 health; 50 damage leaves half, and half of the 0.5 maximum fill gives 0.25.
        Assert.Equal(0.25f, fill[1].fillAmount, 3);
        TransformTo(player, AlienFormType.HEATBLAST);
        Assert.Equal(new[] { false, false, false, true, true, false }, bars.Select(b => b.activeSelf));
        Hit(player.transform.Find("HEATBLAST").gameObject, 40f);
        // Heatblast has 80 health; 40 damage leaves half, and half of the 0.8 alien maximum gives
        // 0.4.
        Assert.Equal(0.4f, fill[4].fillAmount, 3);
        var vilgax = Enemy(boss, 3f);
        var shown = slot.GetComponentInChildren<HUD.BossHealthBarComponents>();
        // A boss at full health shows its name, the third icon and a full bar.
        Assert.Equal(("Vilgax", bossIcons[2], 1f), (shown.BossName.text, shown.BossIcon.sprite, shown.HealthBar.GetComponent<Image>().fillAmount));
        Hit(vilgax, 50f);
        // The boss bar is not scaled by a maximum fill: 150 of 200 health gives 0.75.
        Assert.Equal(0.75f, shown.HealthBar.GetComponent<Image>().fillAmount, 3);
        PoolBoss.Despawn(vilgax.transform);
        // Despawning the boss is expected to deactivate its bar.
        Assert.False(shown.gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void RadarBlipsFollowLaneAngleAndHealthArrowsPointOffScreen()
    {
        World.Fresh();
        // The screen size fixes where off-screen arrows are pinned: 800 by 600 puts the middle of
        // the right edge at (800, 300).
        Screen.width = 800;
        Screen.height = 600;
        // The tagged WaveManager holds the EnemyTracker that the Tracked enemies register with.
        new GameObject("WaveManager", typeof(EnemyTracker)) { tag = "WaveManager" };
        var player = Player();
        // The player yaws 20 degrees left; the radar's You marker is expected to turn the opposite
        // way, to z = 20.
        player.transform.rotation = Quaternion.Euler(0f, -20f, 0f);
        var gradient = new Gradient();
        gradient.SetKeys(new[] { new GradientColorKey(Color.red, 0f), new GradientColorKey(Color.green, 1f) }, new[] { new GradientAlphaKey(1f, 0f) });
        var blip = Prefab.Create("Blip");
        blip.AddComponent<HUD.PositionRelativeTo>();
        // The gradient runs from red at empty health to green at full, and the blip colour is read
        // from it at the enemy's health fraction.
        blip.AddComponent<HUD.SetMinimapColor>().Set("m_enemyHealthGradient", gradient).Set("m_minimapImage", blip.AddComponent<Image>());
        var arrow = Prefab.Create("Clown Arrow");
        arrow.AddComponent<HUD.SetIndicatorArrowVisibility>().Set("m_behaviour", arrow.AddComponent<HUD.SetIndicatorArrowPosition>());
        var arrowPrefabs = new GameObject[15];
        arrowPrefabs[0] = arrowPrefabs[14] = arrow;   // MELEE_CLOWN and VILGAX, the types spawned
        GameObject blips = null, you = null, arrows = null;
        HudScene(() =>
        {
            arrows = new GameObject("Indicator Arrows");
            arrows.AddComponent<HUD.ManageIndicatorArrows>().Set("m_indicatorArrowParentTransform", arrows.transform).Set("m_indicatorArrowPrefabs", arrowPrefabs);
            var radar = new GameObject("Radar", typeof(RectTransform));
            blips = Child(radar, "Enemies");
            ((RectTransform)blips.AddComponent<RectTransform>()).sizeDelta = new Vector2(200f, 200f);
            you = Child(radar, "You");
            you.AddComponent<HUD.RotateTo>();
            radar.AddComponent<HUD.Minimap>().Set("m_enemyPrefab", blip).Set("m_enemiesRadarTransform", blips.transform).Set("m_playerRadar", you);
        });
        var clown = Tracked(EnemyPrefab("Clown", ("HEALTH", 40f)), EntityType.MELEE_CLOWN);
        // Lane and theta place each enemy; theta defaults to 90.
        var ahead = Enemy(clown, 3f, 70f);
        var aside = Enemy(clown, 1.5f, 150f);
        var vilgax = Enemy(Tracked(EnemyPrefab("Vilgax", ("HEALTH", 40f)), EntityType.VILGAX), 2f, 60f);
        // The clown beside the player loses 30 of its 40 health, leaving the 0.25 fraction that
        // its blip colour is checked against.
        Hit(aside, 30f);
        EngineLoop.Run(0.1f);
        NoExceptions();
        Assert.Equal(20f, you.transform.localEulerAngles.z, 2);
        var shown = blips.GetComponentsInChildren<HUD.PositionRelativeTo>().ToDictionary(b => b.Target, b => b.transform.localPosition);
        Assert.Equal(3, shown.Count);
        // The expected blips fit radius lane × 100 / 3 at angle 180 − theta, with 100 being half
        // the panel's 200 width. Lane 3 at theta 70 gives 100 at 110 degrees, about (−34.2, 94).
        // Lane 1.5 at theta 150 gives 50 at 30 degrees, (43.3, 25). Lane 2 at theta 60 gives 66.7
        // at 120 degrees.
        Near(new Vector3(-34.2f, 94f), shown[ahead]);
        Near(new Vector3(43.3f, 25f), shown[aside]);
        Near(new Vector3(-33.3f, 57.7f), shown[vilgax]);
        Assert.Equal(gradient.Evaluate(0.25f), blips.GetComponentsInChildren<HUD.SetMinimapColor>().First(c => c.Target == aside).GetComponent<Image>().color);
        // Passing true also collects arrows on inactive objects, so the count includes hidden
        // arrows.
        var pointers = arrows.GetComponentsInChildren<HUD.SetIndicatorArrowPosition>(true).ToDictionary(a => a.Target);
        Assert.Equal(3, pointers.Count);
        Assert.False(pointers[ahead].enabled);   // on screen: the player faces 20 degrees left
        Assert.True(pointers[aside].enabled);
        // The enemy at theta 150 lies off the right of the screen, so its arrow is pinned to the
        // right edge at mid height.
        Near(new Vector3(800f, 300f), pointers[aside].transform.position);
        player.transform.rotation = Quaternion.Euler(0f, 160f, 0f);   // the enemy ahead is now right behind
        EngineLoop.Frame();
        Assert.True(pointers[ahead].enabled);
        PoolBoss.Despawn(aside.transform);
        EngineLoop.Frame();
        // Despawning an enemy is expected to remove both its blip and its arrow.
        Assert.Equal(2, blips.GetComponentsInChildren<HUD.PositionRelativeTo>().Length);
        Assert.Equal(2, arrows.GetComponentsInChildren<HUD.SetIndicatorArrowPosition>(true).Length);
        NoExceptions();
    }

    [Fact]
    public void EnemyConditionsAnswerLaneViewSightLifeAndCollision()
    {
        World.Fresh();
        var player = Player();
        player.layer = 0;   // rays from enemies hit the rig
        var prefab = EnemyPrefab("Bot", ("HEALTH", 10f));
        prefab.AddComponent<MeshRenderer>();
        // The enemy's own view frustum: 60 degrees wide, square, from 0.3 to 100 units.
        prefab.AddComponent<CharacterVision>().Set("m_fieldOfView", 60f).Set("m_aspectRatio", 1f).Set("m_nearPlane", 0.3f).Set("m_farPlane", 100f);
        var tree = prefab.AddComponent<BehaviorTree>();
        tree.SetVariable("Hit", new SharedBool());
        // Task order fixes the digits of Answers: lane one, lane three, in player view, in line of
        // sight, alive, health empty. IsColliding comes last and is read through the Hit variable
        // instead.
        tree.StandInTasks.AddRange(new Task[]
        {
            new BDC.InLaneOne(), new BDC.InLaneThree(), new BDC.InPlayerView(), new BDC.InLineOfSight(), new BDC.IsAlive(), new BDC.IsHealthEmpty(),
            new BDC.IsColliding().Set("m_layerName", "Projectile").Set("m_isColliding", Shared<SharedBool>("Hit")),
        });
        // These tasks get an empty SharedGameObject for their object field; InLineOfSight and
        // IsColliding get none.
        foreach (var task in tree.StandInTasks.Where(t => !(t is BDC.InLineOfSight || t is BDC.IsColliding))) task.Set("m_object", new SharedGameObject());
        var bot = Enemy(prefab, 1f);
        EngineLoop.Frame();
        // The spawned copy has its own tree, so the tasks are read from it, not from the prefab's.
        tree = bot.GetComponent<BehaviorTree>();
        // Each task is polled through OnUpdate directly, with Success giving 1 and any other
        // status 0.
        string Answers() => string.Concat(tree.StandInTasks.Take(6).Select(t => t.OnUpdate() == TaskStatus.Success ? "1" : "0"));
        Assert.Equal("101110", Answers());   // lane one, in view, in sight, alive
        bot.transform.Rotate(0f, 20f, 0f);   // the player off its nose, still in its view
        Assert.Equal("101110", Answers());
        bot.transform.Rotate(0f, -20f, 0f);
        var pos = bot.GetComponent<EnemyPositioning>();
        pos.Lane = 3f;
        // Moving to lane three flips only the first two digits.
        Assert.Equal("011110", Answers());
        pos.Lane = 2f;
        pos.Theta = 150f;   // beside the camera's view, still facing the player
        // In lane two neither lane check holds, and at theta 150 the bot is out of the player's
        // view while still in sight and alive.
        Assert.Equal("000110", Answers());
        var wall = new GameObject("Wall", typeof(BoxCollider));
        // The wall sits halfway between the bot and the world origin, and its 3-unit box cuts the
        // line of sight.
        wall.transform.position = bot.transform.position * 0.5f;
        wall.GetComponent<BoxCollider>().size = Vector3.one * 3f;
        // Only alive remains once the wall blocks the line of sight.
        Assert.Equal("000010", Answers());
        Hit(bot, 10f);
        // 10 damage empties the bot's 10 health, so alive becomes 0 and health empty becomes 1.
        Assert.Equal("000001", Answers());
        // This is the same shared Hit variable that IsColliding was given as its output.
        var hit = tree.GetVariable("Hit");
        var shot = new GameObject("Shot", typeof(Rigidbody), typeof(SphereCollider));
        shot.GetComponent<Rigidbody>().useGravity = false;
        shot.GetComponent<Collider>().isTrigger = true;
        object Into(int layer)   // a shot on the layer flies down into the bot
        {
            shot.layer = layer;
            // Each call restarts the shot 2 units above the bot at 10 units per second, so 0.2 s
            // carries it down to the bot's position.
            shot.transform.position = bot.transform.position + Vector3.up * 2f;
            shot.GetComponent<Rigidbody>().velocity = Vector3.down * 10f;
            EngineLoop.Run(0.2f);
            return hit.GetValue();
        }
        // A shot on layer 0 leaves Hit false; only the Projectile layer counts.
        Assert.Equal(false, Into(0));
        Assert.Equal(true, Into(LayerMask.NameToLayer("Projectile")));
        EngineLoop.Run(0.3f);   // and out of it
        // Another 0.3 s moves the shot 3 more units down and out of the bot, and Hit is expected
        // to clear.
        Assert.Equal(false, hit.GetValue());
        NoExceptions();
    }

    [Fact]
    public void StinkMissileSteersFarThenOnlyCloseAndHits()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        var missile = Prefab.Create("Stink Missile");
        missile.AddComponent<SphereCollider>().radius = 0.25f;
        missile.AddComponent<Rigidbody>().useGravity = false;
        missile.AddComponent<OnProjectileEnter>();
        // Each call adds another Homing, so the missile carries two: a close one and a far one.
        Homing Steer(float speed, float slowRadius) => missile.AddComponent<Homing>().Set("m_maxSpeed", speed).Set("m_targetRadius", slowRadius).Set("m_forceMode", ForceMode.VelocityChange);
        var close = Steer(4f, 4f);
        // Within 5 units of the target, the missile is expected to hand over from the far homing
        // (top speed 20, no slow radius) to the close one (top speed 4, slowing within 4).
        missile.AddComponent<StinkflyMissile>().Set("m_targetRadius", 5f).Set("m_closeRange", close).Set("m_farRange", Steer(20f, 0f));
        var prefab = PlayerPrefab(cost: 0f);
        Form(prefab, AlienFormType.STINKFLY, ("HEALTH", 50f), ("ATTACK_SPEED", 0.2f), ("BASIC_ATTACK_DAMAGE", 6f), ("DAMAGE_MULTIPLIER", 1.5f))
            .AddComponent<Stinkfly>().Set("m_stinkMissilePrefab", missile.transform).Set("m_attack", prefab.GetComponent<Attack>()).missileLaunch_SFX = new AudioClip[0];
        var player = Object.Instantiate(prefab);
        EngineLoop.Frame();
        TransformTo(player, AlienFormType.STINKFLY);
        var clown = Enemy(EnemyPrefab("Clown", ("HEALTH", 50f)), 1f);
        EngineLoop.Run(0.5f);
        Assert.True(player.GetComponent<Attack>().TryToAttack());
        player.transform.Find("STINKFLY").SendMessage("OnFireStinkMissile");   // the attack animation's event
        var shot = Object.FindObjectOfType<StinkflyMissile>();
        EngineLoop.Run(0.2f);
        // After 0.2 s the far homing has the missile at its full 20 along +z.
        Near(new Vector3(0f, 0f, 20f), shot.GetComponent<Rigidbody>().velocity);
        EngineLoop.Run(0.5f);   // inside the slow radius the close range homing flies as fast as the distance left
        // The match fits top speed 4 × distance / slow radius 4, which equals the distance itself.
        Near(clown.transform.position - shot.transform.position, shot.GetComponent<Rigidbody>().velocity);
        Assert.Equal(50f, HP(clown));
        EngineLoop.Run(2.5f);
        // Damage is the basic 6 times the 1.5 multiplier, which is 9, so 50 health drops to 41.
        Assert.Equal(41f, HP(clown));
        NoExceptions();
    }

    [Fact]
    public void SecondBlockPressStillEndsTheBlock()
    {
        World.Fresh();
        Globals.SaveData = new SaveBuilder().Finish();
        var prefab = PlayerPrefab(cost: 0f);
        // The block lasts 1 s, has a 2 s cooldown and lets half of the damage through.
        Form(prefab, AlienFormType.DIAMONDHEAD, ("HEALTH", 100f), ("BLOCK_DURATION", 1f), ("SPECIAL_ABILITY_COOLDOWN", 2f), ("BLOCK_DAMAGE_PERCENTAGE", 0.5f))
            .AddComponent<BlockAbility>();
        var player = Object.Instantiate(prefab);
        var diamondhead = player.transform.Find("DIAMONDHEAD").gameObject;
        EngineLoop.Frame();
        TransformTo(player, AlienFormType.DIAMONDHEAD);
        GameObject button = null;
        HudScene(() => button = new GameObject("Ability Button", typeof(HUD.ManageSpecialAbilityButton)));
        // Two taps 0.3 s apart; the second falls inside the cooldown, and the block is still
        // expected to end on time.
        for (int i = 0; i < 2; i++)
        {
            // A pointer down then up on the button acts as a tap; the event carries no
            // EventSystem.
            ExecuteEvents.Execute(button, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(button, new PointerEventData(null), ExecuteEvents.pointerUpHandler);
            EngineLoop.Run(0.3f);
        }
        Hit(diamondhead, 10f);
        // Still blocking at 0.6 s, so 10 damage at 0.5 costs 5.
        Assert.Equal(95f, HP(diamondhead));
        EngineLoop.Run(1.1f);
        // By 1.7 s, past the 1 s duration from the first tap, the IsBlocking flag is expected off.
        Assert.False(diamondhead.GetComponent<Animator>().GetBool("IsBlocking"));
        Hit(diamondhead, 10f);
        // Unblocked, the full 10 is taken: 95 drops to 85.
        Assert.Equal(85f, HP(diamondhead));
        NoExceptions();
    }

    [Fact]
    public void PooledMinionsAreCountedOncePerSpawn()
    {
        World.Fresh();
        var model = new GameObject("Queen Model", typeof(TrackEnemiesSpawned));
        // The SpawnPrefab read here comes with TrackEnemiesSpawned, since only that type was
        // added; its spawn point is the model itself.
        model.GetComponent<SpawnPrefab>().SpawnPoint = model.transform;
        var bee = EnemyPrefab("Bee", ("HEALTH", 5f));
        var tracker = model.GetComponent<TrackEnemiesSpawned>();
        EngineLoop.Frame();
        for (int i = 0; i < 2; i++)   // the second spawn reuses the despawned bee
        {
            model.SendMessage("OnSpawnPrefab", bee);
            // Each spawn counts once and each despawn takes it back, so a bee reused from the pool
            // must not be counted twice.
            Assert.Equal(1, tracker.NumEnemiesSpawned);
            PoolBoss.Despawn(Object.FindObjectOfType<EnemyPositioning>().transform);
            Assert.Equal(0, tracker.NumEnemiesSpawned);
        }
        NoExceptions();
    }
}
