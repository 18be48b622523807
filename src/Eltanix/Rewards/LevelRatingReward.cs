/*
 * A reward that raises the level rating by one on the IntermediateLevelRating attached to the
 * Results-tagged object.
 */
namespace Eltanix.Rewards
{
    using Eltanix.Levels;
    using UnityEngine;

    [CreateAssetMenu(fileName = "Level Rating Reward", menuName = "Ben 10/Rewards/Level Rating")]
    public class LevelRatingReward : RewardAsset
    {
        public override void ApplyReward()
        {
            GameObject resultsScreen = GameObject.FindGameObjectWithTag("Results");

            // With no such object or component, the reward does nothing.
            if (resultsScreen)
            {
                IntermediateLevelRating rating = resultsScreen.GetComponent<IntermediateLevelRating>();

                if ( rating )
                {
                    rating.IncrementRating();
                }
            }
        }
    }
}
