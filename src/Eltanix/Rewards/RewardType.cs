/*
 * Four reward kinds, numbered by position from CAMERA_FILTER at 0.
 */
namespace Eltanix.Rewards
{
    public enum RewardType
    {
        CAMERA_FILTER,
        SELFIE_MODE_HEAD,
        NUM_BOOSTERS,
        NUM_OMNITRIX_TOKENS,
    }
}
