namespace Eltanix.Audio
{
    public enum AudioType
    {
        MUSIC,
        SFX,
    }
}
