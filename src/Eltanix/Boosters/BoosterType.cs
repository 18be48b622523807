namespace Eltanix.Boosters
{
    public enum BoosterType
    {
        DAMAGE,
        DEFENSE,
        ENERGY,
        SPEED,
        CURRENCY,
    }
}
