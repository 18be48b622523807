/// <summary>
/// Integer-backed audio setup modes: source positioning, bank preparation, and value scope.
/// </summary>
public enum MultiPositionType : int
{
    MultiPositionType_SingleSource = 0,
    MultiPositionType_MultiSources = 1,
    MultiPositionType_MultiDirections = 2
}

/// <summary>
/// Shares the values 0–2 with MultiPositionType, so a cast pairs SingleSource with Simple_Mode, and
/// so on.
/// </summary>
public enum MultiPositionTypeLabel : int
{
    Simple_Mode = 0,
    Large_Mode = 1,
    MultiPosition_Mode = 2
}

public enum PreparationType : int
{
    Preparation_Load = 0,
    Preparation_Unload = 1,
    Preparation_LoadAndDecode = 2,
}

public enum RTPCValue_type : int
{
    RTPCValue_Default = 0,
    RTPCValue_Global = 1,
    RTPCValue_GameObject = 2,
    RTPCValue_PlayingID = 3,
    RTPCValue_Unavailable = 4,
}
