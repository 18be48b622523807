/*
 * Converts a SaveData object to and from Unity's PlayerPrefs, storing one flat key per saved
 * value. Load creates a SaveData.SaveDataBuilder and passes it each value whose key is present. It
 * then walks the serialized level collection for the per-level keys, finishes the builder and runs
 * the SaveData callbacks on the result. Save reads the same values out of SaveData through its
 * getters and writes them under the same key strings. The key constants and m_allLevels are shared
 * by both directions, so each saved value needs a constant, a HasKey branch in Load and a matching
 * write in Save.
 */
using System.Text;
using Eltanix.Boosters;
using Eltanix.Missions;
using UnityEngine;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.SelfieMode;
using Eltanix.Upgrades;
using Eltanix.Utils;

namespace Eltanix.Save
{
    /// <summary>
    /// This class handles the conversion from to PlayerPrefs datastructure.
    /// </summary>
    public class SaveToPlayerPrefs : MonoBehaviour, ISaveInterface
    {
        /// <summary>
        /// These strings are the stored format, because PlayerPrefs finds values only by exact key.
        /// Renaming a constant makes Load miss the old entry, so that value stays at the builder's
        /// default. Save then writes a new entry next to the orphaned old one.
        /// </summary>
        private const string SAVE_VERSION = "SAVE_VERSION";
        
        // Boosters
        private const string HAS_USED_CURRENCY_BOOSTER = "HAS_USED_CURRENCY_BOOSTER";
        /// <summary>
        /// Booster state uses two keys per BoosterType handled here: a used flag and a purchase
        /// count, for CURRENCY, DAMAGE, DEFENSE, SPEED and ENERGY. A new booster type needs both
        /// constants, two Load branches and two Save lines, or this class never stores it.
        /// </summary>
        private const string HAS_USED_DAMAGE_BOOSTER = "HAS_USED_DAMAGE_BOOSTER";
        private const string HAS_USED_DEFENSE_BOOSTER = "HAS_USED_DEFENSE_BOOSTER";
        private const string HAS_USED_SPEED_BOOSTER = "HAS_USED_SPEED_BOOSTER";
        private const string HAS_USED_ENERGY_BOOSTER = "HAS_USED_ENERGY_BOOSTER";
        private const string NUM_CURRENCY_BOOSTERS_PURCHASED = "NUM_CURRENCY_BOOSTERS_PURCHASED";
        private const string NUM_DAMAGE_BOOSTERS_PURCHASED = "NUM_DAMAGE_BOOSTERS_PURCHASED";
        private const string NUM_DEFENSE_BOOSTERS_PURCHASED = "NUM_DEFENSE_BOOSTERS_PURCHASED";
        private const string NUM_ENERGY_BOOSTERS_PURCHASED = "NUM_ENERGY_BOOSTERS_PURCHASED";
        private const string NUM_SPEED_BOOSTERS_PURCHASED = "NUM_SPEED_BOOSTERS_PURCHASED";

        // Character unlock statuses
        private const string BEN_IS_UNLOCKED = "BEN_IS_UNLOCKED";
        /// <summary>
        /// Unlock flags cover the eleven AlienFormType members listed here, including BEN.
        /// PlayerPrefs itself holds only int, float and string values, so both directions read and
        /// write these flags through PlayerPreferencesExtension.GetBool and SetBool instead of the
        /// int calls.
        /// </summary>
        private const string CANNONBOLT_IS_UNLOCKED = "CANNONBOLT_IS_UNLOCKED";
        private const string DIAMONDHEAD_IS_UNLOCKED = "DIAMONDHEAD_IS_UNLOCKED";
        private const string FOUR_ARMS_IS_UNLOCKED = "FOUR_ARMS_IS_UNLOCKED";
        private const string GREY_MATTER_IS_UNLOCKED = "GREY_MATTER_IS_UNLOCKED";
        private const string HEATBLAST_IS_UNLOCKED = "HEATBLAST_IS_UNLOCKED";
        private const string OVERFLOW_IS_UNLOCKED = "OVERFLOW_IS_UNLOCKED";
        private const string SHOCK_ROCK_IS_UNLOCKED = "SHOCK_ROCK_IS_UNLOCKED";
        private const string STINKFLY_IS_UNLOCKED = "STINKFLY_IS_UNLOCKED";
        private const string WILDVINE_IS_UNLOCKED = "WILDVINE_IS_UNLOCKED";
        private const string XLR8_IS_UNLOCKED = "XLR8_IS_UNLOCKED";

        // Character upgrade levels
        private const string BEN_UPGRADE_LEVEL = "BEN_UPGRADE_LEVEL";
        /// <summary>
        /// Upgrade levels are stored as the int value of the UpgradeLevel enum, and Load casts that
        /// raw int straight back. Renumbering or reordering UpgradeLevel members would therefore
        /// change the meaning of values already stored.
        /// </summary>
        private const string CANNONBOLT_UPGRADE_LEVEL = "CANNONBOLT_UPGRADE_LEVEL";
        private const string DIAMONDHEAD_UPGRADE_LEVEL = "DIAMONDHEAD_UPGRADE_LEVEL";
        private const string FOUR_ARMS_UPGRADE_LEVEL = "FOUR_ARMS_UPGRADE_LEVEL";
        private const string GREY_MATTER_UPGRADE_LEVEL = "GREY_MATTER_UPGRADE_LEVEL";
        private const string HEATBLAST_UPGRADE_LEVEL = "HEATBLAST_UPGRADE_LEVEL";
        private const string OVERFLOW_UPGRADE_LEVEL = "OVERFLOW_UPGRADE_LEVEL";
        private const string SHOCK_ROCK_UPGRADE_LEVEL = "SHOCK_ROCK_UPGRADE_LEVEL";
        private const string STINKFLY_UPGRADE_LEVEL = "STINKFLY_UPGRADE_LEVEL";
        private const string WILDVINE_UPGRADE_LEVEL = "WILDVINE_UPGRADE_LEVEL";
        private const string XLR8_UPGRADE_LEVEL = "XLR8_UPGRADE_LEVEL";
        
