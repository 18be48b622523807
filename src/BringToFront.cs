/*
 * Each time the object is enabled, it moves to the end of its parent's children, which makes Unity
 * UI draw it above its siblings.
 */
using UnityEngine;

public class BringToFront : MonoBehaviour {

  void OnEnable()
  {
    transform.SetAsLastSibling();
  }
}
