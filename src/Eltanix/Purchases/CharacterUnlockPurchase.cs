/*
 * A purchasable character: buying it marks the chosen AlienFormType unlocked in the save data and,
 * for each alien form, also unlocks that form's two selfie-mode heads, its current look and a
 * classic one. The switch maps each form to its head pair, while BEN and any unlisted type unlock
 * the character alone.
 */
namespace Eltanix.Purchases
{
    using Eltanix.Gameplay;
    using Eltanix.Save;
    using Eltanix.SelfieMode;
    using UnityEngine;

    [CreateAssetMenu(fileName = "Character Unlock Purchase", menuName = "Ben 10/Purchases/Character Unlock")]
    public class CharacterUnlockPurchase : PurchaseAsset
    {
        [Tooltip("The character being purchased")]
        [SerializeField]
        private AlienFormType m_type = AlienFormType.BEN;

        protected override void UpdateSaveDataOnPurchase(SaveData data)
        {
            // The character flag is set before the switch, so it is written for every type, BEN
            // included.
            data.SetIsCharacterUnlocked(m_type, true);

            switch (m_type)
            {
                // default shares BEN's empty section, so a form added to AlienFormType without a
                // case here unlocks no heads.
                default:
                case AlienFormType.BEN:
                    break;
                // Each alien case unlocks its own head and the CLASSIC_ head of the same name.
                case AlienFormType.CANNONBOLT:
                    data.SetIsHeadUnlocked(SelfieModeHeads.CANNONBOLT, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT, true);
                    break;
                case AlienFormType.DIAMONDHEAD:
                    data.SetIsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_DIAMONDHEAD, true);
                    break;
                case AlienFormType.FOUR_ARMS:
                    data.SetIsHeadUnlocked(SelfieModeHeads.FOUR_ARMS, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS, true);
                    break;
                case AlienFormType.GREY_MATTER:
                    data.SetIsHeadUnlocked(SelfieModeHeads.GREY_MATTER, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_GREY_MATTER, true);
                    break;
                case AlienFormType.HEATBLAST:
                    data.SetIsHeadUnlocked(SelfieModeHeads.HEATBLAST, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST, true);
                    break;
                case AlienFormType.OVERFLOW:
                    data.SetIsHeadUnlocked(SelfieModeHeads.OVERFLOW, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW, true);
                    break;
                // SHOCK_ROCK is the one form whose second head, CLASSIC_UPGRADE, does not share
                // its name.
                case AlienFormType.SHOCK_ROCK:
                    data.SetIsHeadUnlocked(SelfieModeHeads.SHOCK_ROCK, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_UPGRADE, true);
                    break;
                case AlienFormType.STINKFLY:
                    data.SetIsHeadUnlocked(SelfieModeHeads.STINKFLY, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_STINKFLY, true);
                    break;
                case AlienFormType.WILDVINE:
                    data.SetIsHeadUnlocked(SelfieModeHeads.WILDVINE, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_WILDVINE, true);
                    break;
                case AlienFormType.XLR8:
                    data.SetIsHeadUnlocked(SelfieModeHeads.XLR8, true);
                    data.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_XLR8, true);
                    break;
            }
        }
    }
}
