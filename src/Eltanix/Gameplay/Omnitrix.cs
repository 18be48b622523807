/*
 * Owns the player's alien forms and the Omnitrix charge, which is clamped to 0..1. Awake maps each
 * child that has AlienFormInfo to its form type and starts as Ben at full charge. Start builds a
 * shuffle bag of alien types not equipped in the three slots. TransformToAlien spends charge,
 * picks a target form, switches to Ben and plays Ben's animation. The switch to the target waits
 * for the OMNITRIX_TRANSFORMATION_EXIT event, and Ben is invulnerable between ENTER and EXIT.
 * Charge regenerates each frame at the current form's recharge rate.
 */
namespace Eltanix.Gameplay
{
	using System.Collections.Generic;
	using DarkTonic.CoreGameKit;
	using Events;
	using Pickups;
	using UnityEngine;
	using UnityEngine.Events;
	using UnityEngine.UI;
	using Utils;

	[RequireComponent(typeof(InstantiateOrGetCharacterData))]
	public class Omnitrix : MonoBehaviour
	{
		[Range(0.0f, 1.0f), SerializeField, Tooltip("The cost of a single Omnitrix transformation.")]
		private float m_transformationCost;

		[SerializeField, Tooltip("Boolean controlling whether the risk/reward mechanic will be utilized")]
		private bool m_isRiskRewardMechanicEnabled;

		private Dictionary<AlienFormType, GameObject> m_aliens;
		private float m_omnitrixCharge;
		private Stat m_omnitrixRechargeRate;
		private Stat m_bonusOmnitrixCharge;
		private AlienFormType m_currentAlienType;
		private AlienFormType m_targetAlienFormType;
		private InvulnerableEffect m_invincibleDuringTransformation;
		private ShuffleBag<AlienFormType> m_randomAlienBag;
		private InstantiateOrGetCharacterData m_characterData;

		public AlienFormType CurrentAlienType
		{
			get
			{
				return m_currentAlienType;
			}
			private set
			{
				// This is read before the type changes, so it is the outgoing form. Setting the
				// same type again deactivates that form and then reactivates it.
				GameObject prevAlienForm = CurrentAlienGameObject;
				if (prevAlienForm)
				{
					prevAlienForm.SetActive(false);
				}

				m_currentAlienType = value;

				GameObject nextAlienForm = m_aliens[m_currentAlienType];
				if (nextAlienForm != null)
				{
					nextAlienForm.SetActive(true);

					var stats = nextAlienForm.GetComponent<CharacterStats>();
					if (stats)
					{
                        // These stats are refreshed only when the new form has CharacterStats.
                        // Otherwise the previous form's stats keep driving recharge and bonus
                        // charge.
                        stats.GetStat("OMNITRIX_RECHARGE_RATE", out m_omnitrixRechargeRate);
                        stats.GetStat("BONUS_OMNITRIX_CHARGE", out m_bonusOmnitrixCharge);
					}
                }

				// GameObjects are compared, not types. Re-selecting the current form raises no
				// event, and neither does switching between two types that both lack a child.
				if (nextAlienForm != prevAlienForm)
				{
					OnAlienChanged.Invoke(nextAlienForm, prevAlienForm);
				}
			}
		}

		public GameObject CurrentAlienGameObject
		{
			get { return m_aliens[CurrentAlienType]; }
		}

		public float OmnitrixCharge
		{
			get
			{
				return m_omnitrixCharge;
			}
			private set
			{ 
				float prevOmnitrixState = m_omnitrixCharge;
				// For example, 0.9 plus 0.3 energy stores 1.0, and the event reports (1.0, 0.9).
				// The event fires on every assignment, including every recharge tick in Update.
				m_omnitrixCharge = Mathf.Clamp(value, 0.0f, 1.0f);
				float nextOmnitrixState = m_omnitrixCharge;

				OnOmnitrixChargeChanged.Invoke(nextOmnitrixState, prevOmnitrixState);
			}
		}

		public bool WasLastTransformationSuccessful
		{
			get; private set;
		}

		public AlienChangeEvent OnAlienChanged
		{
			get; private set;
		}

		public OmnitrixEvent OnOmnitrixChargeChanged
		{
			get; private set;
		}

		private void Awake()
		{
			// Every type starts mapped to null, so indexing by any type works even when no child
			// provides that form.
			m_aliens = new Dictionary<AlienFormType, GameObject>()
			{
				{ AlienFormType.BEN, null },
				{ AlienFormType.CANNONBOLT, null },
				{ AlienFormType.DIAMONDHEAD, null },
				{ AlienFormType.FOUR_ARMS, null },
				{ AlienFormType.GREY_MATTER, null },
				{ AlienFormType.HEATBLAST, null },
				{ AlienFormType.OVERFLOW, null },
				{ AlienFormType.SHOCK_ROCK, null },
				{ AlienFormType.STINKFLY, null },
				{ AlienFormType.WILDVINE, null },
				{ AlienFormType.XLR8, null }
			};

			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				var childGameObject = child.gameObject;
				AlienFormInfo alienInfo = childGameObject.GetComponent<AlienFormInfo>();
				if (alienInfo)
				{
					m_aliens[alienInfo.Type] = childGameObject;
				}
			}

			WasLastTransformationSuccessful = true;

			// The events must exist before the OmnitrixCharge and CurrentAlienType setters below
			// run, because both setters invoke them.
			OnAlienChanged = new AlienChangeEvent();
			OnOmnitrixChargeChanged = new OmnitrixEvent();

			OmnitrixCharge = 1.0f;
			CurrentAlienType = AlienFormType.BEN;
			m_targetAlienFormType = AlienFormType.BEN;

			m_invincibleDuringTransformation = new InvulnerableEffect();