        // Selfie mode
        // Head unlock statuses
        private const string CANNONBOLT_HEAD_IS_UNLOCKED = "CANNONBOLT_HEAD_IS_UNLOCKED";
        /// <summary>
        /// Selfie-mode head keys come in two sets: ten plain heads and ten CLASSIC_ heads. Load and
        /// Save map each key to the SelfieModeHeads member named like its prefix. No head key
        /// exists for BEN, unlike the character unlock and upgrade keys.
        /// </summary>
        private const string DIAMONDHEAD_HEAD_IS_UNLOCKED = "DIAMONDHEAD_HEAD_IS_UNLOCKED";
        private const string FOUR_ARMS_HEAD_IS_UNLOCKED = "FOUR_ARMS_HEAD_IS_UNLOCKED";
        private const string GREY_MATTER_HEAD_IS_UNLOCKED = "GREY_MATTER_HEAD_IS_UNLOCKED";
        private const string HEATBLAST_HEAD_IS_UNLOCKED = "HEATBLAST_HEAD_IS_UNLOCKED";
        private const string OVERFLOW_HEAD_IS_UNLOCKED = "OVERFLOW_HEAD_IS_UNLOCKED";
        private const string SHOCK_ROCK_HEAD_IS_UNLOCKED = "SHOCK_ROCK_HEAD_IS_UNLOCKED";
        private const string STINKFLY_HEAD_IS_UNLOCKED = "STINKFLY_HEAD_IS_UNLOCKED";
        private const string WILDVINE_HEAD_IS_UNLOCKED = "WILDVINE_HEAD_IS_UNLOCKED";
        private const string XLR8_HEAD_IS_UNLOCKED = "XLR8_HEAD_IS_UNLOCKED";
        /// <summary>
        /// The CLASSIC_ keys are separate entries from the plain head keys. As far as storage goes,
        /// unlocking one variant of a head says nothing about the other.
        /// </summary>
        private const string CLASSIC_CANNONBOLT_HEAD_IS_UNLOCKED = "CLASSIC_CANNONBOLT_HEAD_IS_UNLOCKED";
        private const string CLASSIC_DIAMONDHEAD_HEAD_IS_UNLOCKED = "CLASSIC_DIAMONDHEAD_HEAD_IS_UNLOCKED";
        private const string CLASSIC_FOUR_ARMS_HEAD_IS_UNLOCKED = "CLASSIC_FOUR_ARMS_HEAD_IS_UNLOCKED";
        private const string CLASSIC_GREY_MATTER_HEAD_IS_UNLOCKED = "CLASSIC_GREY_MATTER_HEAD_IS_UNLOCKED";
        private const string CLASSIC_HEATBLAST_HEAD_IS_UNLOCKED = "CLASSIC_HEATBLAST_HEAD_IS_UNLOCKED";
        private const string CLASSIC_OVERFLOW_HEAD_IS_UNLOCKED = "CLASSIC_OVERFLOW_HEAD_IS_UNLOCKED";
        private const string CLASSIC_UPGRADE_HEAD_IS_UNLOCKED = "CLASSIC_UPGRADE_HEAD_IS_UNLOCKED";
        private const string CLASSIC_STINKFLY_HEAD_IS_UNLOCKED = "CLASSIC_STINKFLY_HEAD_IS_UNLOCKED";
        private const string CLASSIC_WILDVINE_HEAD_IS_UNLOCKED = "CLASSIC_WILDVINE_HEAD_IS_UNLOCKED";
        private const string CLASSIC_XLR8_HEAD_IS_UNLOCKED = "CLASSIC_XLR8_HEAD_IS_UNLOCKED";

        // Filter unlock statuses
        private const string FILTER_ONE_IS_UNLOCKED = "FILTER_ONE_IS_UNLOCKED";
        /// <summary>
        /// Thirty filter flags, FILTER_ONE through FILTER_THIRTY, each map one-to-one onto the
        /// SelfieModeFilters member with the same name. Nothing here loops over the enum, so a new
        /// filter needs its own constant, Load branch and Save line.
        /// </summary>
        private const string FILTER_TWO_IS_UNLOCKED = "FILTER_TWO_IS_UNLOCKED";
        private const string FILTER_THREE_IS_UNLOCKED = "FILTER_THREE_IS_UNLOCKED";
        private const string FILTER_FOUR_IS_UNLOCKED = "FILTER_FOUR_IS_UNLOCKED";
        private const string FILTER_FIVE_IS_UNLOCKED = "FILTER_FIVE_IS_UNLOCKED";
        private const string FILTER_SIX_IS_UNLOCKED = "FILTER_SIX_IS_UNLOCKED";
        private const string FILTER_SEVEN_IS_UNLOCKED = "FILTER_SEVEN_IS_UNLOCKED";
        private const string FILTER_EIGHT_IS_UNLOCKED = "FILTER_EIGHT_IS_UNLOCKED";
        private const string FILTER_NINE_IS_UNLOCKED = "FILTER_NINE_IS_UNLOCKED";
        private const string FILTER_TEN_IS_UNLOCKED = "FILTER_TEN_IS_UNLOCKED";
        private const string FILTER_ELEVEN_IS_UNLOCKED = "FILTER_ELEVEN_IS_UNLOCKED";
        private const string FILTER_TWELVE_IS_UNLOCKED = "FILTER_TWELVE_IS_UNLOCKED";
        private const string FILTER_THIRTEEN_IS_UNLOCKED = "FILTER_THIRTEEN_IS_UNLOCKED";
        private const string FILTER_FOURTEEN_IS_UNLOCKED = "FILTER_FOURTEEN_IS_UNLOCKED";
        private const string FILTER_FIFTEEN_IS_UNLOCKED = "FILTER_FIFTEEN_IS_UNLOCKED";
        private const string FILTER_SIXTEEN_IS_UNLOCKED = "FILTER_SIXTEEN_IS_UNLOCKED";
        private const string FILTER_SEVENTEEN_IS_UNLOCKED = "FILTER_SEVENTEEN_IS_UNLOCKED";
        private const string FILTER_EIGHTEEN_IS_UNLOCKED = "FILTER_EIGHTEEN_IS_UNLOCKED";
        private const string FILTER_NINETEEN_IS_UNLOCKED = "FILTER_NINETEEN_IS_UNLOCKED";
        private const string FILTER_TWENTY_IS_UNLOCKED = "FILTER_TWENTY_IS_UNLOCKED";
        private const string FILTER_TWENTY_ONE_IS_UNLOCKED = "FILTER_TWENTY_ONE_IS_UNLOCKED";
        private const string FILTER_TWENTY_TWO_IS_UNLOCKED = "FILTER_TWENTY_TWO_IS_UNLOCKED";
        private const string FILTER_TWENTY_THREE_IS_UNLOCKED = "FILTER_TWENTY_THREE_IS_UNLOCKED";
        private const string FILTER_TWENTY_FOUR_IS_UNLOCKED = "FILTER_TWENTY_FOUR_IS_UNLOCKED";
        private const string FILTER_TWENTY_FIVE_IS_UNLOCKED = "FILTER_TWENTY_FIVE_IS_UNLOCKED";
        private const string FILTER_TWENTY_SIX_IS_UNLOCKED = "FILTER_TWENTY_SIX_IS_UNLOCKED";
        private const string FILTER_TWENTY_SEVEN_IS_UNLOCKED = "FILTER_TWENTY_SEVEN_IS_UNLOCKED";
        private const string FILTER_TWENTY_EIGHT_IS_UNLOCKED = "FILTER_TWENTY_EIGHT_IS_UNLOCKED";
        private const string FILTER_TWENTY_NINE_IS_UNLOCKED = "FILTER_TWENTY_NINE_IS_UNLOCKED";
        private const string FILTER_THIRTY_IS_UNLOCKED = "FILTER_THIRTY_IS_UNLOCKED";

