/*
 * Cheats overwrites chosen parts of the shared Globals.SaveData in place. It covers upgrade
 * levels, booster counts, the Omnitrix token balance, level unlock and completion flags, character
 * and selfie-mode unlocks, and the level overview tutorial flag. Most features have a pair of
 * methods, one that grants and one that resets, and most of them loop over the arrays Globals
 * exposes and write each entry. ClearSave instead swaps in a freshly built SaveData that carries
 * over only the daily and weekly missions.
 */
using Eltanix.Boosters;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.Missions;
using Eltanix.SelfieMode;
using Eltanix.Upgrades;
using UnityEngine;

namespace Eltanix.Save
{
    /// <summary>
    /// Being a MonoBehaviour, it must sit on a GameObject to be used. Each public method takes no
    /// arguments and returns nothing, and none reads state of its own, so they can be called in any
    /// order.
    /// </summary>
    public class Cheats : MonoBehaviour
    {

        // Upgrades

        public void UnlockAllUpgrades()
        {
            for (int i = 0; i < Globals.AlienFormTypes.Length; i++)
            {
                var alienFormType = Globals.AlienFormTypes[i];
                // Every alien form gets the same level, so forms that were already higher or lower
                // than LEVEL_FIVE all end up equal.
                Globals.SaveData.SetUpgradeLevelForCharacter(alienFormType, UpgradeLevel.LEVEL_FIVE);
            }
        }

        public void ClearUpgrades()
        {
            for (int i = 0; i < Globals.AlienFormTypes.Length; i++)
            {
                var alienFormType = Globals.AlienFormTypes[i];
                // This mirrors UnlockAllUpgrades, setting every form in AlienFormTypes back to
                // LEVEL_ZERO.
                Globals.SaveData.SetUpgradeLevelForCharacter(alienFormType, UpgradeLevel.LEVEL_ZERO);
            }
        }

        // Boosters

        public void AddBoosters()
        {
            for (int i = 0; i < Globals.BoosterTypes.Length; i++)
            {
                var boosterType = Globals.BoosterTypes[i];
                // The count is assigned, not added, so a booster type with 5 purchased ends at
                // 999, not 1004.
                Globals.SaveData.SetNumPurchasedBoostersOfType(boosterType, 999);
            }
        }

        public void ClearBoosters()
        {
            for (int i = 0; i < Globals.BoosterTypes.Length; i++)
            {
                var boosterType = Globals.BoosterTypes[i];
                // Setting 0 per type empties every booster type listed in Globals.BoosterTypes.
                Globals.SaveData.SetNumPurchasedBoostersOfType(boosterType, 0);
            }
        }

        // Omnitrix tokens

        public void AddMoney()
        {
            // This replaces the balance rather than adding to it.
            Globals.SaveData.NumOmnitrixTokens = 999999;
        }

        public void ClearMoney()
        {
            // The balance is reset to 50 rather than to zero, overwriting whatever the player had.
            Globals.SaveData.NumOmnitrixTokens = 50;
        }

        // Levels

        public void UnlockAllLevels()
        {
            // Every chapter is paired with every level type, so 3 chapters and 4 level types give
            // 12 calls. Each level is addressed by the name string LevelUtils builds from the
            // pair.
            for (int i = 0; i < Globals.Chapters.Length; i++)
            {
                var chapterType = Globals.Chapters[i];
                for (int j = 0; j < Globals.LevelTypes.Length; j++)
                {
                    var levelType = Globals.LevelTypes[j];
                    var levelName = LevelUtils.ChapterAndLevelToString(chapterType, levelType);
                    Globals.SaveData.SetIsLevelUnlocked(levelName, true);
                }
            }
        }

        public void ResetUnlockedLevels()
        {
            // Every chapter and level pair is set to locked, so after this call none of the levels
            // reached by these loops remains unlocked.
            for (int i = 0; i < Globals.Chapters.Length; i++)
            {
                var chapterType = Globals.Chapters[i];
                for (int j = 0; j < Globals.LevelTypes.Length; j++)
                {
                    var levelType = Globals.LevelTypes[j];
                    var levelName = LevelUtils.ChapterAndLevelToString(chapterType, levelType);
                    Globals.SaveData.SetIsLevelUnlocked(levelName, false);
                }
            }
        }

        public void CompleteAllLevels()
        {
            // Completion is a separate flag from unlocking, so this marks levels completed without
            // unlocking them.
            for (int i = 0; i < Globals.Chapters.Length; i++)
            {
                var chapterType = Globals.Chapters[i];
                for (int j = 0; j < Globals.LevelTypes.Length; j++)
                {
                    var levelType = Globals.LevelTypes[j];
                    var levelName = LevelUtils.ChapterAndLevelToString(chapterType, levelType);
                    Globals.SaveData.SetIsLevelCompleted(levelName, true);
                }
            }
        }

