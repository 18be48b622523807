// The wave shooter scene (shooterMain, build index 3) as the scene file joins it, from the real classes.
using System.Collections.Generic;
using Localization;
using Renneren.Eltanix;
using StandIn;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShooterScene
{
    public GameController game; public Player player; public EnemyManager enemies; public UIManager ui; public RadarManager radar;
    public GyroLook gyro; public Camera cam; public EventSystem events; public CheatOverlayController cheats;
    public WaveSet waves; public Animator arms; public SkyboxManager sky;

    // Registers the builder: every load of the scene builds it again.
    public static ShooterScene Register()
    {
        var s = new ShooterScene();
        Scenes.Register("shooterMain", s.Build);
        return s;
    }

    static GameObject G(string n, GameObject p = null) { var g = new GameObject(n); if (p != null) g.transform.SetParent(p.transform); return g; }
    static T A<T>(string n, GameObject p = null) where T : Component => G(n, p).AddComponent<T>();
    static Text T(string n) { var t = A<Text>(n); t.font = new Font(); t.gameObject.AddComponent<RTLConverterDynamic>(); return t; }
    static Text L(string n) { var t = T(n); t.text = n; t.gameObject.AddComponent<LocalizedText>(); return t; }

    static Enemy EnemyPrefab<E>(string n, Enemy.EnemyType type) where E : Enemy
    {
        var root = Prefab.Create(n);
        var pivot = G("Pivot", root); var body = G("Body", pivot); var smoke = G("Smoke", root);
        body.layer = LayerMask.NameToLayer("Enemy");
        var e = root.AddComponent<E>();
        e.type = type; e.pivot = pivot.transform; e.anim = root.AddComponent<Animator>(); e.explosionPrefab = Prefab.Create("Explosion");
        e.smoke = smoke.AddComponent<ParticleSystem>(); e.splineWalker = root.AddComponent<EnemySplineWalker>();
        e.healthStatus = body.AddComponent<HealthStatus>(); e.healthStatus.takeDamageLayerMask = 1 << LayerMask.NameToLayer("Projectile");
        e.renderer = body.AddComponent<MeshRenderer>(); e.renderer.material = new Material(Shader.Find("Enemy")); e.collider = body.AddComponent<SphereCollider>();
        e.upperPosition = Vector3.up; e.lowerPosition = Vector3.down; e.actionDelay = new MinMaxFloat(0.5f, 1.5f, 1f);
        return e;
    }

    // A shot: a small trigger on a kinematic body that flies forward once launched (a held fireball waits for its release).
    public static Projectile ProjectilePrefab(string n, bool flies = true)
    {
        var go = Prefab.Create(n); go.layer = LayerMask.NameToLayer("Projectile");
        var shape = go.AddComponent<SphereCollider>(); shape.isTrigger = true; shape.radius = 0.25f; go.AddComponent<Rigidbody>().isKinematic = true;
        var p = go.AddComponent<Projectile>(); p.damage = 0.5f;
        p.particleSystems = new[] { G("Fire", go).AddComponent<ParticleSystem>(), G("Glow", go).AddComponent<ParticleSystem>() };
        var move = go.AddComponent<MoveForward>(); move.speed = 20f; move.enabled = flies; go.AddComponent<DestroyBehavior>().enabled = flies;
        return p;
    }

    // A stream or clap's reach: a long trigger box ahead of the launcher, on a kinematic body.
    static Projectile_Persistent Reach(Projectile_Persistent p)
    {
        var box = p.gameObject.AddComponent<BoxCollider>(); box.isTrigger = true; box.center = new Vector3(0, 0, 10); box.size = new Vector3(2, 2, 20);
        p.gameObject.AddComponent<Rigidbody>().isKinematic = true;
        return p;
    }

    static Wave Wave(params EnemyBatch[] batches) => new Wave(8, new MinMaxFloat(1, 6, 3), 0.25f, 1) { batches = new List<EnemyBatch>(batches) };

    void Build()
    {
        game = A<GameController>("GameController");
        game.nextStateKey = KeyCode.N;
        game.onEnterIntro = new UnityEvent(); game.onEnterStart = new UnityEvent(); game.onEnterPlay = new UnityEvent(); game.onEnterEnd = new UnityEvent();
        A<AudioManagementHelper>("AudioManagementHelper");
        EntryScenes.AudioManager();
        A<LocalizationManager>("LocalizationManager");
        events = A<EventSystem>("EventSystem");
        cam = A<Camera>("Main Camera"); cam.tag = "MainCamera";
        gyro = cam.gameObject.AddComponent<GyroLook>();

        // The player under the camera: arms, the four heroes' models and launchers, the Cannonbolt power move.
        var pgo = G("Player", cam.gameObject); var pivot = G("ArmsPivot", pgo);
        player = pgo.AddComponent<Player>();
        player.armsPivot = pivot.transform;
        player.cannonBoltAnimator = A<Animator>("Cannonbolt", pgo); player.cannonBoltRenderer = player.cannonBoltAnimator.gameObject.AddComponent<MeshRenderer>();
        player.characterObjects = new GameObject[4]; player.projectileLaunchers = new ProjectileLauncher[4];
        for (int i = 0; i < 4; i++) player.characterObjects[i] = G(((Player.Character)i).ToString(), pivot);
        Transform Hand(string n) => G(n, pivot).transform;
        var dh = A<ProjectileLauncherDiamondhead>("DiamondheadLauncher", pivot);
        dh.leftHand = Hand("DhLeft"); dh.rightHand = Hand("DhRight"); dh.projectilePrefab = ProjectilePrefab("Shard");
        var hb = A<ProjectileLauncherHeatblast>("HeatblastLauncher", pivot);
        hb.leftHand = Hand("HbLeft"); hb.rightHand = Hand("HbRight"); hb.projectilePrefab = ProjectilePrefab("Fireball", false);
        var sf = A<ProjectileLauncherStinkFly>("StinkflyLauncher", pivot);
        sf.leftHand = Hand("SfLeft"); sf.rightHand = Hand("SfRight"); sf.projectilePrefab = ProjectilePrefab("Slimeball");
        sf.projectile = Reach(A<Projectile_Persistent>("SlimeStream", sf.gameObject)); sf.leftFX = G("LeftFX", pivot); sf.rightFX = G("RightFX", pivot); sf.fullChargeFX = G("FullFX", pivot);
        var fa = A<ProjectileLauncherFourArms>("FourarmsLauncher", pivot);
        fa.leftHand = Hand("FaLeft"); fa.rightHand = Hand("FaRight");
        fa.projectile = Reach(A<Projectile_Persistent>("Thunderclap", fa.gameObject));
        fa.sonicFX = A<FourArmsSonicFxManager>("SonicFX", pivot); fa.sonicFX._renderer = A<MeshRenderer>("SonicRing", fa.sonicFX.gameObject); fa.sonicFX._renderer.material = new Material(Shader.Find("Sonic"));
        player.projectileLaunchers = new ProjectileLauncher[] { dh, hb, sf, fa };
        arms = A<Animator>("Arms", pivot);
        arms.gameObject.AddComponent<PlayerAnimatorManager>().anim = arms;

        // Waves (their handler runs before the HUD's, as the results read the next wave): wave 1 sends two laser drones, then a punch drone; wave 2 a Zombozo base and an attack Zombozo.
        waves = ScriptableObject.CreateInstance<WaveSet>();
        waves.waves = new[] { Wave(new EnemyBatch { laserDrones = 2 }, new EnemyBatch { punchDrones = 1 }), Wave(new EnemyBatch { baseZombozos = 1, attackZombozos = 1 }) };
        var spline = A<BezierSpline>("EnemySpline");
        spline.points = new[] { new Vector3(-10, 0, 10), new Vector3(-5, 0, 12), new Vector3(5, 0, 12), new Vector3(10, 0, 10) };
        enemies = A<EnemyManager>("EnemyManager");
        enemies.waveSet = waves; enemies.enemyMovementSpline = spline;
        enemies.laserDronePrefab = EnemyPrefab<Enemy>("LaserDrone", Enemy.EnemyType.LaserDrone);
        enemies.punchDronePrefab = EnemyPrefab<Enemy>("PunchDrone", Enemy.EnemyType.PunchDrone);
        enemies.attackZombozoPrefab = EnemyPrefab<Enemy>("AttackZombozo", Enemy.EnemyType.AttackZombozo);
        enemies.baseZombozoPrefab = (EnemyBase)EnemyPrefab<EnemyBase>("BaseZombozo", Enemy.EnemyType.BaseZombozo);
        enemies.omnitrixEnergyFXPrefab = Prefab.Create("OmnitrixEnergy").AddComponent<ParticleSystem>();

        // The HUD, settings and results: one object per UI field, as the scene holds them.
        ui = A<UIManager>("UI");
        ui.enemiesDestroyedText = L("Enemies Destroyed"); ui.damageTakenText = L("Damage Taken"); ui.timeTakenText = L("Time Taken");
        ui.waveNumText = T("WaveNum"); ui.waveNumTextUnlock = T("WaveNumUnlock");
        foreach (var f in typeof(UIManager).GetFields())
            if (f.GetValue(ui) == null && typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(ui, f.FieldType == typeof(Transform) ? G(f.Name).transform : G(f.Name).AddComponent(f.FieldType));
        ui.allPanels = new[] { G("HudPanel"), G("EndPanel") };
        ui.lifeMeterFlicker.enabled = false;
        var highlight = G("SelectionHighlight").transform;
        ui.unlockPanel_alienSelectionButtons = new MoveTargetOnClick[4];
        for (int i = 0; i < 4; i++)
        {
            var b = ui.unlockPanel_alienSelectionButtons[i] = A<MoveTargetOnClick>("Unlock" + i);
            b.target = highlight; b.character = (Player.Character)i; b.transform.position = new Vector3(100 * i, 0, 0);
        }
        ui.powerButton.onClick.AddListener(player.ActivatePower);
        ui.pauseButton.onClick.AddListener(ui.Pause); ui.settingsCloseButton.onClick.AddListener(game.UnPause);
        ui.instructionPanel_playButton.onClick.AddListener(game.AdvanceState);
        ui.unlockPanel_playAgainButton_Win.onClick.AddListener(game.EnterStartState); ui.unlockPanel_playAgainButton_Lose.onClick.AddListener(game.EnterStartState);
        var mask = A<CanvasGroup>("TransitionMask").gameObject.AddComponent<TransitionMaskController>();
        mask.isLandscape = true; mask.imageCG = A<CanvasGroup>("TransitionImage");
        ui.endPanel_homeButton.onClick.AddListener(mask.TransitionSequence); ui.unlockPanel_homeButton.onClick.AddListener(mask.TransitionSequence);

        // Radar with its marker and edge arrow prefabs.
        radar = A<RadarManager>("Radar");
        radar.radarBackgroundPanel = G("RadarBackground").transform; radar.edgeIndicatorPanel = G("EdgeIndicators").transform;
        var dot = Prefab.Create("RadarDot"); dot.AddComponent<RectTransform>();
        radar.enemyPanelPrefab = dot.AddComponent<EnemyRadarPanel>(); radar.enemyPanelPrefab.highlight = G("Highlight", dot);
        var arrow = Prefab.Create("EdgeArrow");
        radar.edgeIndicatorPrefab = arrow.AddComponent<IndicatorPanel>();
        radar.edgeIndicatorPrefab.canvasGroup = arrow.AddComponent<CanvasGroup>(); radar.edgeIndicatorPrefab.anim = arrow.AddComponent<Animator>();

        A<TouchInputManager>("TouchInput").cameraGyroLook = gyro;
        sky = A<SkyboxManager>("Skybox"); sky.skyboxNames = new[] { "Skyboxes/Desert", "Skyboxes/City" }; sky.skyboxMat = new Material(Shader.Find("Skybox/Cubemap"));
        cheats = A<CheatOverlayController>("CheatOverlay"); cheats.gameObject.AddComponent<CanvasGroup>();
    }
}
