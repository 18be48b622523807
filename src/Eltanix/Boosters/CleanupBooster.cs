/*
 * In Start, moves the GameObject tagged Booster, if there is one, into the active scene, so from
 * then on it is unloaded along with that scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Eltanix.Gameplay;

namespace Eltanix.Boosters
{
    public class CleanupBooster : MonoBehaviour
    {
        private void Start()
        {
            GameObject obj = GameObject.FindGameObjectWithTag("Booster");
            if (obj)
            {
                Scene activeScene = SceneManager.GetActiveScene();
                SceneManager.MoveGameObjectToScene(obj, activeScene);
            }
        }
    }
}
