/*
 * When the object is destroyed, spawns objectToInstantiate at its last position and rotation,
 * except while the application is shutting down.
 */
using UnityEngine;

public class InstantiateOnDestroyBehavior : MonoBehaviour {
  // Declare Variables
  public GameObject objectToInstantiate;
  bool isQuitting;
  
  // This will cause the destroyed object to instantiate a prefab (or really any object)
  void OnDestroy() {
    // Objects are also destroyed when the application quits, and the flag set in OnApplicationQuit
    // stops new objects from spawning then.
    if (isQuitting) return;
    Object.Instantiate(objectToInstantiate, transform.position, transform.rotation);
  }

  // Prevents instantiating objects while the application is quitting
  void OnApplicationQuit() {
    isQuitting = true;
  }
}
