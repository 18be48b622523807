/*
 * Shows one character's icon in a locked or unlocked look, with an XP ring that animates to the
 * character's unlock percentage. Non-omnitrix icons set their look at Start and recheck it each
 * time the game state enters End, unsubscribing on destroy. The omnitrix icon instead animates
 * from CharacterManager's cached previous XP and then stores the new value there. Locked icons run
 * an endless distortion tween on the image material. Its id includes the instance ID, so unlocking
 * or destroying this icon can kill it alone.
 */
using UnityEngine;
using UnityEngine.UI;
using Renneren.EventSystem;
using DG.Tweening;

namespace Renneren.Eltanix
{
	public class CharacterIconController : MonoBehaviour
	{
		public Player.Character character;

		public bool isOmnitrix;
		public Sprite activeSprite;
		public Sprite inactiveSprite;

		public GameObject lockImage;
		public GameObject recordImage;
		public GameObject glowImage;

		public Image xpRing;
		public GlowPulse xpRingGlowPulse;
		public Text nameplateText;
        Image myImage;

        public Color nameplateLockedColor;
        public Color nameplateUnlockedColor;

        public Color xpRingLockedColor;
        public Color xpRingUnlockedColor;

        public Transform selectGlow;

        void Start()
        {
            myImage = GetComponent<Image>();

            if (!isOmnitrix)
            {
                // A percentage of 1 or more counts as unlocked.
                ToggleActive(DataCore.IdToCharacterUnlocked((int)character).percentage >= 1f);
                GameController.state.values[GameController.State.End].OnEnter += CheckActive;
            }

            recordImage.SetActive(false);
            // Assigns a new copy of the material. Later distortion calls read myImage.material
            // each time they run, so they act on whichever material is assigned then.
            myImage.material = new Material(myImage.material);
        }

        void Update()
        {
        }

        void OnEnable()
        {
            SetXpRing();
        }

        void SetXpRing()
        {
            float targetXpRing = DataCore.IdToCharacterUnlocked((int)character).percentage;

            if(isOmnitrix)
            {
                xpRing.fillAmount = CharacterManager.Instance.previousXpCache;
                // The duration is one second per full ring of change, e.g. filling from 0.25 to
                // 0.75 takes 0.5 s.
                xpRing.DOFillAmount(targetXpRing, 1f * Mathf.Abs(xpRing.fillAmount - targetXpRing));

                // Caching the target makes the next enable animate from this value instead of from
                // empty.
                CharacterManager.Instance.previousXpCache = targetXpRing;

                if(targetXpRing >= 1f)
                {
                    xpRing.color = xpRingUnlockedColor;
                    xpRingGlowPulse.enabled = true;
                }
                else
                {
                    xpRing.color = xpRingLockedColor;
                    xpRingGlowPulse.enabled = false;
                }
            }
            else
            {
                xpRing.DOFillAmount(targetXpRing, 1f * Mathf.Abs(xpRing.fillAmount - targetXpRing));
            }
        }

        void CheckActive()
        {
            SetXpRing();
            ToggleActive(DataCore.IdToCharacterUnlocked((int)character).percentage >= 1f);
        }

		public void ToggleActive(bool state)
		{
			if (state) 
			{
				SetUnlocked ();
			} 
			else 
			{
				SetLocked ();
            }
		}

		void SetUnlocked()
        {
            myImage.sprite = activeSprite;
            lockImage.SetActive (false);
			glowImage.SetActive(true);
            // Killing the looping tween by its id comes before zeroing the strength, so no pending
            // loop raises it again.
            DOTween.Kill("distortionEffect" + gameObject.GetInstanceID().ToString());
            myImage.material.SetFloat("_EffectStrength", 0f);

            if(nameplateText != null)
            {
                nameplateText.color = nameplateUnlockedColor;
            }
		}

		void SetLocked()
        {
            myImage.sprite = inactiveSprite;
            lockImage.SetActive(true);
            recordImage.SetActive(false);
            glowImage.SetActive(false);
            // Killing any existing loop first keeps repeated SetLocked calls from stacking several
            // distortion loops.
            DOTween.Kill("distortionEffect" + gameObject.GetInstanceID().ToString());
            DistortSequence();

            if (nameplateText != null)
            {
                nameplateText.color = nameplateLockedColor;
            }
        }
        
        public void DistortSequence()
        {
            // Tweens the strength to a random 0.5 to 1 over 0.1 to 0.2 s and back, using two yoyo
            // loops. It then resets the strength to 0 and calls itself with new random values. It
            // repeats until killed by id, since a killed tween does not run OnComplete.
            myImage.material.DOFloat(Random.Range(0.5f, 1f), "_EffectStrength", Random.Range(0.1f, 0.2f)).SetId("distortionEffect" + gameObject.GetInstanceID().ToString()).SetLoops(2, LoopType.Yoyo).OnComplete(()=> {
                myImage.material.SetFloat("_EffectStrength", 0f);
                DistortSequence();
            });
        }

        void OnDestroy()
        {
            GameController.state.values[GameController.State.End].OnEnter -= CheckActive;
            DOTween.Kill("distortionEffect" + gameObject.GetInstanceID().ToString());
        }
	}
}
