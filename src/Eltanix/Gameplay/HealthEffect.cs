/*
 * Base type for modifiers that Health chains over damage and healing. The default methods pass
 * amounts through unchanged, and HealthEffectComparer orders effects by ascending Priority.
 */
namespace Eltanix.Gameplay
{
	using System.Collections.Generic;

	public abstract class HealthEffect
	{
		public abstract int Priority { get; }

		protected HealthEffect()
		{
		}

		public virtual float ApplyDamage(DamageInfo info)
		{
			return info.DamageAmount;
		}

		public virtual float ApplyHealing(float healingAmount)
		{
			return healingAmount;
		}
	}

	public class HealthEffectComparer : IComparer<HealthEffect>
	{
		public HealthEffectComparer()
		{
		}

		public int Compare(HealthEffect lhs, HealthEffect rhs)
		{
			return lhs.Priority - rhs.Priority;
		}
	}
}
