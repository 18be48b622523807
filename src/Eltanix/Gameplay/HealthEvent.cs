namespace Eltanix.Gameplay
{
	using System;
	using UnityEngine.Events;

	[Serializable] // NOTE: This attribute is required for Unity Events with custom parameters.
	public class HealthEvent : UnityEvent<float, float>
	{
		public HealthEvent()
		{
		}
	}
}
