using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game scenes' screen: the two characters, their speech and finish bubbles, the boss intro
/// cards and the game popups. GameManager and Game2PManager drive it through _instance.
/// </summary>
public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, like GameManager's.
    /// </summary>
    public static UIManager _instance;
    void Awake()
    {
        _instance = this;
    }
    void OnDestroy()
    {
        _instance = null;
    }

    public Animator BackgroundAnimator;
    public Animator SceneChangeAnimator;
    public Animator EnemyAnimator;
    public Animator MainCharAnimator;
    public AnimationClip EnemyDieAnimationClip;

    public Text BossRade_EnemyIntroduceTex;
    public Text BossRade_MainCharIntroduceTex;

    public Image EnemyCharacterSpeechBubbleImage;
    public Text EnemyCharacterSpeechTex;
    public Image MainCharacterSpeechBubbleImage;
    public Text MainCharacterSpeechTex;
    public Image MainCharFinishSpeechBubbleImage;
    public Text MainCharFinishSpeechBubbleTex;
    public Image EnemyCharFinishSpeechBubbleImage;
    public Text EnemyCharFinishSpeechBubbleTex;

    public Image MainCharacterImage;
    public Image EnemyCharacterImage;
    public GameObject MainCharacterParent;
    public GameObject EnemyCharacterParent;

    public Image TUTORIAL_POPUP;
    public Image FAIL_POPUP;
    public Image ALLCLEAR_POPUP;

    /// <summary>
    /// Taps are ignored unless this is NULL.
    /// </summary>
    public E.GAMEPOPUPTYPE _curGamePopUpType;

    public void FirstUISet()
    {
        EnemyCharacterSpeechBubbleImage.gameObject.SetActive(false);
        MainCharacterSpeechBubbleImage.gameObject.SetActive(false);
        MainCharFinishSpeechBubbleImage.gameObject.SetActive(false);
        EnemyCharFinishSpeechBubbleImage.gameObject.SetActive(false);
        BossRade_EnemyIntroduceTex.gameObject.SetActive(false);
        BossRade_MainCharIntroduceTex.gameObject.SetActive(false);
        // GameManager opens the tutorial just before this runs, so an open popup stays.
        if (_curGamePopUpType != E.GAMEPOPUPTYPE.TUTORIAL)
        {
            TUTORIAL_POPUP.gameObject.SetActive(false);
        }
        FAIL_POPUP.gameObject.SetActive(false);
        ALLCLEAR_POPUP.gameObject.SetActive(false);
    }

    /// <summary>
    /// Slides the two characters in from the sides to their places at y -180.
    /// </summary>
    IEnumerator MovingChars()
    {
        for (float x = 900; x > 250; x -= 50)
        {
            MainCharacterParent.transform.localPosition = new Vector2(-x, -180);
            EnemyCharacterParent.transform.localPosition = new Vector2(x, -180);
            yield return new WaitForSeconds(0.02f);
        }
        MainCharacterParent.transform.localPosition = new Vector2(-250, -180);
        EnemyCharacterParent.transform.localPosition = new Vector2(250, -180);
    }

    IEnumerator MovingChars_Two()
    {
        return MovingChars();
    }

    public void OpenGamePopUP(E.GAMEPOPUPTYPE type)
    {
        SoundManager._instance.PlaySfx_PopUp();
        switch (type)
        {
            case E.GAMEPOPUPTYPE.TUTORIAL:
                TUTORIAL_POPUP.gameObject.SetActive(true);
                break;
            case E.GAMEPOPUPTYPE.FAIL:
                FAIL_POPUP.gameObject.SetActive(true);
                break;
            case E.GAMEPOPUPTYPE.ALLCLEAR:
                ALLCLEAR_POPUP.gameObject.SetActive(true);
                break;
        }
        _curGamePopUpType = type;
    }

    /// <summary>
    /// The tutorial popup's button: taps count again once it is closed.
    /// </summary>
    public void CloseGamePopUP()
    {
        SoundManager._instance.PlaySfx_PopUp();
        TUTORIAL_POPUP.gameObject.SetActive(false);
        _curGamePopUpType = E.GAMEPOPUPTYPE.NULL;
    }

    /// <summary>
    /// The FAIL and ALLCLEAR popups' button.
    /// </summary>
    public void GoToMain()
    {
        SceneManager.LoadScene("Main");
    }
}
