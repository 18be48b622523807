/// <summary>
/// Levels start at 1, and All equals Message | Error (1 | 2 = 3).
/// </summary>
public enum ErrorLevel : int
{
    ErrorLevel_Message = 1,
    ErrorLevel_Error = 2,
    ErrorLevel_All = 3
}
