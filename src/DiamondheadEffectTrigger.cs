/*
 * While the state machine is in Record or Select, sets this object's "Activated" animator bool and
 * the screen effect's "Active" bool from one blend-shape weight. A weight above triggerThreshold
 * turns both on, but only when transformEffect allows effects. A weight below it turns both off in
 * every case. The spike group starts hidden and is hidden again on each enable, and
 * ToggleSpikeGroup switches it.
 */
using UnityEngine;
using Renneren.EventSystem;
using Renneren.Eltanix;

public class DiamondheadEffectTrigger : MonoBehaviour
{
    public Animator screenEffect;
    public SkinnedMeshRenderer rend;
    public float triggerThreshold = 120f;
    public int targetBlendShapeIndex;

    public float cooldown = 2f;
    public GameObject spikeGroup;

    Animator anim;
    float timer;
    public bool isSoundStarted;

    public TransformEffect transformEffect;
    public float soundDelay = .75f;

    void Start()
    {
        anim = GetComponent<Animator>();

        if (rend == null)
        {
            rend = GetComponent<SkinnedMeshRenderer>();
        }

        if (spikeGroup != null)
        {
            spikeGroup.SetActive(false);
        }
    }

    void OnEnable()
    {
        // Unity calls OnEnable before Start on the first enable, so anim is still null then and
        // this reset is skipped.
        if (anim != null)
        {
            anim.SetBool("Activated", false);
        }

        if (spikeGroup != null)
        {
            spikeGroup.SetActive(false);
        }
    }

    void OnDisable()
    {
        if (anim != null)
        {
            anim.SetBool("Activated", false);
        }
        screenEffect.SetBool("Active", false);
    }

    void Update()
    {
        if (StateManager.Instance.stateMachine.CurrentState == StateManager.States.Record || StateManager.Instance.stateMachine.CurrentState == StateManager.States.Select)
        {
            if (transformEffect.allowEffects)
            {
                if (rend.GetBlendShapeWeight(targetBlendShapeIndex) > triggerThreshold)
                {
                    anim.SetBool("Activated", true);
                    screenEffect.SetBool("Active", true);
                }
            }

            // A weight exactly equal to the threshold passes neither test, so both flags keep
            // their previous values.
            if (rend.GetBlendShapeWeight(targetBlendShapeIndex) < triggerThreshold)
            {
                anim.SetBool("Activated", false);
                screenEffect.SetBool("Active", false);
                isSoundStarted = false;

                timer = 0f;
            }
        }
    }

    public void ToggleSpikeGroup(int state)
    {
        // Only 0 hides the group; any other value shows it.
        if(state == 0)
        {
            spikeGroup.SetActive(false);
        }
        else
        {
            spikeGroup.SetActive(true);
        }
    }
}
