/*
 * Health effect that turns any hit into zero damage and leaves healing unchanged; its priority is
 * 0.
 */
namespace Eltanix.Gameplay
{
	public class InvulnerableEffect : HealthEffect
	{
		public InvulnerableEffect()
		{
		}

		public override int Priority
		{
			get { return 0; }
		}

		public override float ApplyDamage(DamageInfo info)
		{
			return 0.0f;
		}
	}
}
