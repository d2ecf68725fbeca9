/*
 * Drives the one-player mode through Play: each test boots a fresh save, enters GameOne at a
 * chosen LEVEL, waits for GameManager.Progress to reach a phase and taps, then checks log lines,
 * PlayerPrefs and popups. The tests fix the phases: a tap at -1 does nothing, a tap at 0 fails as
 * too early, and a tap at 1 wins and records the reaction time in AssetContainer._GameOneTimeList.
 */
using UnityEngine;
using Xunit;

public class GameOneTests
{
    /// <summary>
    /// From the menu into GameOne at the given level, as a run that has reached it; the first
    /// game's tutorial is closed unless asked otherwise.
    /// </summary>
    static void Start(int level = 1, bool closeTutorial = true)
    {
        Play.Boot();
        Play.Press("GoToGameOne");
        // LEVEL is written after the press, while the scene change is still running;
        // StartOnePlayerLoadsANewRunAfterTheTransition shows that a LEVEL saved before the press
        // is not the level played, so these two lines must stay in this order.
        PlayerPrefs.SetInt("LEVEL", level);
        Assert.True(Play.Until(() => GameManager._instance != null));
        Play.Wait(Play.Frame);
        if (closeTutorial)
        {
            // A freshly booted save opens the tutorial popup, and while it is open a tap leaves
            // Progress unchanged, so most tests close it here.
            Play.Press("CloseGamePopUP");
        }
    }

    static void Until(int progress)
    {
        Assert.True(Play.Until(() => GameManager._instance.Progress == progress));
    }

    static float CameraSize()
    {
        return Object.FindObjectsOfType<Camera>()[0].orthographicSize;
    }

    [Fact]
    public void WinAtTheCueRecordsTheReactionTimeAndOpensTheNextLevel()
    {
        Start();
        Until(1);
        Play.Wait(0.2f);
        // The tap comes 0.2 s after the cue; the recorded time may be up to two frames more than
        // that.
        Play.Press("TogglecCharacter");

        Assert.InRange(AssetContainer._instance._GameOneTimeList[0], 0.2f, 0.2f + 2 * Play.Frame);
        Play.Wait(1.0f);
        // Sampled 1.0 s and 1.2 s after the tap, the camera shrinks from 320.36 to 317.36 in
        // between, so the zoom is still running at both times.
        Assert.Equal(320.36f, CameraSize(), 3);
        Play.Wait(0.2f);
        Assert.Equal(317.36f, CameraSize(), 3);
        Assert.True(Play.Until(() => Play.Lines.FindAll(l => l == "scene GameOne").Count == 2));
        Assert.True(Play.Saw("[SoundManager] plays _EffectClip"));
        Assert.True(Play.Saw("[EnemyAnimator] plays EnemyDie"));
        Assert.True(Play.Saw("[MainCharFinishSpeechBubbleTex] text \"YOU ARE TOO SLOW\""));
        Assert.False(Play.Saw("FAIL_ToLate"));
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL", 0));
        Play.Wait(0.1f);
        Assert.True(Play.Saw("[StageTex_1] text \"STAGE2\""));
    }

    [Fact]
    public void EarlyTapTurnsTheHeroToStoneAndSavesTheBestLevel()
    {
        Start();
        Until(0);
        Play.Press("TogglecCharacter");

        Assert.True(Play.Until(() => UIManager._instance.FAIL_POPUP.gameObject.activeSelf));
        Assert.True(Play.Saw("[MainCharacterImage] sprite Fail_ToEarlySprite[2]"));
        Assert.True(Play.Saw("[SoundManager] plays _StoneClip_2"));
        Assert.True(Play.Saw("[MainCharAnimator] plays MainCharToEarly"));
        // With no BESTLEVEL saved, level 1 beats the default 0, so it is stored and submitted;
        // BestLevelIsKeptWhenNotBeaten covers the opposite case.
        Assert.True(Play.Saw("leaderboard: 1 submitted"));
        Assert.Equal(1, PlayerPrefs.GetInt("BESTLEVEL", 0));
        Assert.False(Play.Saw("FAIL_ToLate"));
        Assert.False(Play.Saw("COME ON!"));

        Play.Press("GoToMain");
        Assert.Equal(2, Play.Lines.FindAll(l => l == "scene Main").Count);
    }

    [Fact]
    public void NoTapWithinTheWindowLetsTheEnemyStrike()
    {
        Start();
        Until(1);

        // With no tap after the cue the enemy strikes: the fail popup opens and the enemy parent
        // ends at x = -500.
        Assert.True(Play.Until(() => UIManager._instance.FAIL_POPUP.gameObject.activeSelf));
        Assert.True(Play.Saw("FAIL_ToLate"));
        Assert.Equal(-500, UIManager._instance.EnemyCharacterParent.transform.localPosition.x);
        Assert.True(Play.Saw("[MainCharAnimator] plays MainCharToLate"));
        Assert.True(Play.Saw("[MainCharacterImage] hidden"));
        Assert.True(Play.Saw("[EnemyCharFinishSpeechBubbleTex] text \"YOU ARE TOO SLOW\""));
        Assert.Equal(1, PlayerPrefs.GetInt("BESTLEVEL", 0));
    }

