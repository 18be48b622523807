// Test helper (level play): the player rig, alien forms, enemies and HUD scenes as the level's prefabs and scenes join them.
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using DarkTonic.CoreGameKit;
using Eltanix.Events;
using Eltanix.Gameplay;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Builds the player rig, alien forms, enemies and additive HUD scenes for the level tests. Private
/// serialized fields are filled by name through Set and read through Get.
/// </summary>
static class LevelPlayScene
{
    // CharacterStats keeps its stats in serialized key/value lists; a loaded prefab has them deserialized.
    internal static void Stats(GameObject go, params (string key, float value)[] stats)
    {
        // Reuses the object's CharacterStats when present, so a second call appends to the same
        // lists.
        var s = go.GetComponent<CharacterStats>() ?? go.AddComponent<CharacterStats>();
        // Key i pairs with value i, and each Stat starts with its value equal to its maximum, so
        // health starts full.
        foreach (var (key, value) in stats)
        {
            ((List<string>)s.Get("m_keys")).Add(key);
            ((List<Stat>)s.Get("m_values")).Add(new Stat().Set("m_floatValue", value).Set("m_floatMaxValue", value));
        }
        // Runs after every batch so the appended pairs are picked up as on load; Form relies on
        // this when it calls Stats twice.
        s.OnAfterDeserialize();
    }

    internal static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        // Passing false keeps the child's local transform under the parent instead of preserving
        // its world position.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    internal static T Asset<T>(params (string field, object value)[] fields) where T : ScriptableObject
    {
        var a = ScriptableObject.CreateInstance<T>();
        foreach (var (f, v) in fields) a.Set(f, v);
        return a;
    }

    /// <summary>
    /// Fails the test if any recorded log line starts with Exception; the tests call it last.
    /// </summary>
    internal static void NoExceptions() => Assert.DoesNotContain(LogRecorder.Lines, l => l.StartsWith("Exception"));
    /// <summary>
    /// Reads the current value of the Health component's stat.
    /// </summary>
    internal static float HP(GameObject go) => go.GetComponent<Health>().Stat.Value;
    internal static void Hit(GameObject go, float damage, Elements type = Elements.NORMAL, Object source = null)
        => go.GetComponent<Health>().ApplyDamage(new DamageInfo { DamageAmount = damage, DamageType = type, DamageSource = source });
    internal static void Send(GameEvents e) => Globals.EventDispatcher.DispatchEvent(new Message(e));
    /// <summary>
    /// Each call makes a new sprite object, so Assert.Same can tell which one a component picked.
    /// </summary>
    internal static Sprite NewSprite() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

    // The player rig (tagged MainCamera): Omnitrix, reticle, attack and ability on the root, one child per alien form.
    internal const int EnemyLayer = 8;

    /// <summary>
    /// Layer 2 is Unity's Ignore Raycast layer, and the reticle mask covers only the enemy layer.
    /// The Omnitrix transformation cost defaults to 0.25.
    /// </summary>
    internal static GameObject PlayerPrefab(float cost = 0.25f, bool riskReward = false)
    {
        var p = Prefab.Create("Player");
        p.tag = "MainCamera";
        p.layer = 2;
        p.AddComponent<SphereCollider>();
        p.AddComponent<FindGameObjectInReticle>().Set("m_mask", (LayerMask)(1 << EnemyLayer));
        p.AddComponent<Omnitrix>().Set("m_transformationCost", cost).Set("m_isRiskRewardMechanicEnabled", riskReward);
        p.AddComponent<Attack>();
        p.AddComponent<SpecialAbility>();
        // Every rig gets a BEN form with 100 health.
        Form(p, AlienFormType.BEN, ("HEALTH", 100f)).AddComponent<Ben>();
        return p;
    }

    internal static GameObject Form(GameObject player, AlienFormType type, params (string, float)[] stats)
    {
        // The child is named after its form, so tests find it with transform.Find, for example
        // HEATBLAST.
        var go = Child(player, type.ToString());
        go.AddComponent<AlienFormInfo>().Set("m_type", type);
        Stats(go, stats);
        Stats(go, ("ATTACK_SPEED", 0.5f));   // each form has one; a value given above comes first and stays
        go.AddComponent<Health>();
        go.AddComponent<Animator>();
        // Only BEN starts active; the other forms wait for TransformTo.
        go.SetActive(type == AlienFormType.BEN);
        return go;
    }

    internal static GameObject EnemyPrefab(string name, params (string, float)[] stats)
    {
        var e = Prefab.Create(name);
        e.tag = "Enemy";
        // Layer 8 matches the reticle mask set in PlayerPrefab.
        e.layer = EnemyLayer;
        e.AddComponent<BoxCollider>();
        e.AddComponent<EnemyPositioning>();
        Stats(e, stats);
        e.AddComponent<Health>();
        return e;
    }

    /// <summary>
    /// A shared variable with a name binds a task's field to the tree variable of that name, as
    /// with Hit in the conditions test.
    /// </summary>
    internal static T Shared<T>(string name) where T : SharedVariable, new() => new T { Name = name, IsShared = true };

    // An additive scene built as its file would hold it (Awake runs once the scene's fields are set).
    internal static void HudScene(System.Action build)
    {
        // A GUID-based name gives each call its own registered scene.
        string name = "LevelPlayHud" + System.Guid.NewGuid().ToString("N");
        Scenes.Register(name, build);
        SceneManager.LoadScene(name, LoadSceneMode.Additive);
        // A tenth of a second of engine time lets the scene's components start before the test
        // goes on.
        EngineLoop.Run(0.1f);
    }

    internal static void TransformTo(GameObject player, AlienFormType type)
    {
        // Calls TransformToAlien, then dispatches the enter and exit events in that order.
        player.GetComponent<Omnitrix>().TransformToAlien(type);
        Send(GameEvents.OMNITRIX_TRANSFORMATION_ENTER);
        Send(GameEvents.OMNITRIX_TRANSFORMATION_EXIT);
    }

    internal static GameObject Enemy(GameObject prefab, float lane, float theta = 90f)
    {
        // Spawns outside the pool at the origin with no rotation, then places the enemy by lane
        // and theta.
        var e = PoolBoss.SpawnOutsidePool(prefab.transform, Vector3.zero, Quaternion.identity).gameObject;
        e.GetComponent<EnemyPositioning>().SetPositionFrom(0f, lane, theta);
        return e;
    }
}
