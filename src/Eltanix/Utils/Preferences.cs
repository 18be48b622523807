/*
 * Four preference keys, numbered by position from AR_ENABLED at 0.
 */
namespace Eltanix.Utils
{
    public enum Preferences
    {
        AR_ENABLED,
        AUTO_ATTACK_ENABLED,
        MUSIC_ENABLED,
        SFX_ENABLED,
    }
}
