/*
 * Two outcomes, FAILURE at 0 and SUCCESS at 1.
 */
namespace Eltanix.Gameplay
{
    public enum GameStates
    {
        FAILURE,
        SUCCESS,
    }
}
