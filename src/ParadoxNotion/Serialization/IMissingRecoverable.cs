/*
 * A contract for an object that exposes a readable and writable missing type name and recovery
 * state string.
 */
namespace ParadoxNotion.Serialization
{
    public interface IMissingRecoverable
    {
        string missingType { get; set; }
        string recoveryState { get; set; }
    }
}
