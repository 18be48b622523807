/*
 * Shows or hides a fire particle object by reading blend shape 3 on this object's
 * SkinnedMeshRenderer every frame. isFire makes the object toggle only when the weight crosses 50.
 */
using UnityEngine;

public class BreathFire : MonoBehaviour {

    SkinnedMeshRenderer rend;
    public ParticleSystem fire;
    bool isFire;
	// Use this for initialization
	void Awake () {
        // The renderer must sit on the same object, because Update reads it every frame.
        rend = GetComponent<SkinnedMeshRenderer>();
    }
	
	void Start () {
		
	}

    void Update()
    {
        if (isFire)
        {
            // The strict comparisons keep a weight of exactly 50 in whatever state it already has,
            // so 50 neither starts nor stops the fire.
            if (rend.GetBlendShapeWeight(3) < 50)
            {
                isFire = false;
                fire.gameObject.SetActive(false);
            }

        }
        else
        {
            if (rend.GetBlendShapeWeight(3) > 50)
            {
                isFire = true;
                fire.gameObject.SetActive(true);
            }
        }
    }
   
}
