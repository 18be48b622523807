/*
 * Base for hand-held items: Activate records the time, and MayActivate allows another use only
 * after more than minActivationInterval seconds have passed.
 */
using UnityEngine;

public abstract class EquipItem : MonoBehaviour {
    public enum Hand {Left, Right};
    public float minActivationInterval = 0.5f;
    public float lastActivationTime = 0.0f;

    public static System.Action<float> floatAction;

    void Initialize() {

    }

	// Use this for initialization
	void Start () {
	}

    public virtual bool MayActivate() {
        // The comparison is strict: with lastActivationTime 10 and an interval of 0.5, time 10.5
        // gives false and 10.6 gives true.
        if(Time.time - lastActivationTime > minActivationInterval)
            return true;
        return false;
    }

    public virtual void Activate(Hand hand) {
        lastActivationTime = Time.time;
    }

    public abstract void Release(Hand hand);
	
    public abstract void Reset();
}
