/*
 * Pickup kinds: NONE at 0, then energy at 1 and tokens at 2.
 */
namespace Eltanix.Pickups
{
    public enum PickupType
    {
        NONE,
        OMNITRIX_ENERGY,
        OMNITRIX_TOKENS,
    }
}
