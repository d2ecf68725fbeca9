/// <summary>
/// Per-level settings of the one-player game.
/// </summary>
public static class StageData
{
    /// <summary>
    /// The strike window in seconds: 1.0 at level 1 and 0.025 less for each level after it, so 0.4
    /// at level 25.
    /// </summary>
    public static float Get(int level)
    {
        return 1.0f - 0.025f * (level - 1);
    }
}
