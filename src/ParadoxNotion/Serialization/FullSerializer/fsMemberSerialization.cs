/*
 * Names three member serialization modes; OptIn is declared first, so it is the zero default.
 */
namespace ParadoxNotion.Serialization.FullSerializer
{
    public enum fsMemberSerialization
    {
        OptIn,
        OptOut,
        Default
    }
}
