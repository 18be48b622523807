/*
 * Keeps a character's HEALTH stat and passes every damage and healing amount through an ordered
 * list of HealthEffect objects before changing that stat. Awake looks up the health stat. For each
 * element in Globals.Elements whose resistance stat exists on CharacterStats, it adds an
 * ElementalResistanceEffect. Other components can add or remove effects at runtime. Each effect
 * receives the amount returned by the one before it. Health returns to the stat's maximum whenever
 * the component is enabled or the object is spawned.
 */
namespace Eltanix.Gameplay
{
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.Events;

	[RequireComponent(typeof(CharacterStats))]
	public class Health : MonoBehaviour
	{
		private const string BURNING_DAMAGE_RESISTANCE_STAT = "BURNING_DAMAGE_RESISTANCE";
		private const string ELECTRICAL_DAMAGE_RESISTANCE_STAT = "ELECTRICAL_DAMAGE_RESISTANCE";
		private const string ICE_DAMAGE_RESISTANCE_STAT = "ICE_DAMAGE_RESISTANCE";
		private const string LASER_DAMAGE_RESISTANCE_STAT = "LASER_DAMAGE_RESISTANCE";
		private const string NORMAL_DAMAGE_RESISTANCE_STAT = "NORMAL_DAMAGE_RESISTANCE";
		private const string POISON_DAMAGE_RESISTANCE_STAT = "POISON_DAMAGE_RESISTANCE";
		private const string WATER_DAMAGE_RESISTANCE_STAT = "WATER_DAMAGE_RESISTANCE";

		/// <summary>
		/// Awake indexes this map with every entry of Globals.Elements, so an element missing here
		/// throws KeyNotFoundException.
		/// </summary>
		private static readonly Dictionary<Elements, string> s_elementToStatName = new Dictionary<Elements, string>()
		{
			{ Elements.BURNING, BURNING_DAMAGE_RESISTANCE_STAT },
			{ Elements.ELECTRICAL, ELECTRICAL_DAMAGE_RESISTANCE_STAT },
			{ Elements.ICE, ICE_DAMAGE_RESISTANCE_STAT },
			{ Elements.LASER, LASER_DAMAGE_RESISTANCE_STAT },
			{ Elements.NORMAL, NORMAL_DAMAGE_RESISTANCE_STAT },
			{ Elements.POISON, POISON_DAMAGE_RESISTANCE_STAT },
			{ Elements.WATER, WATER_DAMAGE_RESISTANCE_STAT }
		};

		private CharacterStats m_characterStats;
		private Stat m_healthStat;
		private List<HealthEffect> m_effects;
		private HealthEffectComparer m_effectComparer;
		public Stat Stat
		{
			get { return m_healthStat; }
		}

		private void Awake()
		{
			m_effects = new List<HealthEffect>();
			m_effectComparer = new HealthEffectComparer();

			m_characterStats = GetComponent<CharacterStats>();
			m_characterStats.GetStat("HEALTH", out m_healthStat);

			for (int i = 0; i < Globals.Elements.Length; i++)
			{
				Elements element = Globals.Elements[i];
				var statName = s_elementToStatName[element];

				Stat elementalDamageResistanceStat;
				if (m_characterStats.GetStat(statName, out elementalDamageResistanceStat))
				{
					var effect = new ElementalResistanceEffect(element, elementalDamageResistanceStat);

					AddEffect(effect);
				}
			}
		}

		private void OnEnable()
		{
			ResetHealth();
		}

		private void OnSpawned()
		{
			ResetHealth();
		}

		public void ResetHealth()
		{
			m_healthStat.Value = m_healthStat.Max;
		}

		public void ApplyDamage(DamageInfo info)
		{
			for (int i = 0; i < m_effects.Count; i++)
			{
				HealthEffect effect = m_effects[i];
				// DamageAmount is overwritten in place, so each effect sees the amount already
				// changed by the effects before it.
				info.DamageAmount = effect.ApplyDamage(info);
			}

			m_healthStat.Value -= info.DamageAmount;
		}

		public void ApplyHealing(float healingAmount)
		{
			for (int i = 0; i < m_effects.Count; i++)
			{
				HealthEffect effect = m_effects[i];
				healingAmount = effect.ApplyHealing(healingAmount);
			}

			m_healthStat.Value += healingAmount;
		}

		public void AddEffect(HealthEffect effect)
		{
			m_effects.Add(effect);
			// Re-sorting after every add keeps effects in ascending Priority for both loops.
			// List.Sort is not stable, so effects with equal priority may run in either order.
			m_effects.Sort(m_effectComparer);
		}

		public void RemoveEffect(HealthEffect effect)
		{
			m_effects.Remove(effect);
		}

		public void RemoveAllEffects()
		{
			m_effects.Clear();
		}
	}
}
