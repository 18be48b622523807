/*
 * Fires the event assigned in the inspector whenever any collider enters this object's trigger,
 * whichever collider it is.
 */
using UnityEngine.Events;
using UnityEngine;

public class OnTriggerEnterAction : MonoBehaviour {
  // Declare Variables
  public UnityEvent onTriggerEnterAction;

  void OnTriggerEnter (Collider other) {
    onTriggerEnterAction.Invoke();
  }
}