    [Fact]
    public void BossStageShowsTheBannerAndTypesBothCards()
    {
        Start(5);
        Until(0);

        // Log lines write newlines as \n, so the expected card texts are escaped the same way
        // before exact matching with IndexOf.
        string boss = TextData.GetBossRadeTex(5).Replace("\n", "\\n");
        string hero = TextData.GetBossRadeMainCharTex().Replace("\n", "\\n");
        int banner = Play.Lines.IndexOf("[BossRadeOb] shown");
        int first = Play.Lines.IndexOf("[BossRade_EnemyIntroduceTex] text \"N\"");
        int card = Play.Lines.IndexOf("[BossRade_EnemyIntroduceTex] text \"" + boss + "\"");
        int heroCard = Play.Lines.IndexOf("[BossRade_MainCharIntroduceTex] text \"" + hero + "\"");
        int start = Play.Lines.LastIndexOf("[StartOb] shown");
        Assert.True(Play.Saw("[SoundManager] plays _BossRadeClip"));
        // The indexes must rise in this order: banner, a typed-out N, full enemy card, full hero
        // card, then the last Start banner, so both cards are typed out before play begins.
        Assert.True(banner >= 0 && banner < first && first < card && card < heroCard && heroCard < start);
        Assert.True(Play.Saw("[Main Camera] plays Camera_RightToLeft"));
        Assert.True(Play.Saw("[BackgroundAnimator] plays BackgroundWhite"));
        Assert.False(Play.Saw("[StageOb] shown"));

        Until(1);
        Play.Press("TogglecCharacter");
        Assert.True(Play.Saw("achievement unlocked: LEVEL_5_CLEAR"));
    }

    [Fact]
    public void TutorialBlocksTapsAndClearingLevel25EndsTheRun()
    {
        // Level 25 with the tutorial left open; this first play also unlocks FIRSTPLAY and sets
        // FIRST to 2.
        Start(25, false);
        Assert.True(Play.Saw("achievement unlocked: FIRSTPLAY"));
        Assert.Equal(2, PlayerPrefs.GetInt("FIRST", 0));
        Until(0);
        Assert.True(UIManager._instance.TUTORIAL_POPUP.gameObject.activeSelf);
        // A tap while the tutorial is open leaves Progress at 0 instead of failing.
        Play.Press("TogglecCharacter");
        Assert.Equal(0, GameManager._instance.Progress);
        Assert.True(Play.Saw("text \"Name:The SkyMachine, Cyclone\\nAttack: 90000"));

        Play.Press("CloseGamePopUP");
        Until(1);
        Play.Press("TogglecCharacter");
        // Clearing level 25 opens the all-clear popup, submits and saves 25 as best, and puts
        // LEVEL back to 1.
        Assert.True(Play.Until(() => UIManager._instance.ALLCLEAR_POPUP.gameObject.activeSelf));
        Assert.True(Play.Saw("achievement unlocked: ALLCLEAR"));
        Assert.True(Play.Saw("leaderboard: 25 submitted"));
        Assert.Equal(25, PlayerPrefs.GetInt("BESTLEVEL", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("LEVEL", 0));
    }

    [Fact]
    public void ReactionTimeIsTheSameAtAFrameRateOverAThousand()
    {
        Start();
        Until(1);
        // 200 steps of 0.5 ms add 0.1 s; the recorded time is 0.1 s plus the one frame of the
        // press, about 0.1167, so it follows elapsed time rather than the number of frames.
        for (int i = 0; i < 200; i++)
        {
            Engine.Step(0.0005f);
        }
        Play.Press("TogglecCharacter");

        Assert.Equal(0.1f + Play.Frame, AssetContainer._instance._GameOneTimeList[0], 3);
    }

    [Fact]
    public void TapsDuringTheIntroAndAfterTheDecisionDoNothing()
    {
        Start();
        Play.Press("TogglecCharacter");
        Assert.Equal(-1, GameManager._instance.Progress);
        Assert.False(Play.Saw("FAIL_ToEarly"));

        Until(1);
        // Only the first of two taps after the cue counts: one time is recorded and WIN is logged
        // once.
        Play.Press("TogglecCharacter");
        Play.Press("TogglecCharacter");
        Assert.Single(AssetContainer._instance._GameOneTimeList);
        Assert.Single(Play.Lines.FindAll(l => l == "WIN"));
    }

    [Fact]
    public void BestLevelIsKeptWhenNotBeaten()
    {
        Start();
        // BESTLEVEL 3 is higher than the level about to be lost, so it is kept and nothing is
        // submitted.
        PlayerPrefs.SetInt("BESTLEVEL", 3);
        Until(0);
        Play.Press("TogglecCharacter");

        Assert.True(Play.Until(() => UIManager._instance.FAIL_POPUP.gameObject.activeSelf));
        Assert.Equal(3, PlayerPrefs.GetInt("BESTLEVEL", 0));
        Assert.False(Play.Saw("leaderboard: 1 submitted"));
    }

    [Fact]
    public void EnemyStrikeTwoPlaysMirroredOnItsOwnSide()
    {
        Start();
        // Starts the second enemy strike directly by name, outside a round; its parent is mirrored
        // to x scale -1 while the first strike's parent stays at 1.
        EffectManager._instance.StartCoroutine("E_CoEffectTwo");

        Assert.Equal(-1, EffectManager._instance.Effect_2_Parent.transform.localScale.x);
        Assert.Equal(1, EffectManager._instance.Effect_1_Parent.transform.localScale.x);
        Assert.True(Play.Saw("[Effect_2_GameObject] shown"));
        Assert.True(Play.Until(() => Play.Saw("[MainCharAnimator] plays MainCharToLate")));
    }
}
