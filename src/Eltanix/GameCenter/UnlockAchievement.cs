/*
 * Turns saved player progress into achievement results: for each Achievement value, one pair of
 * private checks answers whether it is earned (a bool) and how far along it is (an integer from 0
 * to 100). The two public methods switch on the achievement and forward the SaveData to the
 * matching pair. The checks walk fixed lists in Globals (alien forms, boosters, chapters, level
 * types, selfie heads and filters) and query SaveData for each entry. Collection progress is the
 * floor of count / total × 100, mission-count progress is capped at 100, and endless-level unlocks
 * report only 0 or 100. The bool and the percentage are worked out separately, so a change to one
 * criterion must be matched in its partner.
 */
using Eltanix.Save;
using Eltanix.Gameplay;
using Eltanix.Levels;
using Eltanix.SelfieMode;
using Eltanix.Upgrades;
using Eltanix.Boosters;
using UnityEngine;

namespace Eltanix.GameCenter
{
    // Class used to check if various achievements have been unlocked
    public static class UnlockAchievement
    {
        // Constants
        private const int GAME_CENTER_ACHIEVEMENT_INITIAL = 0;
        /// <summary>
        /// Progress values are percentages, so 100 is the full mark and 0 the starting mark for
        /// all-or-nothing achievements.
        /// </summary>
        private const int GAME_CENTER_ACHIEVEMENT_COMPLETE = 100;

        /*
         * Checks if criteria is met for the achievement to be unlocked
         */
        public static bool ShouldUnlockAchievement(SaveData data, Achievement achievement) {
            // Each case needs the same criteria as its case in GetProgressForAchievement, so that
            // a true result here goes with a progress of 100 there.
            switch (achievement) {
                case Achievement.BEN_100: return ShouldUnlockEltanix0(data);
                case Achievement.BOSS_BADDIE_BEATDOWN: return ShouldUnlockBossBaddieBeatdown(data);
                case Achievement.ENDLESS_BATTLE: return ShouldUnlockEndlessBattle(data);
                case Achievement.ENDLESS_CIRCUS: return ShouldUnlockEndlessCircus(data);
                case Achievement.ENDLESS_STORM: return ShouldUnlockEndlessStorm(data);
                case Achievement.ENDLESS_SWARM: return ShouldUnlockEndlessSwarm(data);
                case Achievement.ENDLESS_VILLAINS: return ShouldUnlockEndlessVillains(data);
                case Achievement.EVERYDAY_HERO: return ShouldUnlockEverydayHero(data);
                case Achievement.MASTER_OF_THE_OMNITRIX: return ShouldUnlockMasterOfTheOmnitrix(data);
                case Achievement.OMNI_ENHANCED: return ShouldUnlockOmniEnhanced(data);
                case Achievement.OMNITRICKED_OUT: return ShouldUnlockOmnitrickedOut(data);
                case Achievement.PHOTO_FABULOUS: return ShouldUnlockPhotoFabulous(data);
                case Achievement.POWERED_UP: return ShouldUnlockPoweredUp(data);
                case Achievement.SAY_CHEESE: return ShouldUnlockSayCheese(data);
                // Every Achievement value not listed above falls through to the weekly-mission
                // check, so a newly added achievement needs its own case here and in
                // GetProgressForAchievement.
                default: return ShouldUnlockWeeklyWarrior(data);
            }
        }

        /*
         * Returns player progress in this achievement
         */ 
        public static int GetProgressForAchievement(SaveData data, Achievement achievement) {
            switch (achievement) {
                case Achievement.BEN_100: return GetProgressForEltanix0(data);
                case Achievement.BOSS_BADDIE_BEATDOWN: return GetProgressForBossBaddieBeatdown(data);
                case Achievement.ENDLESS_BATTLE: return GetProgressForEndlessBattle(data);
                case Achievement.ENDLESS_CIRCUS: return GetProgressForEndlessCircus(data);
                case Achievement.ENDLESS_STORM: return GetProgressForEndlessStorm(data);
                case Achievement.ENDLESS_SWARM: return GetProgressForEndlessSwarm(data);
                case Achievement.ENDLESS_VILLAINS: return GetProgressForEndlessVillains(data);
                case Achievement.EVERYDAY_HERO: return GetProgressForEverydayHero(data);
                case Achievement.MASTER_OF_THE_OMNITRIX: return GetProgressForMasterOfTheOmnitrix(data);
                case Achievement.OMNI_ENHANCED: return GetProgressForOmniEnhanced(data);
                case Achievement.OMNITRICKED_OUT: return GetProgressForOmnitrickedOut(data);
                case Achievement.PHOTO_FABULOUS: return GetProgressForPhotoFabulous(data);
                case Achievement.POWERED_UP: return GetProgressForPoweredUp(data);
                case Achievement.SAY_CHEESE: return GetProgressForSayCheese(data);
                // Same fall-through as in ShouldUnlockAchievement; both switches must list the
                // same cases.
                default: return GetProgressForWeeklyWarrior(data);
            }
        }

