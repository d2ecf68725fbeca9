/*
 * Plays the two-player mode: each round waits for Game2PManager.Progress, one side taps, and the
 * round is over once a new Game2PManager instance replaces the old one. A tap at Progress 1 scores
 * for the tapper and a tap at 0 scores for the other side; three points win the match and return
 * to the menu.
 */
using UnityEngine;
using Xunit;

public class GameTwoTests
{
    /// <summary>
    /// Taps when the round reaches the given progress, then waits for the next round or the menu.
    /// </summary>
    static void Round(string button, int progress)
    {
        // Holds the current round's instance so the wait below can spot its replacement.
        Game2PManager round = Game2PManager._instance;
        Assert.True(Play.Until(() => round.Progress == progress));
        Play.Press(button);
        Assert.True(Play.Until(() => Game2PManager._instance != round));
        Play.Wait(Play.Frame);
    }

    static void Begin()
    {
        Play.Boot();
        // SCORE_1 is set to 2 before the match, yet the tests end with 3 after a left win and 0
        // after two right points, so the stored value is not carried into the match.
        PlayerPrefs.SetInt("SCORE_1", 2);
        Play.Press("GoToGameTwo");
        Assert.True(Play.Until(() => Game2PManager._instance != null));
        Play.Wait(Play.Frame);
    }

    [Fact]
    public void FirstToThreeWinsTheMatch()
    {
        Begin();
        Assert.True(Play.Saw("[ScoreTex_1] text \"0-0\""));
        Assert.True(Play.Until(() => Game2PManager._instance.Progress == 1));
        Assert.True(Play.Saw("[MainCharacterSpeechBubbleImage] shown"));
        Assert.True(Play.Saw("[EnemyCharacterSpeechBubbleImage] shown"));
        Assert.True(Play.Saw("[MainCharacterSpeechTex] text \"COME ON!\""));
        Assert.True(Play.Saw("[EnemyCharacterSpeechTex] text \"COME ON!\""));
        Assert.Equal(356.36f, Object.FindObjectsOfType<Camera>()[0].orthographicSize, 3);

        Round("TogglecCharacter_L", 1);
        // A tap on the first frame of Progress 1 records one frame as the reaction time.
        Assert.Equal(Play.Frame, AssetContainer._instance._GameOneTimeList[0], 3);
        Assert.True(Play.Saw("[SoundManager] plays _EffectClip"));
        Assert.True(Play.Saw("[PlayerOneScoreImage[0]] sprite ScoreFailSprite"));
        Assert.True(Play.Saw("[ScoreTex_1] text \"1-0\""));
        // The scene-close animation starts only after the score icon changes.
        Assert.True(Play.Lines.IndexOf("[SceneChangeAnimator] plays SceneClose") > Play.Lines.IndexOf("[PlayerOneScoreImage[0]] sprite ScoreFailSprite"));
        // A right tap before the cue gives the left its second point.
        Round("ToggleCharacter_R", 0);
        Assert.True(Play.Saw("[EnemyCharacterImage] sprite Fail_ToEarlySprite_2[2]"));
        Assert.True(Play.Saw("[ScoreTex_1] text \"2-0\""));
        Assert.False(Play.Saw("WIN!!"));
        Round("TogglecCharacter_L", 1);

        Assert.True(Play.Saw("[FinishGameTex_1] text \"PLAYER 1 WIN!!\""));
        Assert.Equal(2, Play.Lines.FindAll(l => l == "scene Main").Count);
        Assert.Equal(3, PlayerPrefs.GetInt("SCORE_1", 0));
    }

    [Fact]
    public void RightWinsAtTheCueAndALeftEarlyTapScoresForTheRight()
    {
        Begin();
        Round("ToggleCharacter_R", 1);
        Assert.True(Play.Saw("[MainCharAnimator] plays MainCharToLate"));
        Assert.True(Play.Saw("[ScoreTex_1] text \"0-1\""));
        Round("TogglecCharacter_L", 0);
        Assert.True(Play.Saw("[MainCharacterImage] sprite Fail_ToEarlySprite_1[2]"));
        Assert.True(Play.Saw("[ScoreTex_1] text \"0-2\""));
        Assert.Equal(0, PlayerPrefs.GetInt("SCORE_1", -1));
    }
}
