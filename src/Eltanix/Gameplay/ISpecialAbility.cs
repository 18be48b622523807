/*
 * Contract for an ability that exposes a read-only float Cooldown.
 */
namespace Eltanix.Gameplay
{
    public interface ISpecialAbility
    {
        float Cooldown { get; }
    }
}