        // Omnitricked Out: Unlock all alien forms
        private static bool ShouldUnlockOmnitrickedOut(SaveData data) {
            // Returns at the first locked form, so it is true only when every entry in
            // Globals.AlienFormTypes is unlocked.
            foreach (AlienFormType type in Globals.AlienFormTypes) {
                if (!data.GetIsCharacterUnlocked(type))
                    return false;
            }
            return true;
        }

        private static int GetProgressForOmnitrickedOut(SaveData data) {
            int unlockedCharacters = 0;
            foreach (AlienFormType type in Globals.AlienFormTypes) {
                if (data.GetIsCharacterUnlocked(type))
                    unlockedCharacters++;
            }
            // The float cast avoids integer division, which would give 0 until all were unlocked;
            // e.g. 3 of 4 unlocked gives 0.75 × 100 = 75, and flooring keeps the value below 100
            // until every form counts.
            return Mathf.FloorToInt((unlockedCharacters / (float)Globals.AlienFormTypes.Length) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Omni-Enchanced: Upgrade all Alien Forms to max level
        private static bool ShouldUnlockOmniEnhanced(SaveData data) {
            foreach (AlienFormType type in Globals.AlienFormTypes) {
                UpgradeLevel level = data.GetUpgradeLevelForCharacter(type);
                bool isBen = type == AlienFormType.BEN;
                // BEN is left out of both the check and the progress count, so only the other
                // forms have to reach the top level.
                if (isBen)
                    continue;
                // The flag is true when the form is below LEVEL_FIVE, and any such form makes the
                // whole check false.
                bool isEvolotionMax = (level != UpgradeLevel.LEVEL_FIVE);
                if (isEvolotionMax)
                    return false;
            }
            return true;
        }

        private static int GetProgressForOmniEnhanced(SaveData data) {
            int evolvedForms = 0;
            for (int i = 0; i < Globals.AlienFormTypes.Length; i++) {
                AlienFormType type = Globals.AlienFormTypes[i];
                UpgradeLevel level = data.GetUpgradeLevelForCharacter(type);
                bool isBen = type == AlienFormType.BEN;
                if (isBen)
                    continue;
                bool isEvolotionMax = level == UpgradeLevel.LEVEL_FIVE ? true : false;
                if (isEvolotionMax)
                    evolvedForms++;
            }
            // The total is one less than the list length to match the BEN entry skipped in the
            // loop; e.g. with 5 entries including BEN and 2 forms at LEVEL_FIVE, 2 / 4 × 100 gives
            // 50.
            int formsTotal = Globals.AlienFormTypes.Length - 1;
            return Mathf.FloorToInt((evolvedForms / (float)formsTotal) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Powered-Up: Use all Boosters
        private static bool ShouldUnlockPoweredUp(SaveData data) {
            foreach (BoosterType type in Globals.BoosterTypes) {
                if (!data.GetHasUsedBooster(type))
                    return false;
            }
            return true;
        }

        private static int GetProgressForPoweredUp(SaveData data) {
            int boostersUsed = 0;
            foreach (BoosterType type in Globals.BoosterTypes) {
                if (data.GetHasUsedBooster(type))
                    boostersUsed++;
            }
            // Same percentage as the alien-form count, taken over Globals.BoosterTypes; e.g. 1 of
            // 4 boosters used gives 25.
            return Mathf.FloorToInt((boostersUsed / (float)Globals.BoosterTypes.Length) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Boss Baddie Beatdown: Defeat all Boss Baddies
        private static bool ShouldUnlockBossBaddieBeatdown(SaveData data) {
            foreach(Chapter chapter in Globals.Chapters) {
                // Each chapter has one boss level, looked up by the key built from the chapter and
                // LevelTypes.BOSS, so the count runs over chapters.
                string level = LevelUtils.ChapterAndLevelToString(chapter, LevelTypes.BOSS);
                if (!data.GetIsLevelCompleted(level))
                    return false;
            }
            return true;
        }

        private static int GetProgressForBossBaddieBeatdown(SaveData data) {
            int bossesDefeated = 0;
            foreach (Chapter chapter in Globals.Chapters) {
                string level = LevelUtils.ChapterAndLevelToString(chapter, LevelTypes.BOSS);
                if (data.GetIsLevelCompleted(level))
                    bossesDefeated++;
            }
            // Bosses are counted once per chapter, so the total is the number of chapters.
            return Mathf.FloorToInt((bossesDefeated / (float)Globals.Chapters.Length) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Endless Circus: Unlock Chapter 1 Endless Level
        private static bool ShouldUnlockEndlessCircus(SaveData data) {
            // Only checks that the endless level is unlocked, not that it was played or completed.
            return data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.ONE, LevelTypes.ENDLESS));
        }

        private static int GetProgressForEndlessCircus(SaveData data) {
            bool isUnlocked = data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.ONE, LevelTypes.ENDLESS));
            // No partial progress: the unlock check alone decides between 100 and 0. The Swarm,
            // Storm, Battle and Villains pairs below do the same for chapters two to five.
            return isUnlocked ? GAME_CENTER_ACHIEVEMENT_COMPLETE : GAME_CENTER_ACHIEVEMENT_INITIAL;
        }

        // Endless Swarm: Unlock Chapter 2 Endless Level
        private static bool ShouldUnlockEndlessSwarm(SaveData data) {
            return data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.TWO, LevelTypes.ENDLESS));
        }

        private static int GetProgressForEndlessSwarm(SaveData data) {
            bool isUnlocked = data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.TWO, LevelTypes.ENDLESS));
            return isUnlocked ? GAME_CENTER_ACHIEVEMENT_COMPLETE : GAME_CENTER_ACHIEVEMENT_INITIAL;
        }

