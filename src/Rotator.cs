/*
 * Spins the object slowly about its local x axis and the world y axis, one degree per second on
 * each, because Rotate takes degrees scaled here by frame time.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    private void Update()
    {
        // anywhere we see "transform." its a Component method that can be called without needing to target the GameObject (e.g. gameObject.Transform)
        transform.Rotate(Time.deltaTime, 0, 0);// rotate around the local x axis by the time elapsed since the last frame
        transform.Rotate(0, Time.deltaTime, 0, Space.World);// rotate around the world y axis by the same amount, independent of the object's own orientation
    }
}
