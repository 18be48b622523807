/*
 * Wraps one GameEvents value, set in the constructor and read-only from outside.
 */
namespace Eltanix.Events
{
    public class Message
    {
        public GameEvents Type { get; private set; }

        public Message(GameEvents type)
        {
            Type = type;
        }
    }
}
