public enum DeviceType
{
    High,
    Low,
}
