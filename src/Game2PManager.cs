/*
 * Runs one round of a two-player reaction duel and keeps a first-to-three score across rounds.
 * Start restores both scores from PlayerPrefs. CoStartGame then shows the score and start banners,
 * CoStartSpeech alternates text lines between two speech bubbles, and FinalSpeech opens the
 * reaction window and starts the timer. The shared Progress field is the round phase: -1 means not
 * started, 0 means talking (a press is too early), 1 means the signal has been given (the first
 * press wins), and 2 means the round is decided. Every outcome path ends in CaculateScore, which
 * saves the scores and either reloads the GameTwo scene for another round or announces the winner
 * and loads Main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Game2PManager : MonoBehaviour
{
    public static Game2PManager _instance;

    public Animator CameraAnimator;

    /// <summary>
    /// Both scores are saved under SCORE_1 and SCORE_2 after each point, which lets them survive
    /// the scene reload between rounds.
    /// </summary>
    public int Score_1;
    public int Score_2;
    /// <summary>
    /// Round phase. It is written as 2 the moment any result is decided, which blocks later presses
    /// from either player.
    /// </summary>
    public int Progress;
    
    public GameObject ScoreOb;
    public Text ScoreTex_1;
    public Text ScoreTex_2;
    public GameObject StartOb;
    public float FloatTimer;
    /// <summary>
    /// Indexed by score minus one and filled up to the score, so each array needs at least three
    /// images for the score of 3 that ends the game.
    /// </summary>
    public Image[] PlayerOneScoreImage;
    public Image[] PlayerTwoScoreImage;
    public Sprite ScoreWinSprite;
    public Sprite ScoreFailSprite;

    private char[] pieceArr;
    private string msg;

    /// <summary>
    /// Replaced in Start with the lines returned by TextData.GetTextList_GameTwo.
    /// </summary>
    private List<string> TextList = new List<string>();
    string scripttext = "출력하고자 하는 원문 대사입니다.";
    /// <summary>
    /// Stays -1 until the first line picks a random side; after that, CoSpeech alternates it
    /// between 0 and 1.
    /// </summary>
    public int Who = -1;

    //Animation
    public Sprite[] Fail_ToEarlySprite_1;
    /// <summary>
    /// Each early-press animation reads frames 0 to 2, so both arrays need at least three sprites.
    /// </summary>
    public Sprite[] Fail_ToEarlySprite_2;
    public Text FinishGameTex_1;
    public Text FinishGameTex_2;


    private void Awake()
    {
        _instance = this;
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    private void Start()
    {
        // Missing keys default to 0. The loops below repaint the pins already won in earlier
        // rounds of the series.
        Score_1 = PlayerPrefs.GetInt("SCORE_1",0);
        Score_2 = PlayerPrefs.GetInt("SCORE_2",0);
        for (int i = 0; i < Score_1; i++)
        {
            PlayerOneScoreImage[i].sprite = ScoreWinSprite;
        }
        for (int i = 0; i < Score_2; i++)
        {
            PlayerTwoScoreImage[i].sprite = ScoreWinSprite;
        }


        // Restores normal time so that the WaitForSeconds delays and the deltaTime-based timer run
        // at real speed.
        Time.timeScale = 1;
        Progress = -1;
        TextList = TextData.GetTextList_GameTwo();
        UIManager._instance.FirstUISet();
        StartCoroutine("CoStartGame");
    }

    /// <summary>
    /// The score banner and the start banner each stay up for 1.5 s, so talking begins about 3 s
    /// after the scene starts.
    /// </summary>
    public IEnumerator CoStartGame()
    {
        UIManager._instance.StartCoroutine("MovingChars_Two");
        ScoreOb.gameObject.SetActive(true);
        SoundManager._instance.PlaySfx_GameStart();
        // Shows both scores as, for example, "1-2", and writes the same string into both score
        // texts.
        ScoreTex_1.text = Score_1.ToString() + "-" + Score_2.ToString();
        ScoreTex_2.text = Score_1.ToString() + "-" + Score_2.ToString();
        yield return new WaitForSeconds(1.5f);
        ScoreOb.gameObject.SetActive(false);
        SoundManager._instance.PlaySfx_GameStart();
        StartOb.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        StartOb.gameObject.SetActive(false);

        StartCoroutine("CoStartSpeech");
    }

    /// <summary>
    /// Setting Progress to 0 here makes any press during the talking count as too early.
    /// </summary>
    public IEnumerator CoStartSpeech()
    {
        Progress = 0;

        yield return new WaitForSeconds(0.2f);

        // Each line is launched without waiting for it to finish. Because the gap is at least 1.0
        // s and a bubble stays up for only 0.5 s, one bubble is hidden before the next appears.
        // FinalSpeech runs only if nothing stops this coroutine first.
        for (int i = 0; i < TextList.Count; i++)
        {
            StartCoroutine("CoSpeech", TextList[i]);
            yield return new WaitForSeconds(Random.Range(1.0f, 2.3f));
        }
        FinalSpeech();
    }

    public IEnumerator CoSpeech(string _string)
    {
        // Random.Range with int arguments excludes the maximum, so the first speaker is 0 or 1.
        if (Who == -1)
        {
            Who = Random.Range(0, 2);
        }
        if (Who == 0)
        {
            UIManager._instance.MainCharacterSpeechBubbleImage.gameObject.SetActive(true);
            UIManager._instance.MainCharacterSpeechTex.text = _string;
            yield return new WaitForSeconds(0.5f);
            UIManager._instance.MainCharacterSpeechBubbleImage.gameObject.SetActive(false);
            Who = 1;            
        }
        else if (Who == 1)
        {
            UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(true);
            UIManager._instance.EnemyCharacterSpeechTex.text = _string;
            yield return new WaitForSeconds(0.5f);
            UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
            Who = 0;
        }
    }

    /// <summary>
    /// Fills both bubbles with the final line and sets Progress to 1. From this point the first
    /// press wins, and CoTimer measures the reaction time.
    /// </summary>
    public void FinalSpeech()
    {
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(true);
        UIManager._instance.EnemyCharacterSpeechTex.text = TextData.GetFinalSpeechString();
        UIManager._instance.MainCharacterSpeechBubbleImage.gameObject.SetActive(true);
        UIManager._instance.MainCharacterSpeechTex.text = TextData.GetFinalSpeechString();
        SoundManager._instance.PlaySfx_Chang();
        Progress = 1;
        StartCoroutine("CoTimer");
        CameraAnimator.GetComponent<CameraController>().StartCoroutine("CameraMoving");
    }

    /// <summary>
    /// Counts the reaction time in seconds of game time, adding each frame's time.
    /// </summary>
    public IEnumerator CoTimer()
    {
        // Reset here; the loop exits as soon as a press moves Progress off 1, which freezes the
        // value at the reaction time.
        FloatTimer = 0;
        while (Progress == 1)
        {
            FloatTimer += Time.deltaTime;
            yield return null;
        }
    }

    /// <summary>
    /// Left player's input. It acts only while no popup is open, and only in phase 0 (too early) or
    /// phase 1 (win). Because each outcome sets Progress to 2 at once, only the first press in a
    /// round matters.
    /// </summary>
    public void TogglecCharacter_L()
    {
        Debug.Log("TOGGLE");
        if (UIManager._instance._curGamePopUpType == E.GAMEPOPUPTYPE.NULL)
        {
            if (Progress == 0)
            {
                PlayerOneToEarly();
            }
            else if (Progress == 1)
            {
                PlayerOneWin();
            }
            else if (Progress == 2)
            {
                return;
            }
            else if (Progress == -1)
            {
                return;
            }
        }
    }

    public void ToggleCharacter_R()
    {
        if (UIManager._instance._curGamePopUpType == E.GAMEPOPUPTYPE.NULL)
        {
            Debug.Log("TOGGLE");
            if (Progress == 0)
            {
                PlayerTwoToEarly();
            }
            else if (Progress == 1)
            {
                PlayerTwoWin();
            }
            else if (Progress == 2)
            {
                return;
            }
            else if (Progress == -1)
            {
                return;
            }
        }
    }
    #region Result

    /// <summary>
    /// Progress is set to 2 before anything else so that a press from the right player in the same
    /// moment does nothing. Random.Range(0, 4) yields 0 to 3, so each of the four effects can play.
    /// Only player one's time is added to _GameOneTimeList.
    /// </summary>
    private void PlayerOneWin()
    {
        Progress = 2;
        UIManager._instance.MainCharacterParent.transform.localPosition = new Vector2(500, -180);
        AssetContainer._instance._GameOneTimeList.Add(FloatTimer);
        Debug.Log(FloatTimer);

        int rndEffect = Random.Range(0, 4);

        if (rndEffect == 0)
        {
            EffectManager._instance.StartCoroutine("CoEffectOne");
        }
        else if (rndEffect == 1)
        {
            EffectManager._instance.StartCoroutine("CoEffectTwo");
        }
        else if (rndEffect == 2)
        {
            EffectManager._instance.StartCoroutine("CoEffectThree");
        }
        else if (rndEffect == 3)
        {
            EffectManager._instance.StartCoroutine("CoEffectFour");
        }
    }

    /// <summary>
    /// An early press gives the point to player two, through CaculateScore(1) at the end of
    /// CoPlayerOneToEarly. Stopping CoStartSpeech prevents FinalSpeech from ever opening phase 1.
    /// </summary>
    private void PlayerOneToEarly()
    {
        UIManager._instance.MainCharacterParent.transform.localPosition = new Vector2(-50, -180);
        Progress = 2;
        StartCoroutine("CoPlayerOneToEarly");
        StopCoroutine("CoStartSpeech");
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stopping the speech coroutine here matters only if it is still running. The mirrored effect
    /// calls P2WinAnimationFinish when it ends, except in mode 1.
    /// </summary>
    private void PlayerTwoWin()
    {
        StopCoroutine("CoStartSpeech");
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
        UIManager._instance.EnemyCharacterParent.transform.localPosition = new Vector2(-500, -180);

        Progress = 2;

        int rndEffect = Random.Range(0, 4);

        if (rndEffect == 0)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectOne");
        }
        else if (rndEffect == 1)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectTwo");
        }
        else if (rndEffect == 2)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectThree");
        }
        else if (rndEffect == 3)
        {
            EffectManager._instance.StartCoroutine("E_CoEffectFour");
        }
    }

    /// <summary>
    /// Mirror of PlayerOneToEarly: an early press by player two gives the point to player one.
    /// </summary>
    private void PlayerTwoToEarly()
    {
        UIManager._instance.EnemyCharacterParent.transform.localPosition = new Vector2(-50, -180);
        Progress = 2;
        StartCoroutine("CoPlayerTwoToEarly");
        StopCoroutine("CoStartSpeech");
        UIManager._instance.EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
    }

    public void P1WinAnimationFinish()
    {
        StartCoroutine("CoP1WinAnimationFinish");
    }

    /// <summary>
    /// Waits for the full length of the enemy death clip, shows the finishing line for 1 s, then
    /// scores player one.
    /// </summary>
    IEnumerator CoP1WinAnimationFinish()
    {
        UIManager._instance.EnemyAnimator.Play("EnemyDie", -1, 0f);
        yield return new WaitForSeconds(UIManager._instance.EnemyDieAnimationClip.length);
        SoundManager._instance.PlaySfx_Die();
        UIManager._instance.MainCharFinishSpeechBubbleTex.text = TextData.GetYouAreTooSlowString();
        UIManager._instance.MainCharFinishSpeechBubbleImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        StartCoroutine("CaculateScore", 0);
    }

    public void P2WinAnimationFinish()
    {
        StartCoroutine("CoP2WinAnimationFinish");
    }

    /// <summary>
    /// Waits 0.75 + 0.6 + 1.5 = 2.85 s in total before scoring player two.
    /// </summary>
    IEnumerator CoP2WinAnimationFinish()
    {
        UIManager._instance.MainCharAnimator.Play("MainCharToLate", -1, 0f);
        yield return new WaitForSeconds(0.75f);
        SoundManager._instance.PlaySfx_Die();
        UIManager._instance.MainCharacterImage.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.6f);
        UIManager._instance.EnemyCharFinishSpeechBubbleTex.text = TextData.GetYouAreTooSlowString();
        UIManager._instance.EnemyCharFinishSpeechBubbleImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(1.5f);

        StartCoroutine("CaculateScore", 1);
    }

    /// <summary>
    /// Steps through three sprites over 0.5, 1.5 and 0.7 s, then plays the fall animation for 2.5
    /// s. After 5.2 s in total, the point goes to player two.
    /// </summary>
    IEnumerator CoPlayerOneToEarly()
    {
        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite_1[0];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(0.5f);
        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite_1[1];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(1.5f);
        SoundManager._instance.PlaySfx_Stone_2();
        UIManager._instance.MainCharacterImage.sprite = Fail_ToEarlySprite_1[2];
        yield return new WaitForSeconds(0.7f);
        UIManager._instance.MainCharacterImage.gameObject.SetActive(false);
        UIManager._instance.MainCharAnimator.Play("MainCharToEarly", -1, 0f);
        yield return new WaitForSeconds(2.5f);
        StartCoroutine("CaculateScore", 1);
    }

    /// <summary>
    /// Same 5.2 s sequence applied to the right character, ending with a point for player one.
    /// </summary>
    IEnumerator CoPlayerTwoToEarly()
    {
        UIManager._instance.EnemyCharacterImage.sprite = Fail_ToEarlySprite_2[0];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(0.5f);
        UIManager._instance.EnemyCharacterImage.sprite = Fail_ToEarlySprite_2[1];
        SoundManager._instance.PlaySfx_Stone_1();
        yield return new WaitForSeconds(1.5f);
        SoundManager._instance.PlaySfx_Stone_2();
        UIManager._instance.EnemyCharacterImage.sprite = Fail_ToEarlySprite_2[2];
        yield return new WaitForSeconds(0.7f);
        UIManager._instance.EnemyCharacterImage.gameObject.SetActive(false);
        UIManager._instance.EnemyAnimator.Play("EnemyDie", -1, 0f);
        yield return new WaitForSeconds(2.5f);
        StartCoroutine("CaculateScore", 0);
    }

    /// <summary>
    /// The parameter Who hides the field of the same name: 0 scores player one and anything else
    /// scores player two. The new pin blinks between the win and fail sprites four times, 0.2 s
    /// apart, and ends on win. For example, when Score_1 goes from 1 to 2, PlayerOneScoreImage[1]
    /// blinks.
    /// </summary>
    IEnumerator CaculateScore(int Who)
    {
        if (Who == 0)
        {
            Score_1 = Score_1 + 1;
            PlayerOneScoreImage[Score_1 - 1].sprite = ScoreWinSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerOneScoreImage[Score_1 - 1].sprite = ScoreFailSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerOneScoreImage[Score_1 - 1].sprite = ScoreWinSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerOneScoreImage[Score_1 - 1].sprite = ScoreFailSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerOneScoreImage[Score_1 - 1].sprite = ScoreWinSprite;
        }
        else
        {
            Score_2 = Score_2 + 1;
            PlayerTwoScoreImage[Score_2 - 1].sprite = ScoreWinSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerTwoScoreImage[Score_2 - 1].sprite = ScoreFailSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerTwoScoreImage[Score_2 - 1].sprite = ScoreWinSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerTwoScoreImage[Score_2 - 1].sprite = ScoreFailSprite;
            yield return new WaitForSeconds(0.2f);
            PlayerTwoScoreImage[Score_2 - 1].sprite = ScoreWinSprite;
        }

        // Both scores are saved before any scene change so that the next round's Start reads them
        // back.
        PlayerPrefs.SetInt("SCORE_1", Score_1);
        PlayerPrefs.SetInt("SCORE_2", Score_2);

        // Only the score that was just increased can newly reach 3, so checking player one first
        // cannot pick the wrong winner.
        if (Score_1 == 3)
        {
            StartCoroutine("CoFinishGame", 0);
        }
        else if (Score_2 == 3)
        {
            StartCoroutine("CoFinishGame", 1);
        }
        else
        {
            // The scene-close animation gets 0.5 s, then GameTwo reloads and begins the next round
            // at Progress -1.
            UIManager._instance.SceneChangeAnimator.Play("SceneClose", -1, 0f);
            yield return new WaitForSeconds(0.5f);
            SceneManager.LoadScene("GameTwo");
        }
    }

    /// <summary>
    /// Writes the winner into both finish texts, shows them for 1 s, plays the scene-close
    /// animation, and loads Main.
    /// </summary>
    IEnumerator CoFinishGame(int Who)
    {
        if (Who == 0)
        {
            FinishGameTex_1.text = "PLAYER 1 WIN!!";
            FinishGameTex_2.text = "PLAYER 1 WIN!!";
        }
        else
        {
            FinishGameTex_1.text = "PLAYER 2 WIN!!";
            FinishGameTex_2.text = "PLAYER 2 WIN!!";
        }
        FinishGameTex_1.gameObject.SetActive(true);
        FinishGameTex_2.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        UIManager._instance.SceneChangeAnimator.Play("SceneClose", -1, 0f);
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Main");
    }
    #endregion
}
