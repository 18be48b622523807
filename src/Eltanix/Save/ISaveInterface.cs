/*
 * Loads and saves SaveData, each call reporting success as a bool.
 */
namespace Eltanix.Save
{
    public interface ISaveInterface
    {
        bool Load(out SaveData data);
        bool Save(SaveData data);
    }
}