        // Omnitrix
        private const string NUM_OMNITRIX_TOKENS = "NUM_OMNITRIX_TOKENS";

        // Mission
        private const string LAST_DAY_PLAYED = "LAST_DAY_PLAYED";
        /// <summary>
        /// The day and week values are plain ints. The two mission entries hold the string that the
        /// mission's ToJson produces, which XmlMission.MakeFromJson parses back. The two completion
        /// counts are ints.
        /// </summary>
        private const string LAST_WEEK_PLAYED = "LAST_WEEK_PLAYED";
        private const string DAILY_MISSION = "DAILY_MISSION";
        private const string WEEKLY_MISSION = "WEEKLY_MISSION";
        private const string NUM_DAILY_MISSIONS_COMPLETED = "NUM_DAILY_MISSIONS_COMPLETED";
        private const string NUM_WEEKLY_MISSIONS_COMPLETED = "NUM_WEEKLY_MISSIONS_COMPLETED";

        // Level constants
        private const string IS_LEVEL_COMPLETED_SUFFIX = "_IS_LEVEL_COMPLETED";
        /// <summary>
        /// Each suffix is appended to the identifier from LevelUtils.ChapterAndLevelToString,
        /// giving three keys per level. For an identifier id these are id_IS_LEVEL_UNLOCKED,
        /// id_IS_LEVEL_COMPLETED and id_LEVEL_RATING. Two levels that produce the same identifier
        /// would share all three keys.
        /// </summary>
        private const string IS_LEVEL_UNLOCKED_SUFFIX = "_IS_LEVEL_UNLOCKED";
        private const string LEVEL_RATING_SUFFIX = "_LEVEL_RATING";
        
        // Tutorials
        private const string HAS_COMPLETED_LEVEL_OVERVIEW_TUTORIAL = "HAS_COMPLETED_LEVEL_OVERVIEW_TUTORIAL";
                
        /// <summary>
        /// Assigned in the Inspector. Load and Save both loop over its Levels list to build the
        /// per-level keys, so it must be set before either is called. Only levels in this list are
        /// read or written; keys for a level dropped from the list stay in PlayerPrefs but are no
        /// longer read.
        /// </summary>
        [Tooltip("LevelCollection containing every level")]
        [SerializeField]
        private LevelCollection m_allLevels;

