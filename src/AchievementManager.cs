/// <summary>
/// Unlocks achievements with the game services; each type's name is its id.
/// </summary>
public static class AchievementManager
{
    public enum ACHIEVEMENT_TYPE
    {
        FIRSTPLAY,
        LEVEL_5_CLEAR,
        LEVEL_10_CLEAR,
        LEVEL_20_CLEAR,
        ALLCLEAR
    }

    public static void CheckAchievement(ACHIEVEMENT_TYPE type)
    {
        GameNetworkManager.unlockAchievement(type.ToString());
    }
}
