/*
 * Small option sets for the ParadoxNotion namespace: comparison and arithmetic operations, mouse,
 * key and trigger event kinds, play direction, and a two-value status.
 */
namespace ParadoxNotion
{
    public enum CompactStatus
    {
        /// <summary>
        /// Failure is declared first, so it is the value 0 and the default of an unset
        /// CompactStatus.
        /// </summary>
        Failure,
        Success
    }

    public enum CompareMethod
    {
        EqualTo,
        GreaterThan,
        LessThan,
        GreaterOrEqualTo,
        LessOrEqualTo
    }

    public enum MouseClickEvent
    {
        MouseDown,
        MouseUp
    }

    public enum MouseInteractionTypes
    {
        MouseEnter,
        MouseExit,
        MouseOver
    }

    public enum OperationMethod
    {
        Set,
        Add,
        Subtract,
        Multiply,
        Divide
    }

    public enum PlayDirections
    {
        Forward,
        Backward,
        Toggle
    }

    public enum PressTypes
    {
        Down,
        Up,
        Pressed
    }

    public enum TriggerTypes
    {
        TriggerEnter,
        TriggerExit,
        TriggerStay
    }
}
