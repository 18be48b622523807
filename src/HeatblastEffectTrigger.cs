/*
 * While the state machine is in Record or Select and the current character is unlocked, drives
 * this object's "Activated" animator bool and the Heatblast screen effect from one blend-shape
 * weight. Above the threshold with effects allowed, it starts both and broadcasts "SnapchatStart"
 * once. Below the threshold, it stops both and broadcasts "SnapchatStop" once. isSoundStarted
 * keeps the two messages paired. Enabling and disabling the object reset the animation and the
 * screen effect.
 */
using UnityEngine;
using Renneren.EventSystem;
using Renneren.Eltanix;

public class HeatblastEffectTrigger : MonoBehaviour
{
    public float triggerThreshold = 120f;
    public HeatblastScreenEffectController screenEffect;

    Animator anim;

    public SkinnedMeshRenderer rend;
    public int targetBlendShapeIndex;
    public float cooldown;
    float timer;
    bool isSoundStarted;

    public TransformEffect transformEffect;

    void Start()
    {
        anim = GetComponent<Animator>();

        if(rend == null)
        {
            rend = GetComponent<SkinnedMeshRenderer>();
        }
    }
    
    void OnEnable()
    {
        // Start runs after the first OnEnable, so anim is null then and this reset is skipped.
        if(anim != null)
        {
            anim.SetBool("Activated", false);
            screenEffect.EndEffect();
        }
    }

    void OnDisable()
    {
        anim.SetBool("Activated", false);
        screenEffect.EndEffect();
    }
	
	void Update ()
    {
        if(StateManager.Instance.stateMachine.CurrentState == StateManager.States.Record || StateManager.Instance.stateMachine.CurrentState == StateManager.States.Select)
        {
            if(DataCore.IsCharacterUnlocked(CharacterManager.Instance.currentCharacter))
            {
                if (transformEffect.allowEffects && rend.GetBlendShapeWeight(targetBlendShapeIndex) > triggerThreshold)
                {
                    anim.SetBool("Activated", true);

                    if (!isSoundStarted)
                    {
                        Renneren.EventSystem.Messenger.Broadcast("SnapchatStart");
                        isSoundStarted = true;
                    }

                    // This is called every frame the weight stays above the threshold; it only
                    // sets an animator bool.
                    screenEffect.StartEffect();
                }

                // A weight equal to the threshold matches neither test and leaves everything as it
                // was.
                if (rend.GetBlendShapeWeight(targetBlendShapeIndex) < triggerThreshold)
                {
                    anim.SetBool("Activated", false);

                    if (isSoundStarted)
                    {
                        Renneren.EventSystem.Messenger.Broadcast("SnapchatStop");
                        isSoundStarted = false;
                    }

                    screenEffect.EndEffect();
                }
            }
        }
	}
}
