// Stand-in for the game-services plug-in (leaderboard and achievements behind a sign-in), which
// cannot be had here: it keeps the best score and the unlocked achievements in memory and prints
// what the service would show.
using System.Collections.Generic;
using UnityEngine;

public static class GameNetworkManager
{
    static int best;
    static readonly List<string> unlocked = new List<string>();

    public static void submitScore(int score)
    {
        if (score > best)
        {
            best = score;
        }
        Debug.Log("leaderboard: " + score + " submitted");
    }

    public static void showLeaderBoard(string id)
    {
        Debug.Log("leaderboard " + id + ": best " + best);
    }

    public static void unlockAchievement(string id)
    {
        if (!unlocked.Contains(id))
        {
            unlocked.Add(id);
        }
        Debug.Log("achievement unlocked: " + id);
    }

    public static void showAchievements()
    {
        Debug.Log("achievements: " + string.Join(", ", unlocked));
    }
}