        public void ResetCompletedLevels()
        {
            // Only completion flags are cleared; unlock flags and ratings are left as they were.
            for (int i = 0; i < Globals.Chapters.Length; i++)
            {
                var chapterType = Globals.Chapters[i];
                for (int j = 0; j < Globals.LevelTypes.Length; j++)
                {
                    var levelType = Globals.LevelTypes[j];
                    var levelName = LevelUtils.ChapterAndLevelToString(chapterType, levelType);
                    Globals.SaveData.SetIsLevelCompleted(levelName, false);
                }
            }
        }

        // Characters

        public void UnlockAllCharacters()
        {
            // Every entry in AlienFormTypes is unlocked.
            for (int i = 0; i < Globals.AlienFormTypes.Length; i++)
            {
                var alienType = Globals.AlienFormTypes[i];
                Globals.SaveData.SetIsCharacterUnlocked(alienType, true);
            }
        }

        public void ResetUnlockedCharacters()
        {
            // Forms are listed one by one rather than looped: BEN, FOUR_ARMS and HEATBLAST stay
            // unlocked and the rest are locked. A form present in AlienFormTypes but missing here
            // keeps its current state.
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.BEN, true);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.CANNONBOLT, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.DIAMONDHEAD, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.FOUR_ARMS, true);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.GREY_MATTER, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.HEATBLAST, true);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.OVERFLOW, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.SHOCK_ROCK, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.STINKFLY, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.WILDVINE, false);
            Globals.SaveData.SetIsCharacterUnlocked(AlienFormType.XLR8, false);
        }

        // Selfie Mode Filters

        public void UnlockAllFilters()
        {
            // Every filter in Globals.SelfieModeFilters is unlocked.
            for (int i = 0; i < Globals.SelfieModeFilters.Length; i++)
            {
                var filterType = Globals.SelfieModeFilters[i];
                Globals.SaveData.SetIsFilterUnlocked(filterType, true);
            }
        }

        public void ResetUnlockedFilters()
        {
            // Unlike the head reset, every filter is locked, with none kept open.
            for (int i = 0; i < Globals.SelfieModeFilters.Length; i++)
            {
                var filterType = Globals.SelfieModeFilters[i];
                Globals.SaveData.SetIsFilterUnlocked(filterType, false);
            }
        }

        // Selfie Mode Heads

        public void UnlockAllHeads()
        {
            // Every head in Globals.SelfieModeHeads is unlocked.
            for (int i = 0; i < Globals.SelfieModeHeads.Length; i++)
            {
                var head = Globals.SelfieModeHeads[i];
                Globals.SaveData.SetIsHeadUnlocked(head, true);
            }
        }

        public void ResetUnlockedHeads()
        {
            // Heads are set individually: DIAMONDHEAD, FOUR_ARMS, HEATBLAST and STINKFLY stay
            // unlocked, while the rest, including every CLASSIC_ head, are locked. Heads not named
            // here are left untouched.
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CANNONBOLT, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.DIAMONDHEAD, true);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.FOUR_ARMS, true);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.GREY_MATTER, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.HEATBLAST, true);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.OVERFLOW, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.SHOCK_ROCK, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.STINKFLY, true);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.WILDVINE, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.XLR8, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_CANNONBOLT, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_DIAMONDHEAD, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_FOUR_ARMS, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_GREY_MATTER, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_HEATBLAST, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_OVERFLOW, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_UPGRADE, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_STINKFLY, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_WILDVINE, false);
            Globals.SaveData.SetIsHeadUnlocked(SelfieModeHeads.CLASSIC_XLR8, false);
        }

        // Level Overview Tutorial

        public void CompleteTutorial()
        {
            // This only sets the flag that the level overview tutorial has been completed; no
            // other save data changes.
            Globals.SaveData.SetHasCompletedLevelOverviewTutorial(true);
        }

        public void ClearTutorial()
        {
            Globals.SaveData.SetHasCompletedLevelOverviewTutorial(false);
        }

        // Save Data

        public void ClearSave()
        {
            // Only the two missions are handed to the builder, so every other value in the new
            // save is whatever Finish produces without further input.
            var builder = new SaveData.SaveDataBuilder();

            var daily = Globals.SaveData.DailyMission;
            // A mission that is null or lacks a Condition is not carried over, and the new save
            // gets whatever the builder supplies for it.
            if (daily != null && daily.Condition != null)
            {
                // Keep the daily mission, with its progress reset
                daily.Reset();
                // The same mission object from the old save is reset in place and then reused, so
                // the old SaveData sees the reset too.
                builder.DailyMission(daily);
            }
            var weekly = Globals.SaveData.WeeklyMission;
            if (weekly != null && weekly.Condition != null)
            {
                // Keep the weekly mission, with its progress reset
                weekly.Reset();
                builder.WeeklyMission(weekly);
            }

            // The whole SaveData reference is replaced, so anything still holding the previous
            // object keeps the old values.
            Globals.SaveData = builder.Finish();
        }
    }
}
