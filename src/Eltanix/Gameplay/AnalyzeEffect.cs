using System;
using UnityEngine;

namespace Eltanix.Gameplay
{
    // This Health Effect will analyze the DamageInfo and find the truth on how much damage should 
    // have been inflicted. This Health Effect is used for the Grey Matter Character.
    // For Gameplay purposes only, Grey Matter should receive x6 damage, but we don't want
    // to display that in the UI.
    public class AnalyzeEffect : HealthEffect
    {
        public override int Priority {
            get { return 2; }
        }

        public override float ApplyDamage(DamageInfo info)
        {
            GameObject attackObj = info.DamageSource as GameObject;
            if(attackObj) {
                AlienFormInfo attackerInfo = attackObj.GetComponent<AlienFormInfo>();
                if (attackerInfo) {
                    if (attackerInfo.Type == AlienFormType.GREY_MATTER)
                        return info.DamageAmount * 6f;
                }
            }
            return info.DamageAmount;
        }
    }
}
