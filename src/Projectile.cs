/*
 * A projectile that is used up on its first trigger contact: it spawns hitFX, if set, at its own
 * position and rotation, then destroys its GameObject.
 */
using UnityEngine;

public class Projectile : MonoBehaviour {

    public float damage;
    public GameObject hitFX;
    public ParticleSystem[] particleSystems;
    private bool isQuitting = false;

    public virtual void OnTriggerEnter(Collider other)
    {
        Delete();
    }

    void Delete()
    {
        if(hitFX)
            GameObject.Instantiate(hitFX, transform.position, transform.rotation);
        GameObject.Destroy(gameObject);
    }

    void OnDestroy() {
        if(isQuitting) return;
    }

    void OnApplicationQuit()
    {
        isQuitting = true;
    }
}
