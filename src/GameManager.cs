/*
 * Runs one stage of a reaction-timing duel. Start reads the level from PlayerPrefs, loads that
 * level's enemy lines and time limit, and starts a chain of coroutines: CoStartGame (or CoBossRade
 * on boss levels) leads to CoStartSpeech, which then starts CoFinalSpeech_Enemy. The shared
 * Progress field holds the phase of the round, and TogglecCharacter reads it on each tap to choose
 * between an early fail and a win. CoFinalSpeech_Enemy reads it after the time limit to detect a
 * late fail. The public WinAnimationFinish and Fail_ToLateAnimationFinish play the ending, then
 * either reload the scene at the next level or open a result popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Audio;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it refers to the live instance only while this
    /// object exists.
    /// </summary>
    public static GameManager _instance;
    void Awake()
    {
        _instance = this;
    }
    void OnDestroy()
    {
        _instance = null;
    }

    public Animator CameraAnimator;
    /// <summary>
    /// Length in seconds of the reaction window, read from StageData for the current level and
    /// waited on by CoFinalSpeech_Enemy.
    /// </summary>
    private float _Time;

    public int Level;
    /// <summary>
    /// Round phase: -1 intro, 0 enemy lines being spoken, 1 reaction window open, 2 round decided.
    /// </summary>
    public int Progress;

    public GameObject BossRadeOb;
    public GameObject StageOb;
    public Text StageTex_1;
    public Text StageTex_2;
    public GameObject StartOb;
    /// <summary>
    /// Seconds since the reaction window opened, accumulated by CoTimer while Progress is 1 and
    /// recorded by Win as the reaction time.
    /// </summary>
    public float FloatTimer;

    /// <summary>
    /// Typewriter buffers for CoBossRade: pieceArr holds the characters of the current line and msg
    /// the part revealed so far.
    /// </summary>
    private char[] pieceArr;
    private string msg;
    private List<string> TextList = new List<string>();
    private string scripttext = "출력하고자 하는 원문 대사입니다.";

    void Start()
    {
        Time.timeScale = 1;

        // MainManager sets FIRST to 1 on the first launch, so the tutorial opens on the first game
        // only, and FIRST becomes 2 so later stages skip it.
        if(PlayerPrefs.GetInt("FIRST", 0) == 1) {
            AchievementManager.CheckAchievement(AchievementManager.ACHIEVEMENT_TYPE.FIRSTPLAY);
            UIManager._instance.OpenGamePopUP(E.GAMEPOPUPTYPE.TUTORIAL);
            PlayerPrefs.SetInt("FIRST", 2);
        }
            

        Level = PlayerPrefs.GetInt("LEVEL", 1);
        // Level 1 starts a fresh run, so reaction times from an earlier run are dropped; Win
        // appends to this list on every later level.
        if(Level == 1) {
            AssetContainer._instance._GameOneTimeList.Clear();
        }


        Debug.Log("LEVEL = " + Level);
        // -1 makes TogglecCharacter ignore taps until CoStartSpeech sets Progress to 0.
        Progress = -1;
        TextList = TextData.GetTextList_GameOne(Level);
        _Time = StageData.Get(Level);
        UIManager._instance.FirstUISet();
        StartCoroutine("CoStartGame");
    }

    public IEnumerator CoStartGame()
    {
        UIManager._instance.StartCoroutine("MovingChars");

        // Every fifth level (5, 10, 15, 20, 25) plays the boss intro instead of the stage banner;
        // both paths end by starting CoStartSpeech.
        if (Level % 5 == 0)
        {
            StartCoroutine("CoBossRade");
        }
        else
        {
            StageOb.gameObject.SetActive(true);
            SoundManager._instance.PlaySfx_GameStart();
            StageTex_1.text = "STAGE" + Level.ToString();
            StageTex_2.text = "STAGE" + Level.ToString();
            yield return new WaitForSeconds(1.5f);
            StageOb.gameObject.SetActive(false);

            SoundManager._instance.PlaySfx_GameStart();
            StartOb.gameObject.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            StartOb.gameObject.SetActive(false);

            // Started by name because Fail_ToEarly and Fail_ToLate stop it with
            // StopCoroutine("CoStartSpeech"), which only matches coroutines started with that
            // string.
            StartCoroutine("CoStartSpeech");
        }
    }

    public IEnumerator CoBossRade()
    {
        SoundManager._instance.PlaySfx_BossRade();
        BossRadeOb.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        BossRadeOb.gameObject.SetActive(false);

        CameraAnimator.Play("Camera_RightTex", -1, 0);
        UIManager._instance.BackgroundAnimator.Play("BackgroundBlack");
        yield return new WaitForSeconds(1);

        scripttext = TextData.GetBossRadeTex(Level);
        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();

        UIManager._instance.BossRade_EnemyIntroduceTex.gameObject.SetActive(true);
        // Reveals one more character every 0.08 s; a 25-character line takes 2 s to type out.
        for(int i = 0; i<pieceArr.Length; i++)
        {
            msg = msg + pieceArr[i];
            UIManager._instance.BossRade_EnemyIntroduceTex.text = msg;
            yield return new WaitForSeconds(0.08f);
        }
        yield return new WaitForSeconds(0.7f);

        CameraAnimator.Play("Camera_RightToLeft", -1, 0);
        yield return new WaitForSeconds(1);

        scripttext = TextData.GetBossRadeMainCharTex();
        msg = string.Empty;
        pieceArr = scripttext.ToCharArray();

        UIManager._instance.BossRade_MainCharIntroduceTex.gameObject.SetActive(true);
        for (int i = 0; i < pieceArr.Length; i++)
        {
            msg = msg + pieceArr[i];
            UIManager._instance.BossRade_MainCharIntroduceTex.text = msg;
            yield return new WaitForSeconds(0.08f);
        }

        UIManager._instance.BossRade_EnemyIntroduceTex.gameObject.SetActive(false);
        UIManager._instance.BossRade_MainCharIntroduceTex.gameObject.SetActive(false);

        CameraAnimator.Play("Camera_LeftToRecover", -1, 0);
        UIManager._instance.BackgroundAnimator.Play("BackgroundWhite");
        yield return new WaitForSeconds(1);

        StartOb.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        StartOb.gameObject.SetActive(false);

        StartCoroutine("CoStartSpeech");
    }

    public IEnumerator CoStartSpeech()
    {
        // From here until the final line appears, any tap counts as too early.
        Progress = 0;
        yield return new WaitForSeconds(0.2f);

        // Each line runs its own bubble coroutine, which hides the bubble after 0.5 s; the loop
        // waits a random 1 to 2.3 s before the next line.
        for (int i = 0; i < TextList.Count; i++)
        {
            StartCoroutine("CoSpeech_Enemy", TextList[i]);
            yield return new WaitForSeconds(Random.Range(1, 2.3f));
        }
        // Reached only if no early tap stopped this coroutine, so an early fail never opens the
        // reaction window.
        StartCoroutine("CoFinalSpeech_Enemy");
    }

    public IEnumerator CoSpeech_Enemy(string _string)
    {
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(true);
        UIManager._instance.EnemyCharacterSpeechTex.text = _string;
        yield return new WaitForSeconds(0.5f);
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
    }

    public IEnumerator CoFinalSpeech_Enemy()
    {
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(true);
        UIManager._instance.EnemyCharacterSpeechTex.text = TextData.GetFinalSpeechString();
        SoundManager._instance.PlaySfx_Chang();
        // Progress 1 opens the window: a tap now wins, and CoTimer counts from here.
        Progress = 1;

        StartCoroutine("CoTimer");
        CameraAnimator.GetComponent<CameraController>().StartCoroutine("CameraMoving");

        // A tap within _Time seconds has already set Progress to 2; if it is still 1, the player
        // was too slow and the round fails.
        yield return new WaitForSeconds(_Time);

        if (Progress == 1)
        {   // Fail Task
            Fail_ToLate();
        }
        else if (Progress == 2)
        {
            yield return null;
        }
    }

    public IEnumerator CoTimer()
    {
        FloatTimer = 0;
        // The loop stops on the first frame after Progress leaves 1, so FloatTimer stays frozen at
        // the reaction time.
        while(Progress == 1)
        {
            FloatTimer += Time.deltaTime;
            yield return null;
        }
    }

    ////////////////////////

    public void TogglecCharacter()
    {
        // Taps are ignored while any game popup is open. Otherwise Progress picks the outcome: 0
        // is an early fail, 1 a win, and -1 or 2 (intro or already decided) do nothing.
        Debug.Log("TOGGLE");
        if (UIManager._instance._curGamePopUpType == E.GAMEPOPUPTYPE.NULL)
        {
            if (Progress == 0)
            {
                Fail_ToEarly();
            }
            else if(Progress == 1)
            {
                Win();
            }
            else if (Progress == 2)
            {
                return;
            }
            else if(Progress == -1)
            {
                return;
            }
        }
        else
        {
            return;
        }
        
    }

    private void Win()
    {
        Debug.Log("WIN");

        // A win on level 25 counts as clearing the whole game.
        if (Level == 5) { AchievementManager.CheckAchievement(AchievementManager.ACHIEVEMENT_TYPE.LEVEL_5_CLEAR); }
        else if (Level == 10) { AchievementManager.CheckAchievement(AchievementManager.ACHIEVEMENT_TYPE.LEVEL_10_CLEAR); }
        else if (Level == 20) { AchievementManager.CheckAchievement(AchievementManager.ACHIEVEMENT_TYPE.LEVEL_20_CLEAR); }
        else if (Level == 25) { AchievementManager.CheckAchievement(AchievementManager.ACHIEVEMENT_TYPE.ALLCLEAR); }



        // Setting 2 ends CoTimer, blocks further taps and makes CoFinalSpeech_Enemy skip the late
        // fail.
        Progress = 2;
        UIManager._instance.MainCharacterParent.transform.localPosition = new Vector2(500, -180);
        // Adds this level's reaction time to the run list that Start clears at level 1.
        AssetContainer._instance._GameOneTimeList.Add(FloatTimer);
        Debug.Log(FloatTimer);

        // Integer Random.Range excludes its upper bound, so i is 0 to 3 and exactly one of the
        // four effects plays.
        int i = Random.Range(0, 4);
        if (i == 0)
        {
            EffectManager._instance.StartCoroutine("CoEffectOne");
        }
        else if (i == 1)
        {
            EffectManager._instance.StartCoroutine("CoEffectTwo");
        }
        else if (i == 2)
        {
            EffectManager._instance.StartCoroutine("CoEffectThree");
        }
        else if (i == 3)
        {
            EffectManager._instance.StartCoroutine("CoEffectFour");
        }
    }


    /// <summary>
    /// Public entry point that runs the win ending in a coroutine on this object.
    /// </summary>
    public void WinAnimationFinish()
    {
        StartCoroutine("CoWinAnimationFinish");
    }
    IEnumerator CoWinAnimationFinish()
    {
        UIManager._instance.EnemyAnimator.Play("EnemyDie", -1, 0);
        // Waits out the full death clip before the sound and the closing line.
        yield return new WaitForSeconds(UIManager._instance.EnemyDieAnimationClip.length);
        SoundManager._instance.PlaySfx_Die();
        

        UIManager._instance.MainCharFinishSpeechBubbleTex.text = TextData.GetYouAreTooSlowString();
        UIManager._instance.MainCharFinishSpeechBubbleImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        UIManager._instance.SceneChangeAnimator.Play("SceneClose", -1, 0);
        yield return new WaitForSeconds(0.5f);
        // Below level 25, the next level is stored and the scene reloads, so Start picks it up.
        // After 25 the level wraps to 1 and the all-clear popup opens instead.
        if(Level != 25)
        {
            PlayerPrefs.SetInt("LEVEL", Level+1);
            SceneManager.LoadScene("GameOne");
        }
        else
        {
            PlayerPrefs.SetInt("LEVEL", 1);

            StartCoroutine("CoAllClear");
        }
    }

    IEnumerator CoAllClear()
    {
        yield return new WaitForSeconds(1);
        // Level is 25 here, so 25 is both submitted and stored as the best level.
        GameNetworkManager.submitScore(Level);
        PlayerPrefs.SetInt("BESTLEVEL", 25);
        UIManager._instance.OpenGamePopUP(E.GAMEPOPUPTYPE.ALLCLEAR);
    }

    private void Fail_ToEarly()
    {
        Debug.Log("FAIL_ToEarly");

        // Progress 2 blocks further taps and keeps CoFinalSpeech_Enemy's late fail from firing.
        UIManager._instance.MainCharacterParent.transform.localPosition = new Vector2(-50, -180);
        Progress = 2;
        StartCoroutine("CoFail_ToEarly");
        // Stopping the speech loop keeps any remaining lines and the final line from appearing;
        // the bubble of a line already showing is hidden by hand below.
        StopCoroutine("CoStartSpeech");

        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Read at indices 0 to 2 by CoFail_ToEarly, so it needs at least three sprites.
    /// </summary>
    public Sprite[] Fail_ToEarlySprite;
    IEnumerator CoFail_ToEarly()
    {
        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite[0];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(0.5f);

        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite[1];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(1.5f);

        SoundManager._instance.PlaySfx_Stone_2();
        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite[2];
        yield return new WaitForSeconds(0.7f);

        UIManager._instance.MainCharacterImage.gameObject.SetActive(false);
        UIManager._instance.MainCharAnimator.Play("MainCharToEarly", -1, 0);

        yield return new WaitForSeconds(2.5f);

        // The best level is stored and submitted only when this level beats it; failing level 7
        // with a best of 5 submits 7.
        if(Level > PlayerPrefs.GetInt("BESTLEVEL", 0))
        {
            GameNetworkManager.submitScore(Level);
            PlayerPrefs.SetInt("BESTLEVEL", Level);
        }
        UIManager._instance.OpenGamePopUP(E.GAMEPOPUPTYPE.FAIL);
    }

    private void Fail_ToLate()
    {
        Debug.Log("FAIL_ToLate");
        // Stops the speech chain if it is still running, and hides the enemy bubble left open by
        // CoFinalSpeech_Enemy.
        StopCoroutine("CoStartSpeech");
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
        UIManager._instance.EnemyCharacterParent.transform.localPosition = new Vector2(-500, -180);
        Progress = 2;

        // Same 0 to 3 pick as Win, but it starts the enemy-side effects.
        int i = Random.Range(0, 4);
        if (i == 0)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectOne");
        }
        else if (i == 1)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectTwo");
        }
        else if (i == 2)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectThree");
        }
        else if (i == 3)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectFour");
        }
    }

    /// <summary>
    /// Public entry point that runs the late-fail ending in a coroutine on this object.
    /// </summary>
    public void Fail_ToLateAnimationFinish()
    {
        StartCoroutine("CoFail_ToLateAnimationFinish");
    }
    IEnumerator CoFail_ToLateAnimationFinish()
    {
        UIManager._instance.MainCharAnimator.Play("MainCharToLate", -1, 0);
        yield return new WaitForSeconds(0.75f);
        SoundManager._instance.PlaySfx_Die();
        UIManager._instance.MainCharacterImage.gameObject.SetActive(false);

        yield return new WaitForSeconds(0.6f);

        UIManager._instance.EnemyCharFinishSpeechBubbleTex.text = TextData.GetYouAreTooSlowString();
        UIManager._instance.EnemyCharFinishSpeechBubbleImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        // Same best-level rule as the early fail.
        if (Level > PlayerPrefs.GetInt("BESTLEVEL", 0))
        {
            GameNetworkManager.submitScore(Level);
            PlayerPrefs.SetInt("BESTLEVEL", Level);
        }
        UIManager._instance.OpenGamePopUP(E.GAMEPOPUPTYPE.FAIL);
    }



}
