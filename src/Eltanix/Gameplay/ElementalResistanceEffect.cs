/*
 * A health effect that scales incoming damage of a single element by the current value of a
 * resistance stat and leaves every other element unchanged.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class ElementalResistanceEffect : HealthEffect
    {
        private Elements m_elementToResist;
        private Stat m_elementalResistanceStat;

        public ElementalResistanceEffect(Elements elementToResist, Stat elementalResistanceStat)
        {
            m_elementToResist = elementToResist;
            m_elementalResistanceStat = elementalResistanceStat;
        }

        public override int Priority
        {
            get
            {
                return 2;
            }
        }

        public Elements ElementToResist
        {
            get
            {
                return m_elementToResist;
            }
        }

        public Stat ElementalResistanceStat
        {
            get
            {
                return m_elementalResistanceStat;
            }
        }

        public override float ApplyDamage(DamageInfo info)
        {
            bool isElementTypeAffectedByResistance = m_elementToResist == info.DamageType;
            if (isElementTypeAffectedByResistance)
            {
                // The stat's value acts as a multiplier, not a subtraction. A value of 0.25 turns
                // 40 matching damage into 10, 0 blocks it, and values above 1 increase it. The
                // stat is read at each hit, so changes to it apply to the next hit.
                return m_elementalResistanceStat.Value * info.DamageAmount;
            }

            return info.DamageAmount;
        }
    }
}
