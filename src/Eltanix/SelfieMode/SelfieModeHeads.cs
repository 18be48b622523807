/*
 * Twenty heads: ten plain ones at 0 to 9, then ten CLASSIC_ ones at 10 to 19, where each classic
 * form sits ten above its plain name, e.g. XLR8 is 9 and CLASSIC_XLR8 is 19.
 */
namespace Eltanix.SelfieMode
{
    public enum SelfieModeHeads
    {
        CANNONBOLT,
        DIAMONDHEAD,
        FOUR_ARMS,
        GREY_MATTER,
        HEATBLAST,
        OVERFLOW,
        SHOCK_ROCK,
        STINKFLY,
        WILDVINE,
        XLR8,
        CLASSIC_CANNONBOLT,
        CLASSIC_DIAMONDHEAD,
        CLASSIC_FOUR_ARMS,
        CLASSIC_GREY_MATTER,
        CLASSIC_HEATBLAST,
        CLASSIC_OVERFLOW,
        CLASSIC_UPGRADE,
        CLASSIC_STINKFLY,
        CLASSIC_WILDVINE,
        CLASSIC_XLR8,
    }
}
