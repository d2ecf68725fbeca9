/// <summary>
/// Shared enums.
/// </summary>
public static class E
{
    /// <summary>
    /// The game popup that is open; taps count only while it is NULL.
    /// </summary>
    public enum GAMEPOPUPTYPE
    {
        NULL,
        TUTORIAL,
        FAIL,
        ALLCLEAR
    }
}
