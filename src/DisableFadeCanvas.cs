/*
 * Removes one object tagged FadeCanvas when this component starts.
 */
using UnityEngine;

public class DisableFadeCanvas : MonoBehaviour
{
    private void Start()
    {
        Destroy (GameObject.FindWithTag ("FadeCanvas"));
    }
}
