/*
 * Names fifteen achievements; with no explicit values each takes its position, so BEN_100 is 0 and
 * WEEKLY_WARRIOR is 14.
 */
namespace Eltanix.GameCenter
{
    public enum Achievement
    {
        BEN_100,
        BOSS_BADDIE_BEATDOWN,
        ENDLESS_BATTLE,
        ENDLESS_CIRCUS,
        ENDLESS_STORM,
        ENDLESS_SWARM,
        ENDLESS_VILLAINS,
        EVERYDAY_HERO,
        MASTER_OF_THE_OMNITRIX,
        OMNI_ENHANCED,
        OMNITRICKED_OUT,
        PHOTO_FABULOUS,
        POWERED_UP,
        SAY_CHEESE,
        WEEKLY_WARRIOR,
    }
}
