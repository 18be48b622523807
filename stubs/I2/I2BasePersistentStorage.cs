// Stand-in for I2 Localization's persistent-storage base class (only subclassed by src; nothing calls into it).
namespace I2.Loc
{
    public class I2BasePersistentStorage { }
}
