/*
 * Carries one hit's amount, element and source object as public fields.
 */
namespace Eltanix.Gameplay
{
    public class DamageInfo
    {
        public float DamageAmount;
        public Elements DamageType;
        public UnityEngine.Object DamageSource;
    }
}
