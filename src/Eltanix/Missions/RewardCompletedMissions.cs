/*
 * Turns finished missions into save-data rewards. ClaimRewards walks the objects tagged
 * MissionTracker and asks each mission to claim; the mission checks its condition and claimed
 * flag, then calls back into the ClaimRewardUsing overload that matches its type. XmlMission
 * rewards are applied by reward type directly on Globals.SaveData, while Mission rewards are
 * looked up by GUID in the RewardCollection and applied by the asset. CleanupMissions moves the
 * same tagged objects into the active scene.
 */
using Eltanix.Boosters;
using Eltanix.Rewards;
using Eltanix.SelfieMode;
using Eltanix.XML;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Eltanix.Missions
{
    public class RewardCompletedMissions : MonoBehaviour
    {
        #region Serialize Fields

        [SerializeField]
        [Tooltip ("Reference to RewardCollection of all rewards")]
        private RewardCollection m_allRewards;

        /// <summary>
        /// This is the fallback payout when a filter or head reward finds nothing left to unlock.
        /// </summary>
        [Tooltip ("The number of Omnitrix tokens awarded if all filters/heads are unlocked")]
        [SerializeField]
        private int m_numOmnitrixTokens;
        #endregion

        #region Public

        /// <summary>
        /// Claims rewards for any completed missions.
        /// </summary>
        public void ClaimRewards ()
        {
            // The tag search returns only active objects, so disabled trackers get no reward.
            GameObject[] gameObjects = GameObject.FindGameObjectsWithTag ("MissionTracker");

            foreach (GameObject gameObject in gameObjects)
            {
                MissionGoalsInfo missionGoalsInfo = gameObject.GetComponent <MissionGoalsInfo> ();
                bool isDailyOrWeeklyPreviouslyFetched;

                if (missionGoalsInfo)
                {
                    // Only daily and weekly trackers are skipped. An object without
                    // MissionGoalsInfo falls through and is still processed if it has a
                    // MissionSource.
                    isDailyOrWeeklyPreviouslyFetched = missionGoalsInfo.LevelGoal == MissionGoals.DAILY || missionGoalsInfo.LevelGoal == MissionGoals.WEEKLY;

                    if (isDailyOrWeeklyPreviouslyFetched)
                    {
                        continue;
                    }
                }

                MissionSource missionSource = gameObject.GetComponent <MissionSource> ();

                // For Mission and XmlMission, GetRewardFor does nothing when the condition is
                // unsatisfied or already claimed. Calling ClaimRewards twice therefore pays each
                // mission instance at most once.
                if (missionSource && missionSource.Mission != null)
                {
                    missionSource.Mission.GetRewardFor (this);
                }
            }
        }

        /// <summary>
        /// Moves all GameObjects tagged as Mission Trackers to the active scene as a workaround to prevent
        /// Destroy()ing MissionTrackers along with the scenes (Unity bug).
        /// </summary>
        public void CleanupMissions ()
        {
            // Each tagged object is moved into the scene that is active when this is called. Unity
            // moves only root GameObjects this way.
            Scene currentScene = SceneManager.GetActiveScene ();
            GameObject[] missions = GameObject.FindGameObjectsWithTag ("MissionTracker");

            foreach (GameObject mission in missions)
            {
                SceneManager.MoveGameObjectToScene (mission, currentScene);
            }
        }

        /// <summary>
        /// Claim a reward using a specified XmlMission.
        /// </summary>
        /// <param name="mission">Mission.</param>
        public void ClaimRewardUsing (XmlMission mission)
        {
            // A reward type not listed here has no effect, but XmlMission.GetRewardFor still marks
            // the reward claimed afterwards.
            switch (mission.Reward.RewardType)
            {
                case RewardType.CAMERA_FILTER:
                    {
                        SelfieModeFilters newFilterToUnlock;

                        // If a filter is still locked, the next one is unlocked. Otherwise the
                        // fallback is paid: with m_numOmnitrixTokens at 50 and 120 tokens saved,
                        // the total becomes 170.
                        if (Globals.SaveData.GetNextLockedFilter (out newFilterToUnlock))
                        {
                            Globals.SaveData.SetIsFilterUnlocked (newFilterToUnlock, true);
                        }
                        else
                        {
                            Globals.SaveData.NumOmnitrixTokens += m_numOmnitrixTokens;
                        }

                        break;
                    }

                case RewardType.NUM_BOOSTERS:
                    {
                        // Both nullable fields must have values. The ?? operators below only
                        // unwrap them. With 3 saved boosters of the type and NumBoosters at 2, the
                        // saved count becomes 5.
                        if (mission.Reward.BoosterType != null && mission.Reward.NumBoosters != null)
                        {
                            BoosterType boosterType = mission.Reward.BoosterType ?? BoosterType.CURRENCY;
                            int numBoosters = mission.Reward.NumBoosters ?? 0;

                            Globals.SaveData.SetNumPurchasedBoostersOfType (
                                boosterType,
                                Globals.SaveData.GetNumPurchasedBoostersOfType (boosterType) + numBoosters);
                        }

                        break;
                    }

                case RewardType.NUM_OMNITRIX_TOKENS:
                    {
                        // A missing token count leaves the total unchanged. Otherwise the count is
                        // added, so 40 plus 15 gives 55.
                        if (mission.Reward.NumOmnitrixTokens != null)
                        {
                            int tokens = mission.Reward.NumOmnitrixTokens ?? 0;
                            Globals.SaveData.NumOmnitrixTokens += tokens;
                        }

                        break;
                    }

                case RewardType.SELFIE_MODE_HEAD:
                    {
                        SelfieModeHeads newHeadToUnlock;

                        // Works like the filter case, but with heads: the next locked head is
                        // unlocked, or the fallback tokens are paid if none remain.
                        if (Globals.SaveData.GetNextLockedHead (out newHeadToUnlock))
                        {
                            Globals.SaveData.SetIsHeadUnlocked (newHeadToUnlock, true);
                        }
                        else
                        {
                            Globals.SaveData.NumOmnitrixTokens += m_numOmnitrixTokens;
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Claims a reward using a specified mission.
        /// </summary>
        /// <param name="mission">Mission.</param>
        public void ClaimRewardUsing (Mission mission)
        {
            RewardAsset reward;

            // If the GUID is not found in m_allRewards, nothing is applied, yet the calling
            // Mission still sets its claimed flag.
            if (m_allRewards.TryGetRewardAsset (mission.RewardAssetGuid, out reward))
            {
                reward.ApplyReward ();
            }
        }
        #endregion
    }
}
