/*
 * Lets callers switch an Animator's "Activated" bool on and off. Awake replaces any
 * inspector-assigned Animator with this object's own.
 */
using UnityEngine;

public class HeatblastScreenEffectController : MonoBehaviour
{
    public Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void Start()
    {

    }

    public void StartEffect()
    {
        anim.SetBool("Activated", true);
    }

    public void EndEffect()
    {
        anim.SetBool("Activated", false);
    }
}