        // Endless Storm: Unlock Chapter 3 Endless Level
        private static bool ShouldUnlockEndlessStorm(SaveData data) {
            return data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.THREE, LevelTypes.ENDLESS));
        }

        private static int GetProgressForEndlessStorm(SaveData data) {
            bool isUnlocked = data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.THREE, LevelTypes.ENDLESS));
            return isUnlocked ? GAME_CENTER_ACHIEVEMENT_COMPLETE : GAME_CENTER_ACHIEVEMENT_INITIAL;
        }

        // Endless Battle: Unlock Chapter 4 Endless Level
        private static bool ShouldUnlockEndlessBattle(SaveData data) {
            return data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.FOUR, LevelTypes.ENDLESS));
        }

        private static int GetProgressForEndlessBattle(SaveData data) {
            bool isUnlocked = data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.FOUR, LevelTypes.ENDLESS));
            return isUnlocked ? GAME_CENTER_ACHIEVEMENT_COMPLETE : GAME_CENTER_ACHIEVEMENT_INITIAL;
        }

        // Endless Villains: Unlock Chapter 5 Endless Level
        private static bool ShouldUnlockEndlessVillains(SaveData data) {
            return data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.FIVE, LevelTypes.ENDLESS));
        }

        private static int GetProgressForEndlessVillains(SaveData data) {
            bool isUnlocked = data.GetIsLevelUnlocked(LevelUtils.ChapterAndLevelToString(Chapter.FIVE, LevelTypes.ENDLESS));
            return isUnlocked ? GAME_CENTER_ACHIEVEMENT_COMPLETE : GAME_CENTER_ACHIEVEMENT_INITIAL;
        }

        // Master of the Omnitrix: Get 3 Star Rating on every standard level
        private static bool ShouldUnlockMasterOfTheOmnitrix(SaveData data) {
            for (int i = 0; i < Globals.Chapters.Length; i++) {
                for (int j = 0; j < Globals.LevelTypes.Length; j++) {
                    Chapter chapter = Globals.Chapters[i];
                    LevelTypes levelType = Globals.LevelTypes[j];
                    string level = LevelUtils.ChapterAndLevelToString(chapter, levelType);
                    // Every pairing of chapter and level type counts as a level here, and the
                    // first one without three stars makes the check false.
                    if (data.GetLevelRating(level) != LevelRating.THREE_STARS)
                        return false;
                }
            }
            return true;
        }

        private static int GetProgressForMasterOfTheOmnitrix(SaveData data) {
            int levelsWith3Stars = 0;
            for (int i = 0; i < Globals.Chapters.Length; i++) {
                for (int j = 0; j < Globals.LevelTypes.Length; j++) {
                    Chapter chapter = Globals.Chapters[i];
                    LevelTypes levelType = Globals.LevelTypes[j];
                    string level = LevelUtils.ChapterAndLevelToString(chapter, levelType);
                    if (data.GetLevelRating(level) == LevelRating.THREE_STARS)
                        levelsWith3Stars++;
                }
            }
            // Levels are counted as the product of the two list lengths; e.g. 4 chapters and 2
            // level types give 8 levels, and 6 levels at three stars give 6 / 8 × 100 = 75.
            int levelsTotal = Globals.Chapters.Length * Globals.LevelTypes.Length;
            return Mathf.FloorToInt((levelsWith3Stars / (float)levelsTotal) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Say Cheese: Unlock all Voice Actor Heads
        private static bool ShouldUnlockSayCheese(SaveData data) {
            foreach (SelfieModeHeads head in Globals.SelfieModeHeads) {
                if (!data.GetIsHeadUnlocked(head))
                    return false;
            }
            return true;
        }

        private static int GetProgressForSayCheese(SaveData data) {
            int unlockedHeads = 0;
            foreach(SelfieModeHeads head in Globals.SelfieModeHeads) {
                if (data.GetIsHeadUnlocked(head))
                    unlockedHeads++;
            }
            // Counts unlocked heads over Globals.SelfieModeHeads, in the same way as the other
            // collection achievements.
            return Mathf.FloorToInt((unlockedHeads / (float)Globals.SelfieModeHeads.Length) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Photo-Fabulous: Unlock all Selfie Mode Filters
        private static bool ShouldUnlockPhotoFabulous(SaveData data) {
            foreach (SelfieModeFilters filter in Globals.SelfieModeFilters) {
                if (!data.GetIsFilterUnlocked(filter))
                    return false;
            }
            return true;
        }

        private static int GetProgressForPhotoFabulous(SaveData data) {
            int unlockedFilters = 0;
            foreach(SelfieModeFilters filter in Globals.SelfieModeFilters) {
                if (data.GetIsFilterUnlocked(filter))
                    unlockedFilters++;
            }
            // Counts unlocked filters over Globals.SelfieModeFilters; e.g. 2 of 8 unlocked gives
            // 25.
            return Mathf.FloorToInt((unlockedFilters / (float)Globals.SelfieModeFilters.Length) * GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Weekly Warrior: Complete 25 Weekly Missions
        private static bool ShouldUnlockWeeklyWarrior(SaveData data) {
            // The target of 25 must match the divisor in GetProgressForWeeklyWarrior.
            return data.GetNumWeeklyMissionsCompleted() >= 25;
        }

        private static int GetProgressForWeeklyWarrior(SaveData data) {
            // The count can pass the target, so Min caps the result at 100; e.g. 30 missions give
            // 30 / 25 × 100 = 120, which becomes 100, while 5 missions give 20.
            return Mathf.Min(Mathf.FloorToInt((data.GetNumWeeklyMissionsCompleted() / 25f) * GAME_CENTER_ACHIEVEMENT_COMPLETE), GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // Every-day Hero: Complete 50 Daily Missions
        private static bool ShouldUnlockEverydayHero(SaveData data) {
            return data.GetNumDailyMissionsCompleted() >= 50;
        }

        private static int GetProgressForEverydayHero(SaveData data) {
            // Capped at 100 the same way; e.g. 25 daily missions give 50, and 75 give 150, which
            // becomes 100.
            return Mathf.Min(Mathf.FloorToInt((data.GetNumDailyMissionsCompleted() / 50f) * GAME_CENTER_ACHIEVEMENT_COMPLETE), GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }

        // 100: Complete 100 Daily Missions
        private static bool ShouldUnlockEltanix0(SaveData data) {
            // Uses the same daily-mission counter as EverydayHero with a higher target, so this
            // one can only unlock once that one already has.
            return data.GetNumDailyMissionsCompleted() >= 100;
        }

        private static int GetProgressForEltanix0(SaveData data) {
            // Each completed mission adds one percent; e.g. 50 missions give 50, and anything past
            // 100 is capped at 100.
            return Mathf.Min(Mathf.FloorToInt((data.GetNumDailyMissionsCompleted() / 100f) * GAME_CENTER_ACHIEVEMENT_COMPLETE), GAME_CENTER_ACHIEVEMENT_COMPLETE);
        }
    }
}
