/*
 * One loot-table entry: the kind of pickup that drops, its selection weight, and the token count
 * or charge that Initialize copies into the spawned pickup.
 */
namespace Eltanix.Pickups
{
    using UnityEngine;

    [System.Serializable]
    public class Pickup
    {
        [SerializeField]
        private PickupType m_type;
        [SerializeField]
        private float m_probability;
        [SerializeField]
        private int m_numOmnitrixTokens;
        [SerializeField]
        private float m_omnitrixCharge;

        public PickupType Type
        {
            get { return m_type; }
        }

        /// <summary>
        /// This weight is subtracted in order by LootTable.SelectRandomPickup.
        /// </summary>
        public float Probability
        {
            get { return m_probability; }
        }

        public int NumOmnitrixTokens
        {
            get { return m_numOmnitrixTokens; }
        }

        public float OmnitrixCharge
        {
            get { return m_omnitrixCharge; }
        }
    }
}