            m_characterData = GetComponent<InstantiateOrGetCharacterData>();
		}

		private void Start()
		{
			// Ben is left out, so a failed transformation never lands on Ben. The equipped forms
			// removed below also keep a failure from yielding one of them.
			var allAlienTypes = new List<AlienFormType>()
			{
				AlienFormType.CANNONBOLT,
				AlienFormType.DIAMONDHEAD,
				AlienFormType.FOUR_ARMS,
				AlienFormType.GREY_MATTER,
				AlienFormType.HEATBLAST,
				AlienFormType.OVERFLOW,
				AlienFormType.SHOCK_ROCK,
				AlienFormType.STINKFLY,
				AlienFormType.WILDVINE,
                AlienFormType.XLR8
			};

			AlienFormType equippedAlienOnMod1;
			if (m_characterData.Data.GetCharacterInSlot(CharacterSlot.SLOT_ONE).TryGetAlienFormType(out equippedAlienOnMod1))
			{
				allAlienTypes.Remove(equippedAlienOnMod1);
			}

			AlienFormType equippedAlienOnMod2;
			if (m_characterData.Data.GetCharacterInSlot(CharacterSlot.SLOT_TWO).TryGetAlienFormType(out equippedAlienOnMod2))
			{
				allAlienTypes.Remove(equippedAlienOnMod2);
			}

			AlienFormType equippedAlienOnMod3;
			if (m_characterData.Data.GetCharacterInSlot(CharacterSlot.SLOT_THREE).TryGetAlienFormType(out equippedAlienOnMod3))
			{
				allAlienTypes.Remove(equippedAlienOnMod3);
			}

			m_randomAlienBag = ShuffleBag<AlienFormType>.Make(allAlienTypes);

			Globals.EventDispatcher.AddListener(GameEvents.OMNITRIX_TRANSFORMATION_ENTER, OnOmnitrixTransformationEnter);
			Globals.EventDispatcher.AddListener(GameEvents.OMNITRIX_TRANSFORMATION_EXIT, OnOmnitrixTransformationExit);
		}

		private void OnDestroy()
		{
			Globals.EventDispatcher.RemoveListener(GameEvents.OMNITRIX_TRANSFORMATION_ENTER, OnOmnitrixTransformationEnter);
			Globals.EventDispatcher.RemoveListener(GameEvents.OMNITRIX_TRANSFORMATION_EXIT, OnOmnitrixTransformationExit);
		}

		private void OnOmnitrixTransformationEnter(Message msg)
		{
			GameObject ben = m_aliens[AlienFormType.BEN];
			if (ben)
			{
				Health benHealth = ben.GetComponent<Health>();
				if (benHealth)
				{
					benHealth.AddEffect(m_invincibleDuringTransformation);
				}
			}
		}

		private void OnOmnitrixTransformationExit(Message msg)
		{
			GameObject ben = m_aliens[AlienFormType.BEN];
			if (ben)
			{
				Health benHealth = ben.GetComponent<Health>();
				if (benHealth)
				{
					benHealth.RemoveEffect(m_invincibleDuringTransformation);
				}
			}

			// The switch deferred by TransformToAlien happens here, after Ben's invulnerability is
			// removed.
			CurrentAlienType = m_targetAlienFormType;
		}

		private void Update()
		{
			// No recharge happens until a form that supplied OMNITRIX_RECHARGE_RATE has been
			// activated.
			if (m_omnitrixRechargeRate)
			{
				OmnitrixCharge += m_omnitrixRechargeRate.Value * Time.deltaTime;
			}
		}

		public void TransformToAlien(AlienFormType type)
		{
			if (CanAffordTransformation())
			{
				// PickAlienForm runs before the cost is deducted, so the risk roll uses the charge
				// as it was before this transformation.
				m_targetAlienFormType = PickAlienForm(type);

				OmnitrixCharge -= m_transformationCost;

				ChangeToBen();

				GameObject ben = m_aliens[AlienFormType.BEN];
				if (ben)
				{
					Ben benScript = ben.GetComponent<Ben>();
					if (benScript)
					{
						benScript.PlayOmnitrixAnimation();
					}
				}
			}
		}

		private AlienFormType PickAlienForm(AlienFormType desiredAlienForm)
		{
			if (m_isRiskRewardMechanicEnabled)
			{
				float chance = UnityEngine.Random.Range(0.0f, 1.0f);
				// The success chance equals the current charge. With a charge of 0.7, rolls from
				// 0.7 up fail, about 30% of the time, and draw from the bag.
				if (chance >= OmnitrixCharge)
				{
					// We failed, so use a random alien
					WasLastTransformationSuccessful = false;
					return m_randomAlienBag.GetNext();
				}
				else
				{
					WasLastTransformationSuccessful = true;
					return desiredAlienForm;
				}
			}
			else
			{
				// Just return the desired one, since we don't care if the mod fails
				return desiredAlienForm;
			}
		}

		public void ChangeToBen()
		{
			CurrentAlienType = AlienFormType.BEN;
		}

		public void CollectOmnitrixEnergy(OmnitrixEnergy component)
		{
			OmnitrixCharge += component.Value;

			if (m_bonusOmnitrixCharge)
			{
				OmnitrixCharge += m_bonusOmnitrixCharge.Value;
			}
		}

		public bool CanAffordTransformation()
		{
			// With a cost of 0.25 and a charge of exactly 0.25, the transformation is allowed and
			// leaves the charge at 0.
			return OmnitrixCharge >= m_transformationCost;
		}

		public class OmnitrixEvent : UnityEvent<float, float>
		{
		}

		public class AlienChangeEvent : UnityEvent<GameObject, GameObject>
		{
		}
	}
}
