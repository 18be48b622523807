/*
 * Rotates this object about its local left axis every frame, at speed degrees per second.
 */
using UnityEngine;

public class SpinRight : MonoBehaviour
{
    public float speed = 10f;

    // Update is called once per frame
    void Update ()
    {
        transform.Rotate(Vector3.left, speed * Time.deltaTime);
    }
}
