/*
 * Holds one player's saved progress and exposes typed getters and setters over it: tokens, mission
 * day and week, booster counts and usage, character unlocks and upgrade levels, Selfie Mode filter
 * and head unlocks, per-level progress, and a tutorial flag. The private constructor fills every
 * lookup table with presets, and the nested builder is the only code shown that can call it,
 * returning a single instance with chosen overrides. Unity's serializer cannot store Dictionary
 * fields, so OnBeforeSerialize copies each dictionary into a pair of parallel lists.
 * OnAfterDeserialize copies those lists back and then upgrades "0.1.0" saves. Most setters raise
 * OnSaveDataModified after writing, so listeners can react to each change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using Eltanix.Boosters;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Missions;
using Eltanix.SelfieMode;
using Eltanix.Upgrades;

namespace Eltanix.Save {
	/// <summary>
	/// Serializable, so Unity writes only the [SerializeField] fields; the dictionaries reach
	/// storage through the key and value lists and the ISerializationCallbackReceiver callbacks
	/// below.
	/// </summary>
	[System.Serializable]
	public class SaveData : ISerializationCallbackReceiver {
	    #region Inner Classes
	    /// <summary>
	    /// Concrete subclass of the generic UnityEvent, passing the modified SaveData to each
	    /// listener.
	    /// </summary>
	    public class SaveDataModified : UnityEvent<SaveData> {};
	    /// <summary>
	    /// Fills a fresh SaveData with chosen values before handing it out. Each method returns the
	    /// builder, so calls can be chained and end with Finish. Some methods write private fields
	    /// directly and skip the clamping and event raising that the public setters do. Others,
	    /// such as LastDayPlayed, LevelRating and IsCharacterUnlocked, go through those setters.
	    /// </summary>
	    public class SaveDataBuilder {
	        /// <summary>
	        /// Created in the constructor and returned as is by Finish; the builder keeps this
	        /// reference afterwards.
	        /// </summary>
	        private SaveData m_data;

	        public SaveDataBuilder() {
	            // Starts from the constructor presets, so any value the builder is not told to set
	            // keeps its default.
	            m_data = new SaveData();
	        }

	        public SaveDataBuilder SaveVersion(string value) {
	            // Overwrites the version that OnAfterDeserialize switches on.
	            m_data.m_saveVersion = value;
	            return this;
	        }
	        public SaveDataBuilder NumOmnitrixTokens(int value) {
	            // Written directly, so unlike the NumOmnitrixTokens setter, a negative value is
	            // kept as given.
	            m_data.m_numOmnitrixTokens = value;
	            return this;
	        }
	        public SaveDataBuilder NumPurchasedBoostersOfType(BoosterType type, int value) {
	            // Writes the dictionary directly, skipping the Max(0, value) clamp in
	            // SetNumPurchasedBoostersOfType. The indexer also adds a booster type that is not
	            // among the presets.
	            m_data.m_purchasedBoosters[type] = value;
	            return this;
	        }
	        public SaveDataBuilder HasUsedBooster(BoosterType ofType, bool value) {
	            m_data.m_hasUsedBooster[ofType] = value;
	            return this;
	        }
	        public SaveDataBuilder UpgradeLevelForCharacter(AlienFormType type, UpgradeLevel level) {
	            // The indexer adds or replaces the entry, so any AlienFormType is accepted here.
	            m_data.m_characterUpgrades[type] = level;
	            return this;
	        }
	        public SaveDataBuilder LastDayPlayed(int value) {
	            // Goes through the property, so the value is clamped to 1..366 and the event
	            // fires.
	            m_data.LastDayPlayed = value;
	            return this;
	        }
	        public SaveDataBuilder LastWeekPlayed(int value) {
	            // Goes through the property, so the value is clamped to 0..52 and the event fires.
	            m_data.LastWeekPlayed = value;
	            return this;
	        }
	        public SaveDataBuilder DailyMission(XmlMission value) {
	            m_data.DailyMission = value;
	            return this;
	        }
	        public SaveDataBuilder WeeklyMission(XmlMission value) {
	            m_data.WeeklyMission = value;
	            return this;
	        }
	        public SaveDataBuilder NumDailyMissionsCompleted(int value) {
	            m_data.m_numDailyMissionsCompleted = value;
	            return this;
	        }
	        public SaveDataBuilder NumWeeklyMissionsCompleted(int value) {
	            m_data.m_numWeeklyMissionsCompleted = value;
	            return this;
	        }
	        public SaveDataBuilder LevelRating(string name, LevelRating value) {
	            // Creates the level entry if the name has not been seen yet.
	            m_data.SetLevelRating(name, value);
	            return this;
	        }
	        public SaveDataBuilder IsLevelUnlocked(string name, bool value) {
	            m_data.SetIsLevelUnlocked(name, value);
	            return this;
	        }
	        public SaveDataBuilder IsLevelCompleted(string name, bool value) {
	            m_data.SetIsLevelCompleted(name, value);
	            return this;
	        }
	        public SaveDataBuilder IsCharacterUnlocked(AlienFormType type, bool value) {
	            // Uses SetIsCharacterUnlocked, which also raises OnSaveDataModified. A fresh event
	            // has no listeners, so nothing receives it here.
	            m_data.SetIsCharacterUnlocked(type, value);
	            return this;
	        }
	        public SaveDataBuilder IsFilterUnlocked(SelfieModeFilters filter, bool value) {
	            m_data.SetIsFilterUnlocked(filter, value);
	            return this;
	        }
	        public SaveDataBuilder IsHeadUnlocked(SelfieModeHeads head, bool value) {
	            m_data.SetIsHeadUnlocked(head, value);
	            return this;
	        }
	        public SaveDataBuilder HasCompletedLevelOverviewTutorial(bool value) {
	            m_data.m_hasCompletedLevelOverviewTutorial = value;
	            return this;
	        }
	        /// <summary>
	        /// Returns the same instance the builder holds. Any further builder call after Finish
	        /// still changes the object that was returned.
	        /// </summary>
	        public SaveData Finish() {
	            return m_data;
	        }
	    }
	    #endregion

	    #region Fields
	    /// <summary>
	    /// Compared in OnAfterDeserialize to choose a migration, then always overwritten with
	    /// "0.2.0".
	    /// </summary>
	    [SerializeField] private string m_saveVersion;
	    /// <summary>
	    /// Kept at zero or above by the NumOmnitrixTokens setter, though the builder can bypass
	    /// that.
	    /// </summary>
	    [SerializeField] private int m_numOmnitrixTokens;
	    /// <summary>
	    /// Day of year; the property keeps it within 1..366.
	    /// </summary>
	    [SerializeField] private int m_lastDayPlayed;
	    /// <summary>
	    /// Week index; the property keeps it within 0..52.
	    /// </summary>
	    [SerializeField] private int m_lastWeekPlayed;
	    /// <summary>
	    /// May be null; the constructor leaves both missions unset.
	    /// </summary>
	    [SerializeField] private XmlMission m_dailyMission;
	    [SerializeField] private XmlMission m_weeklyMission;
	    [SerializeField] private int m_numWeeklyMissionsCompleted;
	    [SerializeField] private int m_numDailyMissionsCompleted;
	    [SerializeField] private bool m_hasCompletedLevelOverviewTutorial;

	    /// <summary>
	    /// Keyed by level name. Entries are created lazily by any Get or Set level call with an
	    /// unknown name, so there is no preset list.
	    /// </summary>
	    private Dictionary<string, LevelSaveData> m_levelProgress;

	    /// <summary>
	    /// Count of each booster type purchased. Only the five preset types exist unless a setter
	    /// adds another, and the getter throws for a type that is not present.
	    /// </summary>
	    private Dictionary<BoosterType, int> m_purchasedBoosters;
	    
	    /// <summary>
	    /// Whether each booster type has been used; seeded with the same five types as the purchase
	    /// counts.
	    /// </summary>
	    private Dictionary<BoosterType, bool> m_hasUsedBooster;
	    
	    /// <summary>
	    /// The lookups on this and the following tables use the indexer, so reading a key missing
	    /// from the presets throws KeyNotFoundException.
	    /// </summary>
	    private Dictionary<AlienFormType, bool> m_alienFormToCharacterUnlocked;
	    private Dictionary<AlienFormType, UpgradeLevel> m_characterUpgrades;

	    private Dictionary<SelfieModeFilters, bool> m_unlockedSelfieModeFilters;

	    private Dictionary<SelfieModeHeads, bool> m_unlockedSelfieModeHeads;

	    /// <summary>
	    /// Not serialized; the constructor creates it. Setters invoke it with this instance after
	    /// they write.
	    /// </summary>
	    private SaveDataModified m_onSaveDataModified;

	    // Used by Unity serialization layer.
	    // Keys should always match with values at a given index.
	    [SerializeField] private List<string> m_levelProgressKeys;
	    /// <summary>
	    /// Each list is cleared and refilled in OnBeforeSerialize. If a key list and its value list
	    /// differ in length, OnAfterDeserialize reads only the shorter length.
	    /// </summary>
	    [SerializeField] private List<LevelSaveData> m_levelProgressValues;
	    [SerializeField] private List<BoosterType> m_purchasedBoostersKeys;
	    [SerializeField] private List<int> m_purchasedBoostersValues;
	    [SerializeField] private List<AlienFormType> m_alienFormToCharacterUnlockedKeys;
	    [SerializeField] private List<bool> m_alienFormToCharacterUnlockedValues;
	    [SerializeField] private List<AlienFormType> m_characterUpgradesKeys;
	    [SerializeField] private List<UpgradeLevel> m_characterUpgradesValues;
	    [SerializeField] private List<SelfieModeFilters> m_unlockedSelfieModeFiltersKeys;
	    [SerializeField] private List<bool> m_unlockedSelfieModeFiltersValues;
	    [SerializeField] private List<SelfieModeHeads> m_unlockedSelfieModeHeadsKeys;
	    [SerializeField] private List<bool> m_unlockedSelfieModeHeadsValues;
	    [SerializeField] private List<BoosterType> m_hasUsedBoosterKeys;
	    [SerializeField] private List<bool> m_hasUsedBoosterValues;
	    #endregion

		#region Constructor
		/// <summary>
		/// Private, so instances come from SaveDataBuilder. The presets below are also the
		/// fallbacks for any key a loaded save does not list, because OnAfterDeserialize only
		/// overwrites entries and never clears these tables.
		/// </summary>
		private SaveData() {
			// Presets.
			m_saveVersion = "0.2.0";
			// New saves start with 100 tokens.
			m_numOmnitrixTokens = 100;
			
			m_dailyMission = null;
	        m_weeklyMission = null;
			
	        // UTC date's day of the year, 1 to 366, matching the range the LastDayPlayed setter
	        // enforces.
	        m_lastDayPlayed = System.DateTime.UtcNow.Date.DayOfYear;
			// Integer division gives the week index. For example, day 6 gives 0, day 7 gives 1,
			// and day 365 gives 52, so the result stays within the 0..52 clamp of LastWeekPlayed.
			m_lastWeekPlayed = m_lastDayPlayed / 7;
	        
	        m_numWeeklyMissionsCompleted = 0;
	        m_numDailyMissionsCompleted = 0;
	        
	        m_hasCompletedLevelOverviewTutorial = false;
	        
			// Every booster type starts with zero purchases.
			m_purchasedBoosters = new Dictionary<BoosterType, int> {
				{ BoosterType.DAMAGE, 0 },
				{ BoosterType.DEFENSE, 0 },
				{ BoosterType.ENERGY, 0 },
				{ BoosterType.SPEED, 0 },
	            { BoosterType.CURRENCY, 0 }
			};
	        
	        // The same five booster types start as never used.
	        m_hasUsedBooster = new Dictionary<BoosterType, bool> {
	            { BoosterType.CURRENCY, false },
	            { BoosterType.DAMAGE, false },
	            { BoosterType.DEFENSE, false },
	            { BoosterType.ENERGY, false },
	            { BoosterType.SPEED, false }
	        };

	        // Of the eleven characters, only BEN, FOUR_ARMS and HEATBLAST start unlocked.
	        m_alienFormToCharacterUnlocked = new Dictionary<AlienFormType, bool> {
				{ AlienFormType.BEN, true },
				{ AlienFormType.CANNONBOLT, false },
				{ AlienFormType.DIAMONDHEAD, false },
	            { AlienFormType.FOUR_ARMS, true },
	            { AlienFormType.GREY_MATTER, false },
	            { AlienFormType.HEATBLAST, true },
	            { AlienFormType.OVERFLOW, false },
				{ AlienFormType.SHOCK_ROCK, false },
	            { AlienFormType.STINKFLY, false },
	            { AlienFormType.WILDVINE, false },
	            { AlienFormType.XLR8, false }
			};

	        // Every character starts at UpgradeLevel.LEVEL_ZERO.
	        m_characterUpgrades = new Dictionary<AlienFormType, UpgradeLevel> {
				{ AlienFormType.BEN, UpgradeLevel.LEVEL_ZERO },
				{ AlienFormType.CANNONBOLT, UpgradeLevel.LEVEL_ZERO },
				{ AlienFormType.DIAMONDHEAD, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.FOUR_ARMS, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.GREY_MATTER, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.HEATBLAST, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.OVERFLOW, UpgradeLevel.LEVEL_ZERO },
				{ AlienFormType.SHOCK_ROCK, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.STINKFLY, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.WILDVINE, UpgradeLevel.LEVEL_ZERO },
	            { AlienFormType.XLR8, UpgradeLevel.LEVEL_ZERO }
	        };

	        // All thirty filters start locked, so GetNextLockedFilter finds one until each is
	        // unlocked.
	        m_unlockedSelfieModeFilters = new Dictionary<SelfieModeFilters, bool> {
	            { SelfieModeFilters.FILTER_ONE, false },
	            { SelfieModeFilters.FILTER_TWO, false },
	            { SelfieModeFilters.FILTER_THREE, false },
	            { SelfieModeFilters.FILTER_FOUR, false },
	            { SelfieModeFilters.FILTER_FIVE, false },
	            { SelfieModeFilters.FILTER_SIX, false },
	            { SelfieModeFilters.FILTER_SEVEN, false },
	            { SelfieModeFilters.FILTER_EIGHT, false },
	            { SelfieModeFilters.FILTER_NINE, false },
	            { SelfieModeFilters.FILTER_TEN, false },
	            { SelfieModeFilters.FILTER_ELEVEN, false },
	            { SelfieModeFilters.FILTER_TWELVE, false },
	            { SelfieModeFilters.FILTER_THIRTEEN, false },
	            { SelfieModeFilters.FILTER_FOURTEEN, false },
	            { SelfieModeFilters.FILTER_FIFTEEN, false },
	            { SelfieModeFilters.FILTER_SIXTEEN, false },
	            { SelfieModeFilters.FILTER_SEVENTEEN, false },
	            { SelfieModeFilters.FILTER_EIGHTEEN, false },
	            { SelfieModeFilters.FILTER_NINETEEN, false },
	            { SelfieModeFilters.FILTER_TWENTY, false },
	            { SelfieModeFilters.FILTER_TWENTY_ONE, false },
	            { SelfieModeFilters.FILTER_TWENTY_TWO, false },
	            { SelfieModeFilters.FILTER_TWENTY_THREE, false },
	            { SelfieModeFilters.FILTER_TWENTY_FOUR, false },
	            { SelfieModeFilters.FILTER_TWENTY_FIVE, false },
	            { SelfieModeFilters.FILTER_TWENTY_SIX, false },
	            { SelfieModeFilters.FILTER_TWENTY_SEVEN, false },
	            { SelfieModeFilters.FILTER_TWENTY_EIGHT, false },
	            { SelfieModeFilters.FILTER_TWENTY_NINE, false },
	            { SelfieModeFilters.FILTER_THIRTY, false }
	        };

	        // The head defaults: DIAMONDHEAD, FOUR_ARMS, HEATBLAST, STINKFLY, CLASSIC_FOUR_ARMS
	        // and CLASSIC_HEATBLAST start unlocked, the rest locked.
	        m_unlockedSelfieModeHeads = new Dictionary<SelfieModeHeads, bool> {
	            { SelfieModeHeads.CANNONBOLT, false },
	            { SelfieModeHeads.DIAMONDHEAD, true },
	            { SelfieModeHeads.FOUR_ARMS, true },
	            { SelfieModeHeads.GREY_MATTER, false },
	            { SelfieModeHeads.HEATBLAST, true },
	            { SelfieModeHeads.OVERFLOW, false },
	            { SelfieModeHeads.SHOCK_ROCK, false },
	            { SelfieModeHeads.STINKFLY, true },
	            { SelfieModeHeads.WILDVINE, false },
				{ SelfieModeHeads.XLR8, false },
	            { SelfieModeHeads.CLASSIC_CANNONBOLT, false },
				{ SelfieModeHeads.CLASSIC_DIAMONDHEAD, false },
				{ SelfieModeHeads.CLASSIC_FOUR_ARMS, true },
				{ SelfieModeHeads.CLASSIC_GREY_MATTER, false },
				{ SelfieModeHeads.CLASSIC_HEATBLAST, true },
				{ SelfieModeHeads.CLASSIC_OVERFLOW, false },
	            { SelfieModeHeads.CLASSIC_UPGRADE, false },
				{ SelfieModeHeads.CLASSIC_STINKFLY, false },
				{ SelfieModeHeads.CLASSIC_WILDVINE, false },
				{ SelfieModeHeads.CLASSIC_XLR8, false }
	        };

			// Default initializations.
			m_levelProgress = new Dictionary<string, LevelSaveData>();
			// Created here so every setter can invoke it without a null check.
			m_onSaveDataModified = new SaveDataModified();

	        // The lists are created empty so OnBeforeSerialize can Clear them and
	        // OnAfterDeserialize can read their Count without null checks.
	        m_levelProgressKeys = new List<string>();
			m_levelProgressValues = new List<LevelSaveData>();
	        
	        m_purchasedBoostersKeys = new List<BoosterType>();
	        m_purchasedBoostersValues = new List<int>();
	        
	        m_hasUsedBoosterKeys = new List<BoosterType>();
	        m_hasUsedBoosterValues = new List<bool>();
	        
	        m_alienFormToCharacterUnlockedKeys = new List<AlienFormType>();
	        m_alienFormToCharacterUnlockedValues = new List<bool>();
	        
	        m_characterUpgradesKeys = new List<AlienFormType>();
	        m_characterUpgradesValues = new List<UpgradeLevel>();
	        
	        m_unlockedSelfieModeFiltersKeys = new List<SelfieModeFilters>();
	        m_unlockedSelfieModeFiltersValues = new List<bool>();
	        
	        m_unlockedSelfieModeHeadsKeys = new List<SelfieModeHeads>();
	        m_unlockedSelfieModeHeadsValues = new List<bool>();
		}
		#endregion

	    #region Properties
	    /// <summary>
	    /// The version of this savefile.
	    /// The version is checked on reload, to handle compatibility.
	    /// </summary>
	    public string SaveVersion {
	        // Read-only from outside; only the builder and OnAfterDeserialize change it.
	        get {
	            return m_saveVersion;
	        }
	    }

	    /// <summary>
	    /// The amount of tokens you have to spend on redeems in the
	    /// Store and on restoring your energy.
	    /// </summary>
		public int NumOmnitrixTokens {
			get {
				return m_numOmnitrixTokens;
			}
			set {
				// Negative values become 0. For example, spending 30 tokens from 20 stores 0.
				m_numOmnitrixTokens = Mathf.Max(value, 0);
				// Raised on every assignment, even when the stored value does not change.
				m_onSaveDataModified.Invoke(this);
			}
		}


		/// <summary>
		/// Convenience member when calculating offsets for daily missions.
		/// </summary>
		public int LastDayPlayed {
			get {
				return m_lastDayPlayed;
			}
			set {
				// Clamped to 1..366. For example, 400 stores 366 and 0 stores 1.
				m_lastDayPlayed = Mathf.Max ( Mathf.Min ( value, 366 ), 1);
				m_onSaveDataModified.Invoke(this);
			}
		}

		/// <summary>
		/// Convenience member when calculating offsets for weekly missions.
		/// </summary>
		public int LastWeekPlayed {
			get {
				return m_lastWeekPlayed;
			}
			set {
				// Clamped to 0..52. For example, -3 stores 0 and 60 stores 52.
				m_lastWeekPlayed = Mathf.Max ( Mathf.Min ( value, 52 ), 0 );
				m_onSaveDataModified.Invoke(this);
			}
		}

		/// <summary>
		/// Gets or sets the daily mission.
		/// </summary>
		public XmlMission DailyMission {
			get {
				return m_dailyMission;
			}
			set {
				// Unlike the numeric properties, this setter does not raise OnSaveDataModified.
				m_dailyMission = value;
			}
		}

		/// <summary>
		/// Gets or sets the weekly mission.
		/// </summary>
		public XmlMission WeeklyMission {
			get {
				return m_weeklyMission;
			}
			set {
				// Also does not raise OnSaveDataModified.
				m_weeklyMission = value;
			}
		}

	    /// <summary>
	    /// Event raised whenever this save data is modified.
	    /// </summary>
		public SaveDataModified OnSaveDataModified {
	        get {
	            // Listeners are added to this instance. It is not serialized, so a deserialized
	            // object has only the listeners its own construction gives it.
	            return m_onSaveDataModified;
	        }
	    }
		#endregion
	    
	    #region ISerializationCallbackReceiver implementation
	    /// <summary>
	    /// Flattens each dictionary into its key and value lists just before Unity writes the
	    /// object. Pairs are added together, so index i of a key list always matches index i of its
	    /// value list. Their order follows dictionary enumeration.
	    /// </summary>
	    public void OnBeforeSerialize() {
	        // The lists are cleared first. Without this, each serialization would append another
	        // copy of every entry.
	        m_levelProgressKeys.Clear();
			m_levelProgressValues.Clear();
	        m_purchasedBoostersKeys.Clear();
	        m_purchasedBoostersValues.Clear();
	        m_hasUsedBoosterKeys.Clear();
	        m_hasUsedBoosterValues.Clear();
	        m_alienFormToCharacterUnlockedKeys.Clear();
	        m_alienFormToCharacterUnlockedValues.Clear();
	        m_characterUpgradesKeys.Clear();
	        m_characterUpgradesValues.Clear();
	        m_unlockedSelfieModeFiltersKeys.Clear();
	        m_unlockedSelfieModeFiltersValues.Clear();
	        m_unlockedSelfieModeHeadsKeys.Clear();
	        m_unlockedSelfieModeHeadsValues.Clear();

			// Level progress is copied like the other tables. Its values are LevelSaveData
			// objects, not plain values.
			foreach(var item in m_levelProgress) {
				var key = item.Key;
				m_levelProgressKeys.Add(key);
				var val = item.Value;
				m_levelProgressValues.Add(val);
			}
	        foreach(var item in m_purchasedBoosters) {
	            var key = item.Key;
	            m_purchasedBoostersKeys.Add(key);
	            var val = item.Value;
	            m_purchasedBoostersValues.Add(val);
	        }
	        foreach(var item in m_hasUsedBooster) {
	            var key = item.Key;
	            m_hasUsedBoosterKeys.Add(key);
	            var val = item.Value;
	            m_hasUsedBoosterValues.Add(val);
	        }
	        foreach(var item in m_alienFormToCharacterUnlocked) {
	            var key = item.Key;
	            m_alienFormToCharacterUnlockedKeys.Add(key);
	            var val = item.Value;
	            m_alienFormToCharacterUnlockedValues.Add(val);
	        }
	        foreach(var item in m_characterUpgrades) {
	            var key = item.Key;
	            m_characterUpgradesKeys.Add(key);
	            var val = item.Value;
	            m_characterUpgradesValues.Add(val);
	        }
	        foreach(var item in m_unlockedSelfieModeFilters) {
	            var key = item.Key;
	            m_unlockedSelfieModeFiltersKeys.Add(key);
	            var val = item.Value;
	            m_unlockedSelfieModeFiltersValues.Add(val);
	        }
	        foreach(var item in m_unlockedSelfieModeHeads) {
	            var key = item.Key;
	            m_unlockedSelfieModeHeadsKeys.Add(key);
	            var val = item.Value;
	            m_unlockedSelfieModeHeadsValues.Add(val);
	        }
	    }
	    /// <summary>
	    /// Rebuilds the dictionaries from the lists after Unity has read them, then migrates old
	    /// versions. Level progress is cleared and fully replaced. The other tables are only
	    /// overwritten per listed key, so keys absent from a save keep their existing values, such
	    /// as the constructor presets.
	    /// </summary>
	    public void OnAfterDeserialize() {
	        // Only levels present in the save survive; levels created before loading are dropped.
	        m_levelProgress.Clear();
			// Uses the shorter of the two lengths, so a mismatched pair drops the extra tail. For
			// example, 5 keys and 4 values restore 4 levels.
			var numFound = Mathf.Min(m_levelProgressKeys.Count, m_levelProgressValues.Count);
	        for( int index = 0; index < numFound; index++ ) {
				var key = m_levelProgressKeys[index];
				var val = m_levelProgressValues[index];
				// Add is used here, so a level name repeated in the key list throws
				// ArgumentException.
				m_levelProgress.Add(key, val);
	        }
	        var numFoundBoosters = Mathf.Min(m_purchasedBoostersKeys.Count, m_purchasedBoostersValues.Count);
	        for( int index = 0; index < numFoundBoosters; index++ ) {
	            var key = m_purchasedBoostersKeys[index];
	            var val = m_purchasedBoostersValues[index];
	            // The indexer is used here and in the following loops, so a repeated key simply
	            // keeps the last value read.
	            m_purchasedBoosters[key] = val;
	        }
	        var numFoundUsedBooster = Mathf.Min(m_hasUsedBoosterKeys.Count, m_hasUsedBoosterValues.Count);
	        for( int index = 0; index < numFoundUsedBooster; index++ ) {
	            var key = m_hasUsedBoosterKeys[index];
	            var val = m_hasUsedBoosterValues[index];
	            m_hasUsedBooster[key] = val;
	        }
	        var numFoundAlienFormToCharacterUnlocked = Mathf.Min(m_alienFormToCharacterUnlockedKeys.Count, m_alienFormToCharacterUnlockedValues.Count);
	        for( int index = 0; index < numFoundAlienFormToCharacterUnlocked; index++ ) {
	            var key = m_alienFormToCharacterUnlockedKeys[index];
	            var val = m_alienFormToCharacterUnlockedValues[index];
	            m_alienFormToCharacterUnlocked[key] = val;
	        }
	        var numFoundCharacterUpgrades = Mathf.Min(m_characterUpgradesKeys.Count, m_characterUpgradesValues.Count);
	        for( int index = 0; index < numFoundCharacterUpgrades; index++ ) {
	            var key = m_characterUpgradesKeys[index];
	            var val = m_characterUpgradesValues[index];
	            m_characterUpgrades[key] = val;
	        }
	        var numFoundFilters = Mathf.Min(m_unlockedSelfieModeFiltersKeys.Count, m_unlockedSelfieModeFiltersValues.Count);
	        for( int index = 0; index < numFoundFilters; index++ ) {
	            var key = m_unlockedSelfieModeFiltersKeys[index];
	            var val = m_unlockedSelfieModeFiltersValues[index];
	            m_unlockedSelfieModeFilters[key] = val;
	        }
	        var numFoundHeads = Mathf.Min(m_unlockedSelfieModeHeadsKeys.Count, m_unlockedSelfieModeHeadsValues.Count);
	        for( int index = 0; index < numFoundHeads; index++ ) {
	            var key = m_unlockedSelfieModeHeadsKeys[index];
	            var val = m_unlockedSelfieModeHeadsValues[index];
	            m_unlockedSelfieModeHeads[key] = val;
	        }

	        // Chooses a migration by the version string that was loaded. Only "0.1.0" has one, and
	        // any other value falls straight through to the version update below.
	        switch(m_saveVersion) {
	        case "0.1.0":
	        {
	        	// Heads that are unlocked by default in new saves are forced on for old saves.
	        	// Each SetIsHeadUnlocked call raises OnSaveDataModified during loading.
	        	SetIsHeadUnlocked(SelfieModeHeads.FOUR_ARMS, true);
	        	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS, true);

	        	SetIsHeadUnlocked(SelfieModeHeads.HEATBLAST, true);
	        	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST, true);
	        	
	        	SetIsHeadUnlocked(SelfieModeHeads.STINKFLY, true);

	            SetIsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD, true);

	        	// Each unlocked character also unlocks its matching pair of heads. For example, an
	        	// unlocked XLR8 sets both XLR8 and CLASSIC_XLR8. Locked characters leave their
	        	// heads unchanged.
	        	if(GetIsCharacterUnlocked(AlienFormType.CANNONBOLT)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.CANNONBOLT, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.DIAMONDHEAD)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_DIAMONDHEAD, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.FOUR_ARMS)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.FOUR_ARMS, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.GREY_MATTER)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.GREY_MATTER, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_GREY_MATTER, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.HEATBLAST)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.HEATBLAST, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.OVERFLOW)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.OVERFLOW, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.SHOCK_ROCK)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.SHOCK_ROCK, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_UPGRADE, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.STINKFLY)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.STINKFLY, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_STINKFLY, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.WILDVINE)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.WILDVINE, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_WILDVINE, true);
	            }
	            if(GetIsCharacterUnlocked(AlienFormType.XLR8)) {
	            	SetIsHeadUnlocked(SelfieModeHeads.XLR8, true);
	            	SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_XLR8, true);
	            }
	        	break;
	        }
	        }
	        
	        // Every loaded save is marked current, so the "0.1.0" migration runs only once; the
	        // next serialization writes "0.2.0".
	        m_saveVersion = "0.2.0";
	    }
	    #endregion

		#region Level Progression Functions
		/// <summary>
		/// A name not seen yet is not just read: the call creates its entry with ZERO_STARS and
		/// returns that.
		/// </summary>
		public LevelRating GetLevelRating(string name) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
				return data.Rating;
	        }
			return SetLevelRating(name, LevelRating.ZERO_STARS);
		}
		/// <summary>
		/// Updates an existing entry in place, or creates a LevelSaveData for the name, adds it,
		/// and sets the rating. Returns the value passed in and does not raise OnSaveDataModified.
		/// </summary>
		public LevelRating SetLevelRating(string name, LevelRating value) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
	        	var ret = value;
				data.Rating = ret;
				return ret;
	        }
	        data = new LevelSaveData(name);
	        m_levelProgress.Add(name, data);
	        var retRet = value;
		    data.Rating = retRet;
			return retRet;
		}
		/// <summary>
		/// Creates a locked entry for an unknown name and returns false.
		/// </summary>
		public bool GetIsLevelUnlocked(string name) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
				return data.IsUnlocked;
	        }
			return SetIsLevelUnlocked(name, false);
		}
		/// <summary>
		/// Same lookup-or-create pattern as SetLevelRating, applied to the unlock flag, also
		/// without raising the event.
		/// </summary>
		public bool SetIsLevelUnlocked(string name, bool value) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
	        	var ret = value;
				data.IsUnlocked = ret;
				return ret;
	        }
	        data = new LevelSaveData(name);
	        m_levelProgress.Add(name, data);
	        var retRet = value;
		    data.IsUnlocked = retRet;
			return retRet;
		}
		/// <summary>
		/// Creates an entry for an unknown name with the completed flag false, and returns false.
		/// </summary>
		public bool GetIsLevelCompleted(string name) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
				return data.HasBeenCompleted;
	        }
			return SetIsLevelCompleted(name, false);
		}
		/// <summary>
		/// Same lookup-or-create pattern, applied to the completion flag.
		/// </summary>
		public bool SetIsLevelCompleted(string name, bool value) {
	        LevelSaveData data;
	        if(m_levelProgress.TryGetValue(name, out data)) {
	        	var ret = value;
				data.HasBeenCompleted = ret;
				return ret;
	        }
	        data = new LevelSaveData(name);
	        m_levelProgress.Add(name, data);
	        var retRet = value;
		    data.HasBeenCompleted = retRet;
			return retRet;
		}


	    /// <summary>
	    /// Convenience wrapper for unlocking a level.
	    /// </summary>
	    public bool UnlockLevel(string name) {
	        // Returns true, the value that was stored.
	        return SetIsLevelUnlocked(name, true);
	    }
	    /// <summary>
	    /// Convenience wrapper for locking a level.
	    /// </summary>
	    public bool LockLevel(string name) {
	        // Returns false. For an unknown name this also creates the level's entry.
	        return SetIsLevelUnlocked(name, false);
	    }
		#endregion
	    
	    #region Booster Functions
	    public int GetNumPurchasedBoostersOfType(BoosterType type) {
	        // Throws KeyNotFoundException for a type missing from the dictionary; the five preset
	        // types are always present.
	        return m_purchasedBoosters[type];
	    }
	    /// <summary>
	    /// Sets the number of boosters of the given type that have been purchased.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public int SetNumPurchasedBoostersOfType(BoosterType type, int value) {
	        // Negative counts are stored as 0. For example, -2 stores and returns 0.
	        var ret = Mathf.Max(0, value);
	        m_purchasedBoosters[type] = ret;
	        m_onSaveDataModified.Invoke(this);
	        return ret;
	    }
	    #endregion
	    
	    #region Character/Alien Functions
	    /// <summary>
	    /// Returns all unlocked characters in the game.
	    /// </summary>
	    public List<AlienFormType> GetAllUnlockedCharacters() {
	        // Walks Globals.AlienFormTypes in its order, so the result follows that order. Any
	        // type in it that is missing from the unlock table throws here.
	        var alienForms = new List<AlienFormType>();
	        for(int index = 0; index < Globals.AlienFormTypes.Length; ++index) {
	            var alienFormType = Globals.AlienFormTypes[index];
	            if(GetIsCharacterUnlocked(alienFormType)) {
	                alienForms.Add(alienFormType);
	            }
	        }
	        return alienForms;
	    }
	    public bool GetIsCharacterUnlocked(AlienFormType type) {
	        // Also used by the version migration in OnAfterDeserialize to decide which heads to
	        // unlock.
	        return m_alienFormToCharacterUnlocked[type];
	    }
	    /// <summary>
	    /// Sets whether or not the given character is unlocked.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public bool SetIsCharacterUnlocked(AlienFormType type, bool value) {
	        // The indexer adds a type that is not among the presets instead of failing.
	        m_alienFormToCharacterUnlocked[type] = value;
	        m_onSaveDataModified.Invoke(this);
	        return value;
	    }
	    #endregion
	    
	    #region Selfie Mode Functions
	    /// <summary>
	    /// Returns whether or not all of the filters are unlocked.
	    /// </summary>
	    public bool AreAllFiltersUnlocked() {
	        // Stops at the first locked filter in Globals.SelfieModeFilters order. An empty array
	        // gives true.
	        for(int index = 0; index < Globals.SelfieModeFilters.Length; ++index) {
	            var filter = Globals.SelfieModeFilters[index];
	            if(!GetIsFilterUnlocked(filter)) {
	                return false;
	            }
	        }
	        return true;
	    }
	    /// <summary>
	    /// Gets whether or not the given Selfie Mode filter is unlocked.
	    /// </summary>
	    public bool GetIsFilterUnlocked(SelfieModeFilters filter) {
	        // Throws for a filter missing from the table; the thirty presets cover FILTER_ONE to
	        // FILTER_THIRTY.
	        return m_unlockedSelfieModeFilters[filter];
	    }
	    /// <summary>
	    /// Sets whether or not the given filter is unlocked.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public bool SetIsFilterUnlocked(SelfieModeFilters filter, bool value) {
	        m_unlockedSelfieModeFilters[filter] = value;
	        m_onSaveDataModified.Invoke(this);
	        return value;
	    }
	    /// <summary>
	    /// Returns the next Selfie Mode filter that is locked.
	    /// If there is no such filter that is locked, return false.
	    /// </summary>
	    public bool GetNextLockedFilter(out SelfieModeFilters filter) {
	        // Returns the first locked filter in Globals.SelfieModeFilters order, so repeated
	        // unlocking proceeds through that array from the front.
	        for(int index = 0; index < Globals.SelfieModeFilters.Length; ++index) {
	            var filterTest = Globals.SelfieModeFilters[index];
	            if(!GetIsFilterUnlocked(filterTest)) {
	                filter = filterTest;
	                return true;
	            }
	        }
	        // Placeholder set only because out parameters must be assigned; callers should trust
	        // filter only when the method returns true.
	        filter = SelfieModeFilters.FILTER_ONE;
	        return false;
	    }
	    
	    /// <summary>
	    /// Returns whether or not all of the heads are unlocked.
	    /// </summary>
	    public bool AreAllHeadsUnlocked() {
	        // Same early-exit scan as AreAllFiltersUnlocked, over Globals.SelfieModeHeads.
	        for(int index = 0; index < Globals.SelfieModeHeads.Length; ++index) {
	            var head = Globals.SelfieModeHeads[index];
	            if(!GetIsHeadUnlocked(head)) {
	                return false;
	            }
	        }
	        return true;
	    }
	    /// <summary>
	    /// Gets whether or not the given Selfie Mode head is unlocked.
	    /// </summary>
	    public bool GetIsHeadUnlocked(SelfieModeHeads head) {
	        // Throws for a head missing from the table, which has twenty preset heads.
	        return m_unlockedSelfieModeHeads[head];
	    }
	    /// <summary>
	    /// Sets whether or not the given head is unlocked.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public bool SetIsHeadUnlocked(SelfieModeHeads head, bool value) {
	        // Called repeatedly by the migration, which raises OnSaveDataModified once per call.
	        m_unlockedSelfieModeHeads[head] = value;
	        m_onSaveDataModified.Invoke(this);
	        return value;
	    }
	    /// <summary>
	    /// Returns the next Selfie Mode head that is locked.
	    /// If there is no such head that is locked, return false.
	    /// </summary>
	    public bool GetNextLockedHead(out SelfieModeHeads head) {
	        // Returns the first locked head in Globals.SelfieModeHeads order.
	        for(int index = 0; index < Globals.SelfieModeHeads.Length; ++index) {
	            var headTest = Globals.SelfieModeHeads[index];
	            if(!GetIsHeadUnlocked(headTest)) {
	                head = headTest;
	                return true;
	            }
	        }
	        // Set only to satisfy the out parameter when every head is unlocked; the false return
	        // is what signals that.
	        head = SelfieModeHeads.CANNONBOLT;
	        return false;
	    }
	    #endregion
	    
	    #region Upgrade Functions
	    /// <summary>
	    /// Gets the upgrade level for the given character.
	    /// </summary>
	    public UpgradeLevel GetUpgradeLevelForCharacter(AlienFormType type) {
	        // Every preset character has an entry starting at LEVEL_ZERO, so this reads the stored
	        // level directly.
	        return m_characterUpgrades[type];
	    }
	    /// <summary>
	    /// Sets the upgrade level for the given character.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public UpgradeLevel SetUpgradeLevelForCharacter(AlienFormType type, UpgradeLevel newLevel) {
	        // Stores any UpgradeLevel given, with no check that it follows the current level.
	        m_characterUpgrades[type] = newLevel;
	        m_onSaveDataModified.Invoke(this);
	        return newLevel;
	    }
	    #endregion

	    #region Booster Functions
	    public bool GetHasUsedBooster(BoosterType ofType) {
	        // Throws for a booster type not in the table; the five presets are always there.
	        return m_hasUsedBooster[ofType];
	    }
	    /// <summary>
	    /// Sets whether or not the given boosters have been used.
	    /// Notifies all listeners of this change.
	    /// </summary>
	    public bool SetHasUsedBooster(BoosterType ofType, bool value) {
	        // Overwrites the flag and notifies listeners; setting false again is allowed.
	        m_hasUsedBooster[ofType] = value;
	        m_onSaveDataModified.Invoke(this);
	        return value;
	    }
	    #endregion

		#region Mission Functions
		/// <summary>
		/// Gets the number of weekly missions that have been completed.
		/// </summary>
		public int GetNumWeeklyMissionsCompleted() {
	        // Starts at 0 in new saves and only grows through the increment method below.
	        return m_numWeeklyMissionsCompleted;
		}
		/// <summary>
		/// Gets the number daily missions that have been completed.
		/// </summary>
		public int GetNumDailyMissionsCompleted() {
	        return m_numDailyMissionsCompleted;
		}
		/// <summary>
		/// Increments the number of daily mission completed.
		/// </summary>
		public int IncrementNumDailyMissionsCompleted() {
	        // Adds one and returns the new total, for example 3 becomes 4 and 4 is returned. No
	        // OnSaveDataModified event is raised.
	        return m_numDailyMissionsCompleted += 1;
		}
		/// <summary>
		/// Increments the number of weekly mission completed.
		/// </summary>
		public int IncrementNumWeeklyMissionsCompleted() {
	        // Same as the daily counter: returns the new total and raises no event.
	        return m_numWeeklyMissionsCompleted += 1;
		}
		#endregion

		#region Tutorial On Completed Functions
		public bool GetHasCompletedLevelOverviewTutorial() {
			return m_hasCompletedLevelOverviewTutorial;
		}
		/// <summary>
		/// Returns the stored flag, which is the value passed in.
		/// </summary>
		public bool SetHasCompletedLevelOverviewTutorial(bool value) {
			m_hasCompletedLevelOverviewTutorial = value;
	        m_onSaveDataModified.Invoke(this);
			return m_hasCompletedLevelOverviewTutorial;
		}
		public bool MarkLevelOverviewTutorialCompleted() {
			// Always stores true; nothing in this type sets the flag back except a direct call
			// with false.
			return SetHasCompletedLevelOverviewTutorial(true);
		}
		#endregion
	}
}
