// Test helper: the host's AR front-end and shooter layouts loaded into a fresh world (Messenger listeners of earlier
// tests dropped, as they are static; stand-in recorders cleared), and the shooter's drivers.
using System.Collections;
using System.Linq;
using System.Reflection;
using Renneren.EventSystem;
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class ArFrontEndSceneLoad
{
    extension(ArFrontEndScene)
    {
        // The scene loaded (build index 1) and started.
        public static ArFrontEndScene Load(System.Action<ArFrontEndScene> extra = null)
        {
            World.Fresh();
            ShooterSceneLoad.DropListeners();
            AkSoundEngine.StandInPostedEvents.Clear();
            com.adobe.mobile.ADBMobile.StandInCalls.Clear();
            var s = ArFrontEndScene.Register(extra);
            SceneManager.LoadScene(1);
            EngineLoop.Frame();
            return s;
        }
    }
}

public static class ShooterSceneLoad
{
    public static void DropListeners()
        => ((IDictionary)typeof(Messenger).GetField("s_eventTable", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();

    extension(ShooterScene)
    {
        // A fresh world with the shooter's static state cleared (as at app start), the scene loaded and started.
        public static ShooterScene Load(System.Action prefs = null)
        {
            Fresh(prefs);
            var s = ShooterScene.Register();
            SceneManager.LoadScene(3);
            EngineLoop.Frame();
            return s;
        }

        // The shooter's static state cleared, as at app start.
        public static void Fresh(System.Action prefs = null)
        {
            World.Fresh();
            DropListeners();
            GameController.state = StateManager<GameController.State>.CreateNew();
            Player.score = new PKit.MinMaxEventInt(0, 99999, 0);
            EquipItem.floatAction = null; EnemySplineWalker.walkers.Clear(); TouchInputManager.useFallback = false;
            DataCore.totalScore = 0; AkSoundEngine.StandInPostedEvents.Clear();
            Screen.width = 1000; Screen.height = 500; Random.InitState(7); PlayerPrefs.SetString("LanguagePref", "ENGLISH");
            prefs?.Invoke();
        }

        // The phone held so that the camera looks along the world rotation given (GyroLook's parent is turned 90° about x).
        public static void Aim(Quaternion world)
        {
            var local = Quaternion.Inverse(Quaternion.Euler(90, 0, 0)) * world;
            Input.gyro.attitude = new Quaternion(local.x, local.y, -local.z, -local.w);
        }

        public static bool Posted(string sound) => AkSoundEngine.StandInPostedEvents.Any(p => p.Key == sound);

        // A hit: a shot fired into the enemy's body from a metre in front of it; it lands in the next frames.
        public static void Hit(Enemy e, float damage)
        {
            Vector3 at = e.collider.transform.position, from = at - at.normalized;
            Object.Instantiate(ShooterScene.ProjectilePrefab("Shot"), from, Quaternion.LookRotation(at - from)).damage = damage;
        }
    }

    extension(ShooterScene s)
    {
        public void Step(float seconds) => EngineLoop.Run(seconds, 1f / 30f);
        public void Next(float seconds) { Input.StandInPressKey(KeyCode.N); s.Step(seconds); }

        // Runs until the game reaches the state (or the time is up).
        public void RunUntil(GameController.State state, float seconds = 30f)
        {
            for (float t = 0; t < seconds && GameController.state.value != state; t += 1f / 30f) EngineLoop.Frame(1f / 30f);
        }
    }
}