        /// <summary>
        /// Fetch the save data from PlayerPrefs, convert it into a SaveData object
        /// and output it via the data out parameter. If a value from PlayerPrefs is
        /// missing the SaveData object will just default those values.
        /// </summary>
        /// <param name="data">Data that has been constructed by what we have in PlayerPrefs.</param>
        /// <returns>Always returns true.</returns>
        public bool Load(out SaveData data)
        {
            // Each read below is guarded by HasKey, so a key that was never written, as on a first
            // run, skips its builder call. The builder then keeps its own default instead of
            // receiving the fallback that GetInt or GetString would return for a missing key.
            var dataBuilder = new SaveData.SaveDataBuilder();

            // The version is read first but does not steer the reading. Every key below is read
            // the same way whatever version string is stored, and the builder just records the
            // value.
            if (PlayerPrefs.HasKey(SAVE_VERSION))
            {
                dataBuilder.SaveVersion(PlayerPrefs.GetString(SAVE_VERSION));
            }
            if (PlayerPrefs.HasKey(NUM_OMNITRIX_TOKENS))
            {
                // The token count goes to the builder exactly as stored. Load applies no clamping,
                // so a negative or very large int in PlayerPrefs arrives unchanged.
                dataBuilder.NumOmnitrixTokens(PlayerPrefs.GetInt(NUM_OMNITRIX_TOKENS));
            }
            if (PlayerPrefs.HasKey(HAS_COMPLETED_LEVEL_OVERVIEW_TUTORIAL))
            {
                // This flag is written by SetBool in Save and read by GetBool here. Both sides
                // must keep using the PlayerPreferencesExtension pair for this key so the value
                // round-trips.
                dataBuilder.HasCompletedLevelOverviewTutorial(PlayerPreferencesExtension.GetBool(HAS_COMPLETED_LEVEL_OVERVIEW_TUTORIAL));
            }
            // Each BoosterType has its own used-flag key. A missing entry for one type leaves only
            // that type at the builder default while the other types still load.
            if (PlayerPrefs.HasKey(HAS_USED_CURRENCY_BOOSTER))
            {
                dataBuilder.HasUsedBooster(BoosterType.CURRENCY, PlayerPreferencesExtension.GetBool(HAS_USED_CURRENCY_BOOSTER));
            }
            if (PlayerPrefs.HasKey(HAS_USED_DEFENSE_BOOSTER))
            {
                dataBuilder.HasUsedBooster(BoosterType.DEFENSE, PlayerPreferencesExtension.GetBool(HAS_USED_DEFENSE_BOOSTER));
            }
            if (PlayerPrefs.HasKey(HAS_USED_SPEED_BOOSTER))
            {
                dataBuilder.HasUsedBooster(BoosterType.SPEED, PlayerPreferencesExtension.GetBool(HAS_USED_SPEED_BOOSTER));
            }
            if (PlayerPrefs.HasKey(HAS_USED_DAMAGE_BOOSTER))
            {
                dataBuilder.HasUsedBooster(BoosterType.DAMAGE, PlayerPreferencesExtension.GetBool(HAS_USED_DAMAGE_BOOSTER));
            }
            if (PlayerPrefs.HasKey(HAS_USED_ENERGY_BOOSTER))
            {
                dataBuilder.HasUsedBooster(BoosterType.ENERGY, PlayerPreferencesExtension.GetBool(HAS_USED_ENERGY_BOOSTER));
            }
            // Purchase counts are read in a different order from the flags above and from Save.
            // The order has no effect on which value is read, because each call names both its key
            // and its BoosterType.
            if (PlayerPrefs.HasKey(NUM_CURRENCY_BOOSTERS_PURCHASED))
            {
                dataBuilder.NumPurchasedBoostersOfType(BoosterType.CURRENCY, PlayerPrefs.GetInt(NUM_CURRENCY_BOOSTERS_PURCHASED));
            }
            if (PlayerPrefs.HasKey(NUM_DAMAGE_BOOSTERS_PURCHASED))
            {
                dataBuilder.NumPurchasedBoostersOfType(BoosterType.DAMAGE, PlayerPrefs.GetInt(NUM_DAMAGE_BOOSTERS_PURCHASED));
            }
            if (PlayerPrefs.HasKey(NUM_SPEED_BOOSTERS_PURCHASED))
            {
                dataBuilder.NumPurchasedBoostersOfType(BoosterType.SPEED, PlayerPrefs.GetInt(NUM_SPEED_BOOSTERS_PURCHASED));
            }
            if (PlayerPrefs.HasKey(NUM_ENERGY_BOOSTERS_PURCHASED))
            {
                dataBuilder.NumPurchasedBoostersOfType(BoosterType.ENERGY, PlayerPrefs.GetInt(NUM_ENERGY_BOOSTERS_PURCHASED));
            }
            if (PlayerPrefs.HasKey(NUM_DEFENSE_BOOSTERS_PURCHASED))
            {
                dataBuilder.NumPurchasedBoostersOfType(BoosterType.DEFENSE, PlayerPrefs.GetInt(NUM_DEFENSE_BOOSTERS_PURCHASED));
            }
            // One branch per AlienFormType member that has a constant. A member with no branch
            // here is never read from PlayerPrefs and keeps whatever the builder gives it.
            if (PlayerPrefs.HasKey(BEN_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.BEN, PlayerPreferencesExtension.GetBool(BEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CANNONBOLT_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.CANNONBOLT, PlayerPreferencesExtension.GetBool(CANNONBOLT_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(DIAMONDHEAD_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.DIAMONDHEAD, PlayerPreferencesExtension.GetBool(DIAMONDHEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FOUR_ARMS_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.FOUR_ARMS, PlayerPreferencesExtension.GetBool(FOUR_ARMS_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(GREY_MATTER_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.GREY_MATTER, PlayerPreferencesExtension.GetBool(GREY_MATTER_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(HEATBLAST_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.HEATBLAST, PlayerPreferencesExtension.GetBool(HEATBLAST_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(OVERFLOW_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.OVERFLOW, PlayerPreferencesExtension.GetBool(OVERFLOW_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(SHOCK_ROCK_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.SHOCK_ROCK, PlayerPreferencesExtension.GetBool(SHOCK_ROCK_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(STINKFLY_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.STINKFLY, PlayerPreferencesExtension.GetBool(STINKFLY_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(WILDVINE_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.WILDVINE, PlayerPreferencesExtension.GetBool(WILDVINE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(XLR8_IS_UNLOCKED))
            {
                dataBuilder.IsCharacterUnlocked(AlienFormType.XLR8, PlayerPreferencesExtension.GetBool(XLR8_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(BEN_UPGRADE_LEVEL))
            {
                // The stored int is cast to UpgradeLevel with no range check. C# lets an enum hold
                // a value with no named member, so a stored 7 arrives as (UpgradeLevel)7 whether
                // or not such a member exists, rather than failing here.
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.BEN, (UpgradeLevel) PlayerPrefs.GetInt(BEN_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(CANNONBOLT_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.CANNONBOLT, (UpgradeLevel) PlayerPrefs.GetInt(CANNONBOLT_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(DIAMONDHEAD_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.DIAMONDHEAD, (UpgradeLevel) PlayerPrefs.GetInt(DIAMONDHEAD_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(FOUR_ARMS_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.FOUR_ARMS, (UpgradeLevel) PlayerPrefs.GetInt(FOUR_ARMS_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(GREY_MATTER_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.GREY_MATTER, (UpgradeLevel) PlayerPrefs.GetInt(GREY_MATTER_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(HEATBLAST_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.HEATBLAST, (UpgradeLevel) PlayerPrefs.GetInt(HEATBLAST_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(OVERFLOW_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.OVERFLOW, (UpgradeLevel) PlayerPrefs.GetInt(OVERFLOW_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(SHOCK_ROCK_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.SHOCK_ROCK, (UpgradeLevel) PlayerPrefs.GetInt(SHOCK_ROCK_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(STINKFLY_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.STINKFLY, (UpgradeLevel) PlayerPrefs.GetInt(STINKFLY_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(WILDVINE_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.WILDVINE, (UpgradeLevel) PlayerPrefs.GetInt(WILDVINE_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(XLR8_UPGRADE_LEVEL))
            {
                dataBuilder.UpgradeLevelForCharacter(AlienFormType.XLR8, (UpgradeLevel) PlayerPrefs.GetInt(XLR8_UPGRADE_LEVEL));
            }
            if (PlayerPrefs.HasKey(CANNONBOLT_HEAD_IS_UNLOCKED))
            {
                // These head branches cover the twenty SelfieModeHeads members that have keys.
                // Each member is paired with the key of the same name, and every branch reads its
                // own key.
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CANNONBOLT, PlayerPreferencesExtension.GetBool(CANNONBOLT_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(DIAMONDHEAD_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD, PlayerPreferencesExtension.GetBool(DIAMONDHEAD_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FOUR_ARMS_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.FOUR_ARMS, PlayerPreferencesExtension.GetBool(FOUR_ARMS_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(GREY_MATTER_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.GREY_MATTER, PlayerPreferencesExtension.GetBool(GREY_MATTER_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(HEATBLAST_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.HEATBLAST, PlayerPreferencesExtension.GetBool(HEATBLAST_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(OVERFLOW_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.OVERFLOW, PlayerPreferencesExtension.GetBool(OVERFLOW_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(SHOCK_ROCK_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.SHOCK_ROCK, PlayerPreferencesExtension.GetBool(SHOCK_ROCK_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(STINKFLY_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.STINKFLY, PlayerPreferencesExtension.GetBool(STINKFLY_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(WILDVINE_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.WILDVINE, PlayerPreferencesExtension.GetBool(WILDVINE_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(XLR8_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.XLR8, PlayerPreferencesExtension.GetBool(XLR8_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_CANNONBOLT_HEAD_IS_UNLOCKED))
            {
                // The CLASSIC_ branches follow the plain-head pattern but use separate keys and
                // separate SelfieModeHeads members. Each variant therefore loads on its own, and
                // one can be present while the other is missing.
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT, PlayerPreferencesExtension.GetBool(CLASSIC_CANNONBOLT_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_DIAMONDHEAD_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_DIAMONDHEAD, PlayerPreferencesExtension.GetBool(CLASSIC_DIAMONDHEAD_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_FOUR_ARMS_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS, PlayerPreferencesExtension.GetBool(CLASSIC_FOUR_ARMS_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_GREY_MATTER_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_GREY_MATTER, PlayerPreferencesExtension.GetBool(CLASSIC_GREY_MATTER_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_HEATBLAST_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST, PlayerPreferencesExtension.GetBool(CLASSIC_HEATBLAST_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_OVERFLOW_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW, PlayerPreferencesExtension.GetBool(CLASSIC_OVERFLOW_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_UPGRADE_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_UPGRADE, PlayerPreferencesExtension.GetBool(CLASSIC_UPGRADE_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_STINKFLY_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_STINKFLY, PlayerPreferencesExtension.GetBool(CLASSIC_STINKFLY_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_WILDVINE_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_WILDVINE, PlayerPreferencesExtension.GetBool(CLASSIC_WILDVINE_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(CLASSIC_XLR8_HEAD_IS_UNLOCKED))
            {
                dataBuilder.IsHeadUnlocked(SelfieModeHeads.CLASSIC_XLR8, PlayerPreferencesExtension.GetBool(CLASSIC_XLR8_HEAD_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_ONE_IS_UNLOCKED))
            {
                // These thirty branches differ only in key and SelfieModeFilters member. When
                // adding or editing one, the constant, this branch and the Save line must name the
                // same member, or the flag loads into the wrong filter.
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_ONE, PlayerPreferencesExtension.GetBool(FILTER_ONE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWO_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWO, PlayerPreferencesExtension.GetBool(FILTER_TWO_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_THREE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_THREE, PlayerPreferencesExtension.GetBool(FILTER_THREE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_FOUR_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_FOUR, PlayerPreferencesExtension.GetBool(FILTER_FOUR_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_FIVE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_FIVE, PlayerPreferencesExtension.GetBool(FILTER_FIVE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_SIX_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_SIX, PlayerPreferencesExtension.GetBool(FILTER_SIX_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_SEVEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_SEVEN, PlayerPreferencesExtension.GetBool(FILTER_SEVEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_EIGHT_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_EIGHT, PlayerPreferencesExtension.GetBool(FILTER_EIGHT_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_NINE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_NINE, PlayerPreferencesExtension.GetBool(FILTER_NINE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TEN, PlayerPreferencesExtension.GetBool(FILTER_TEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_ELEVEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_ELEVEN, PlayerPreferencesExtension.GetBool(FILTER_ELEVEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWELVE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWELVE, PlayerPreferencesExtension.GetBool(FILTER_TWELVE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_THIRTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_THIRTEEN, PlayerPreferencesExtension.GetBool(FILTER_THIRTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_FOURTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_FOURTEEN, PlayerPreferencesExtension.GetBool(FILTER_FOURTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_FIFTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_FIFTEEN, PlayerPreferencesExtension.GetBool(FILTER_FIFTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_SIXTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_SIXTEEN, PlayerPreferencesExtension.GetBool(FILTER_SIXTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_SEVENTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_SEVENTEEN, PlayerPreferencesExtension.GetBool(FILTER_SEVENTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_EIGHTEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_EIGHTEEN, PlayerPreferencesExtension.GetBool(FILTER_EIGHTEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_NINETEEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_NINETEEN, PlayerPreferencesExtension.GetBool(FILTER_NINETEEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_ONE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_ONE, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_ONE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_TWO_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_TWO, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_TWO_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_THREE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_THREE, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_THREE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_FOUR_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_FOUR, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_FOUR_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_FIVE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_FIVE, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_FIVE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_SIX_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_SIX, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_SIX_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_SEVEN_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_SEVEN, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_SEVEN_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_EIGHT_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_EIGHT, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_EIGHT_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_TWENTY_NINE_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_NINE, PlayerPreferencesExtension.GetBool(FILTER_TWENTY_NINE_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(FILTER_THIRTY_IS_UNLOCKED))
            {
                dataBuilder.IsFilterUnlocked(SelfieModeFilters.FILTER_THIRTY, PlayerPreferencesExtension.GetBool(FILTER_THIRTY_IS_UNLOCKED));
            }
            if (PlayerPrefs.HasKey(LAST_DAY_PLAYED))
            {
                // Load copies the day and week values without interpreting them. The builder
                // receives whatever scale Save wrote, and no comparison with the current date
                // happens in this class.
                dataBuilder.LastDayPlayed(PlayerPrefs.GetInt(LAST_DAY_PLAYED));
            }
            if (PlayerPrefs.HasKey(LAST_WEEK_PLAYED))
            {
                dataBuilder.LastWeekPlayed(PlayerPrefs.GetInt(LAST_WEEK_PLAYED));
            }
            if (PlayerPrefs.HasKey(DAILY_MISSION))
            {
                // MakeFromJson is the counterpart of the ToJson call in Save. Changing the string
                // format on one side without the other leaves stored missions unparsable.
                var dailyMission = XmlMission.MakeFromJson(PlayerPrefs.GetString(DAILY_MISSION));
                dataBuilder.DailyMission(dailyMission);
            }
            if (PlayerPrefs.HasKey(WEEKLY_MISSION))
            {
                // The weekly mission follows the same string round trip as the daily one under its
                // own key. The two missions load independently, and either one can be absent.
                var weeklyMission = XmlMission.MakeFromJson(PlayerPrefs.GetString(WEEKLY_MISSION));
                dataBuilder.WeeklyMission(weeklyMission);
            }
            if (PlayerPrefs.HasKey(NUM_DAILY_MISSIONS_COMPLETED))
            {
                // The completion counters are read only when their keys exist. The builder
                // receives them as plain ints with no relation checked against the missions loaded
                // above.
                dataBuilder.NumDailyMissionsCompleted(PlayerPrefs.GetInt(NUM_DAILY_MISSIONS_COMPLETED));
            }
            if (PlayerPrefs.HasKey(NUM_WEEKLY_MISSIONS_COMPLETED))
            {
                dataBuilder.NumWeeklyMissionsCompleted(PlayerPrefs.GetInt(NUM_WEEKLY_MISSIONS_COMPLETED));
            }

            // Levels
            for (var i = 0; i < m_allLevels.Levels.Count; i++)
            {
                // Levels are visited in list order. Each identifier comes from the level's Chapter
                // and LevelType, just as in Save, so moving a level to another chapter or type
                // changes its keys and its earlier progress is no longer found.
                var level = m_allLevels.Levels[i];
                var levelIdentifier = LevelUtils.ChapterAndLevelToString(level.Chapter, level.LevelType);
                // Builds the key as identifier plus suffix; the StringBuilder yields the same
                // string as plain concatenation. For identifier id the result is
                // id_IS_LEVEL_UNLOCKED.
                var unlockedIdentifierBuilder = new StringBuilder();
                unlockedIdentifierBuilder.Append(levelIdentifier);
                unlockedIdentifierBuilder.Append(IS_LEVEL_UNLOCKED_SUFFIX);
                var unlockedIdentifier = unlockedIdentifierBuilder.ToString();
                if (PlayerPrefs.HasKey(unlockedIdentifier))
                {
                    // The builder is keyed by the bare level identifier, not the full PlayerPrefs
                    // key. The suffix exists only in storage, and SaveData looks levels up by
                    // identifier, which is also how Save queries it.
                    dataBuilder.IsLevelUnlocked(levelIdentifier, PlayerPreferencesExtension.GetBool(unlockedIdentifier));
                }
                var isCompletedIdentifierBuilder = new StringBuilder();
                isCompletedIdentifierBuilder.Append(levelIdentifier);
                isCompletedIdentifierBuilder.Append(IS_LEVEL_COMPLETED_SUFFIX);
                var isCompletedIdentifier = isCompletedIdentifierBuilder.ToString();
                // The completed and unlocked flags use separate keys with separate guards. A level
                // can load as completed while its unlocked key is absent, which leaves that flag
                // at the builder default.
                if (PlayerPrefs.HasKey(isCompletedIdentifier))
                {
                    dataBuilder.IsLevelCompleted(levelIdentifier, PlayerPreferencesExtension.GetBool(isCompletedIdentifier));
                }
                var ratingIdentifierBuilder = new StringBuilder();
                ratingIdentifierBuilder.Append(levelIdentifier);
                ratingIdentifierBuilder.Append(LEVEL_RATING_SUFFIX);
                var ratingIdentifier = ratingIdentifierBuilder.ToString();
                if (PlayerPrefs.HasKey(ratingIdentifier))
                {
                    // The rating is cast from int to LevelRating the same way as upgrade levels,
                    // with no check that the value names a member. Save writes it back with an
                    // (int) cast, so LevelRating's numbering is part of the stored format.
                    dataBuilder.LevelRating(levelIdentifier, (LevelRating) PlayerPrefs.GetInt(ratingIdentifier));
                }
            }
            // Defaults
            data = dataBuilder.Finish();
            // Runs the version migration, as a JSON load does
            data.OnBeforeSerialize();
            // The callbacks run on the finished object before it reaches the caller. Whatever they
            // change, for example the version handling noted above, is already in the data handed
            // out.
            data.OnAfterDeserialize();
            // Load reports success in every case. The return value cannot distinguish empty
            // PlayerPrefs from full ones; only the contents of data show what was found.
            return true;
        }

        /// <summary>
        /// Writes every value in data under the keys Load reads, and returns true on every path.
        /// Unlike Load, Save has no HasKey guards, so every key except the two missions is
        /// rewritten on each call. After one Save, a later Load takes all those values from storage
        /// rather than from builder defaults. data must not be null, because its members are read
        /// starting on the first line.
        /// </summary>
        public bool Save(SaveData data)
        {
            // PlayerPrefs entries are independent of each other, so the order of the writes below
            // has no effect on what Load later reads.
            PlayerPrefs.SetString(SAVE_VERSION, data.SaveVersion);
            PlayerPrefs.SetInt(NUM_OMNITRIX_TOKENS, data.NumOmnitrixTokens);
            // The tutorial and booster flags go through SetBool, which matches the GetBool reads
            // in Load; changing one side alone breaks the round trip for those keys.
            PlayerPreferencesExtension.SetBool(HAS_COMPLETED_LEVEL_OVERVIEW_TUTORIAL, data.GetHasCompletedLevelOverviewTutorial());
            PlayerPreferencesExtension.SetBool(HAS_USED_CURRENCY_BOOSTER, data.GetHasUsedBooster(BoosterType.CURRENCY));
            PlayerPreferencesExtension.SetBool(HAS_USED_DEFENSE_BOOSTER, data.GetHasUsedBooster(BoosterType.DEFENSE));
            PlayerPreferencesExtension.SetBool(HAS_USED_DAMAGE_BOOSTER, data.GetHasUsedBooster(BoosterType.DAMAGE));
            PlayerPreferencesExtension.SetBool(HAS_USED_SPEED_BOOSTER, data.GetHasUsedBooster(BoosterType.SPEED));
            PlayerPreferencesExtension.SetBool(HAS_USED_ENERGY_BOOSTER, data.GetHasUsedBooster(BoosterType.ENERGY));
            // Purchase counts are written in a different order from Load. Each line names its own
            // key, so the result is the same.
            PlayerPrefs.SetInt(NUM_CURRENCY_BOOSTERS_PURCHASED, data.GetNumPurchasedBoostersOfType(BoosterType.CURRENCY));
            PlayerPrefs.SetInt(NUM_SPEED_BOOSTERS_PURCHASED, data.GetNumPurchasedBoostersOfType(BoosterType.SPEED));
            PlayerPrefs.SetInt(NUM_DAMAGE_BOOSTERS_PURCHASED, data.GetNumPurchasedBoostersOfType(BoosterType.DAMAGE));
            PlayerPrefs.SetInt(NUM_ENERGY_BOOSTERS_PURCHASED, data.GetNumPurchasedBoostersOfType(BoosterType.ENERGY));
            PlayerPrefs.SetInt(NUM_DEFENSE_BOOSTERS_PURCHASED, data.GetNumPurchasedBoostersOfType(BoosterType.DEFENSE));
            // One line per AlienFormType member with a constant. A member without a line here is
            // not stored, even if SaveData tracks it.
            PlayerPreferencesExtension.SetBool(BEN_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.BEN));
            PlayerPreferencesExtension.SetBool(CANNONBOLT_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.CANNONBOLT));
            PlayerPreferencesExtension.SetBool(DIAMONDHEAD_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.DIAMONDHEAD));
            PlayerPreferencesExtension.SetBool(FOUR_ARMS_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.FOUR_ARMS));
            PlayerPreferencesExtension.SetBool(GREY_MATTER_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.GREY_MATTER));
            PlayerPreferencesExtension.SetBool(HEATBLAST_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.HEATBLAST));
            PlayerPreferencesExtension.SetBool(OVERFLOW_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.OVERFLOW));
            PlayerPreferencesExtension.SetBool(SHOCK_ROCK_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.SHOCK_ROCK));
            PlayerPreferencesExtension.SetBool(STINKFLY_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.STINKFLY));
            PlayerPreferencesExtension.SetBool(WILDVINE_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.WILDVINE));
            PlayerPreferencesExtension.SetBool(XLR8_IS_UNLOCKED, data.GetIsCharacterUnlocked(AlienFormType.XLR8));
            // Each upgrade level is written as its enum's int value through the (int) cast, the
            // inverse of Load's cast. A level stored as 2 comes back as (UpgradeLevel)2, which is
            // the same member only while the enum numbering is unchanged.
            PlayerPrefs.SetInt(BEN_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.BEN));
            PlayerPrefs.SetInt(CANNONBOLT_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.CANNONBOLT));
            PlayerPrefs.SetInt(DIAMONDHEAD_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.DIAMONDHEAD));
            PlayerPrefs.SetInt(FOUR_ARMS_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.FOUR_ARMS));
            PlayerPrefs.SetInt(GREY_MATTER_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.GREY_MATTER));
            PlayerPrefs.SetInt(HEATBLAST_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.HEATBLAST));
            PlayerPrefs.SetInt(OVERFLOW_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.OVERFLOW));
            PlayerPrefs.SetInt(SHOCK_ROCK_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.SHOCK_ROCK));
            PlayerPrefs.SetInt(STINKFLY_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.STINKFLY));
            PlayerPrefs.SetInt(WILDVINE_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.WILDVINE));
            PlayerPrefs.SetInt(XLR8_UPGRADE_LEVEL, (int) data.GetUpgradeLevelForCharacter(AlienFormType.XLR8));
            // The head flags mirror the Load block line for line. Both blocks must list the same
            // keys and SelfieModeHeads members, or a saved unlock is read into a different head or
            // not read at all.
            PlayerPreferencesExtension.SetBool(CANNONBOLT_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CANNONBOLT));
            PlayerPreferencesExtension.SetBool(DIAMONDHEAD_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD));
            PlayerPreferencesExtension.SetBool(FOUR_ARMS_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.FOUR_ARMS));
            PlayerPreferencesExtension.SetBool(GREY_MATTER_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.GREY_MATTER));
            PlayerPreferencesExtension.SetBool(HEATBLAST_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.HEATBLAST));
            PlayerPreferencesExtension.SetBool(OVERFLOW_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.OVERFLOW));
            PlayerPreferencesExtension.SetBool(SHOCK_ROCK_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.SHOCK_ROCK));
            PlayerPreferencesExtension.SetBool(STINKFLY_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.STINKFLY));
            PlayerPreferencesExtension.SetBool(WILDVINE_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.WILDVINE));
            PlayerPreferencesExtension.SetBool(XLR8_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.XLR8));
            PlayerPreferencesExtension.SetBool(CLASSIC_CANNONBOLT_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT));
            PlayerPreferencesExtension.SetBool(CLASSIC_DIAMONDHEAD_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_DIAMONDHEAD));
            PlayerPreferencesExtension.SetBool(CLASSIC_FOUR_ARMS_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS));
            PlayerPreferencesExtension.SetBool(CLASSIC_GREY_MATTER_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_GREY_MATTER));
            PlayerPreferencesExtension.SetBool(CLASSIC_HEATBLAST_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST));
            PlayerPreferencesExtension.SetBool(CLASSIC_OVERFLOW_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW));
            PlayerPreferencesExtension.SetBool(CLASSIC_UPGRADE_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_UPGRADE));
            PlayerPreferencesExtension.SetBool(CLASSIC_STINKFLY_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_STINKFLY));
            PlayerPreferencesExtension.SetBool(CLASSIC_WILDVINE_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_WILDVINE));
            PlayerPreferencesExtension.SetBool(CLASSIC_XLR8_HEAD_IS_UNLOCKED, data.GetIsHeadUnlocked(SelfieModeHeads.CLASSIC_XLR8));
            // All thirty filter flags are written on every save, whether or not they changed since
            // the last one.
            PlayerPreferencesExtension.SetBool(FILTER_ONE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_ONE));
            PlayerPreferencesExtension.SetBool(FILTER_TWO_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWO));
            PlayerPreferencesExtension.SetBool(FILTER_THREE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_THREE));
            PlayerPreferencesExtension.SetBool(FILTER_FOUR_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_FOUR));
            PlayerPreferencesExtension.SetBool(FILTER_FIVE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_FIVE));
            PlayerPreferencesExtension.SetBool(FILTER_SIX_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_SIX));
            PlayerPreferencesExtension.SetBool(FILTER_SEVEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_SEVEN));
            PlayerPreferencesExtension.SetBool(FILTER_EIGHT_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_EIGHT));
            PlayerPreferencesExtension.SetBool(FILTER_NINE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_NINE));
            PlayerPreferencesExtension.SetBool(FILTER_TEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TEN));
            PlayerPreferencesExtension.SetBool(FILTER_ELEVEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_ELEVEN));
            PlayerPreferencesExtension.SetBool(FILTER_TWELVE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWELVE));
            PlayerPreferencesExtension.SetBool(FILTER_THIRTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_THIRTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_FOURTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_FOURTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_FIFTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_FIFTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_SIXTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_SIXTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_SEVENTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_SEVENTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_EIGHTEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_EIGHTEEN));
            PlayerPreferencesExtension.SetBool(FILTER_NINETEEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_NINETEEN));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_ONE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_ONE));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_TWO_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_TWO));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_THREE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_THREE));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_FOUR_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_FOUR));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_FIVE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_FIVE));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_SIX_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_SIX));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_SEVEN_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_SEVEN));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_EIGHT_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_EIGHT));
            PlayerPreferencesExtension.SetBool(FILTER_TWENTY_NINE_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_TWENTY_NINE));
            PlayerPreferencesExtension.SetBool(FILTER_THIRTY_IS_UNLOCKED, data.GetIsFilterUnlocked(SelfieModeFilters.FILTER_THIRTY));
            // The day and week values are written unconditionally. Whatever int SaveData holds,
            // including a builder default on a first run, replaces the stored value.
            PlayerPrefs.SetInt(LAST_DAY_PLAYED, data.LastDayPlayed);
            PlayerPrefs.SetInt(LAST_WEEK_PLAYED, data.LastWeekPlayed);
            // The missions are the only values written conditionally. When a mission is null
            // nothing is written and no key is deleted, so a string saved earlier under that key
            // stays in PlayerPrefs and Load parses it back on the next run.
            if (data.DailyMission != null)
            {
                var dailyMissionJson = data.DailyMission.ToJson();
                // The ToJson output is stored as an ordinary PlayerPrefs string, which Load turns
                // back into a mission with XmlMission.MakeFromJson.
                PlayerPrefs.SetString(DAILY_MISSION, dailyMissionJson);
            }
            if (data.WeeklyMission != null)
            {
                var weeklyMissionJson = data.WeeklyMission.ToJson();
                PlayerPrefs.SetString(WEEKLY_MISSION, weeklyMissionJson);
            }
            // The completion counts come from getter methods rather than properties, and they are
            // written on every save regardless of the mission fields above.
            PlayerPrefs.SetInt(NUM_DAILY_MISSIONS_COMPLETED, data.GetNumDailyMissionsCompleted());
            PlayerPrefs.SetInt(NUM_WEEKLY_MISSIONS_COMPLETED, data.GetNumWeeklyMissionsCompleted());

            // Levels
            for (var i = 0; i < m_allLevels.Levels.Count; i++)
            {
                // The identifier must be derived exactly as in Load, from
                // LevelUtils.ChapterAndLevelToString(level.Chapter, level.LevelType) plus a
                // suffix. Changing this on one side only would leave saved level data unreadable.
                var level = m_allLevels.Levels[i];
                var levelIdentifier = LevelUtils.ChapterAndLevelToString(level.Chapter, level.LevelType);
                var unlockedIdentifierBuilder = new StringBuilder();
                unlockedIdentifierBuilder.Append(levelIdentifier);
                unlockedIdentifierBuilder.Append(IS_LEVEL_UNLOCKED_SUFFIX);
                // All three builders are filled before any of them becomes a string. The steps do
                // not depend on each other, so this interleaving yields the same keys as Load's
                // one-at-a-time order.
                var isCompletedIdentifierBuilder = new StringBuilder();
                isCompletedIdentifierBuilder.Append(levelIdentifier);
                isCompletedIdentifierBuilder.Append(IS_LEVEL_COMPLETED_SUFFIX);
                var ratingIdentifierBuilder = new StringBuilder();
                ratingIdentifierBuilder.Append(levelIdentifier);
                ratingIdentifierBuilder.Append(LEVEL_RATING_SUFFIX);
                var unlockedIdentifier = unlockedIdentifierBuilder.ToString();
                // SaveData is queried with the bare identifier, and the suffixed key is used only
                // for PlayerPrefs. This matches how Load passes level values to the builder.
                PlayerPreferencesExtension.SetBool(unlockedIdentifier, data.GetIsLevelUnlocked(levelIdentifier));
                var isCompletedIdentifier = isCompletedIdentifierBuilder.ToString();
                PlayerPreferencesExtension.SetBool(isCompletedIdentifier, data.GetIsLevelCompleted(levelIdentifier));
                var ratingIdentifier = ratingIdentifierBuilder.ToString();
                // The rating is written as its int value, the inverse of the LevelRating cast in
                // Load.
                PlayerPrefs.SetInt(ratingIdentifier, (int) data.GetLevelRating(levelIdentifier));
            }
            // Returns true in every case. Nothing here calls PlayerPrefs.Save, so when these
            // values reach disk is left to Unity's PlayerPrefs handling or to the caller.
            return true;
        }
    }
}
