/*
 * Twelve trigger kinds, numbered by position from AND at 0 through TIME_ATTACK at 11.
 */
namespace Eltanix.Triggers
{
    public enum TriggerType
    {
        AND,
        OR,
        TRUE,
        FALSE,
        COMBO,
        DEFEAT_ENEMIES_IN_WAVE,
        ENEMIES_DEFEATED,
        ENEMIES_DEFEATED_AS_ALIEN,
        SPECIFIC_ENEMIES_DEFEATED,
        OMNITRIX_TOKEN,
        TIMED,
        TIME_ATTACK,
    }
}
