/*
 * Drives the title scene. On the first launch, Start chooses a language from the system language;
 * it then applies the stored language label, sound-effect volume and music state to the UI and
 * SoundManager. Each toggle button reads the current PlayerPrefs string, switches the audio or
 * label, and writes the next value back, so PlayerPrefs decides what every later scene starts
 * with. Other buttons open the settings popup, external pages, the leaderboard and achievements.
 * Two further buttons start a game mode by setting AssetContainer.GameMode, then loading that
 * mode's scene after the transition effect plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.Audio;

public class MainManager : MonoBehaviour
{
    public Image LeaderBoardImage;
    public Image AchievementImage;
    public Image SETTING_POPUP;
    public Image SceneChangeBackGroundImage;
    public Image SceneChangeEffectImage;
    public AnimationClip SceneChangeEffectAnimationClip;
    public Image _SfxButtonImage;
    public Sprite _SfxOnSprite;
    public Sprite _SfxOffSprite;
    public Image _MusicOnOffImage;
    public Text LanguageTex;

    void Update()
    {
        // Escape closes the settings popup if it is open, and quits the app otherwise.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (SETTING_POPUP.gameObject.activeSelf)
            {
                SETTING_POPUP.gameObject.SetActive(false);
            }
            else
            {
                Application.Quit();
            }
        }
    }
    void Start()
    {
        Time.timeScale = 1;
        // FIRST is 0 only before the first launch; setting it to 1 later makes GameManager show
        // the tutorial in the first game.
        if (PlayerPrefs.GetInt("FIRST", 0) == 0)
        {
            // Japanese and Korean systems get their own language; every other system language
            // falls back to English.
            if (Application.systemLanguage == SystemLanguage.Japanese) {
                PlayerPrefs.SetString("LANGUAGE", "JAPANESE");
            } else if(Application.systemLanguage == SystemLanguage.Korean) {
                PlayerPrefs.SetString("LANGUAGE", "KOREAN");
            }
            else {
                PlayerPrefs.SetString("LANGUAGE", "ENGLISH");
            }

            PlayerPrefs.SetInt("FIRST", 1);
        }
        InitLanguage();
        InitSfxOnOff();
        InitMusicSoundOnOff();
    }

    public void GoogleOnOff()
    {
        // Shows or hides the leaderboard and achievement buttons together, keyed on the
        // leaderboard button's current state.
        if (LeaderBoardImage.gameObject.activeSelf)
        {
            LeaderBoardImage.gameObject.SetActive(false);
            AchievementImage.gameObject.SetActive(false);
        }
        else
        {
            LeaderBoardImage.gameObject.SetActive(true);
            AchievementImage.gameObject.SetActive(true);
        }

    }
    public void LeaderBoard()
    {
        // Submits the stored best level (0 if none yet) before opening the board.
        GameNetworkManager.submitScore(PlayerPrefs.GetInt("BESTLEVEL", 0));
        GameNetworkManager.showLeaderBoard("YOUR_LEADERBOARD_ID");
    }
    public void Achievement()
    {
        GameNetworkManager.showAchievements();
    }

    public void GoToGameOne()
    {
        // Ads play on every fourth press: the counter goes 0, 1, 2, 3, and on reading 3 it resets
        // to 0 and shows an ad.
        int number = PlayerPrefs.GetInt("PLAYNUMBER", 0);
        if(number >= 3) {
            PlayerPrefs.SetInt("PLAYNUMBER", 0);
            UnityAdsManager._instance.ShowAd();
        }
        else
        {
            PlayerPrefs.SetInt("PLAYNUMBER", number + 1);
        }
        AssetContainer._instance.GameMode = 1;
        // Game one always starts a run from level 1, which also makes GameManager clear the
        // previous run's reaction times.
        PlayerPrefs.SetInt("LEVEL", 1);
        SoundManager._instance.PlaySfx_Start();
        PlayerPrefs.SetInt("UNITYADS", 0);
        StartCoroutine("CoGoToGameOne");
    }
    public void GoToGameTwo()
    {
        AssetContainer._instance.GameMode = 2;
        // Both mode-two scores are reset before the scene loads.
        PlayerPrefs.SetInt("SCORE_1", 0);
        PlayerPrefs.SetInt("SCORE_2", 0);
        
        SoundManager._instance.PlaySfx_Start();
        StartCoroutine("CoGoToGameTwo");
    }

    public void P_SettingPopUp_FaceBook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleStudio/");
    }
    public void P_SettingPopUp_Rate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ExampleStudio.ExampleGame");
    }
    public void P_SettingPopUp_MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }
    public void OpenSettingPopUP()
    {
        SoundManager._instance.PlaySfx_PopUp();
        SETTING_POPUP.gameObject.SetActive(true);
    }
    public void CloseSettingPopUP()
    {
        SoundManager._instance.PlaySfx_PopUp();
        SETTING_POPUP.gameObject.SetActive(false);
    }

    IEnumerator CoGoToGameOne()
    {
        SceneChangeBackGroundImage.gameObject.SetActive(true);
        SceneChangeEffectImage.gameObject.SetActive(true);
        // Waits the length of the transition clip, so the new scene loads only after the effect
        // has played.
        yield return new WaitForSeconds(SceneChangeEffectAnimationClip.length);
        SceneManager.LoadScene("GameOne");
    }
    IEnumerator CoGoToGameTwo()
    {
        SceneChangeBackGroundImage.gameObject.SetActive(true);
        SceneChangeEffectImage.gameObject.SetActive(true);
        yield return new WaitForSeconds(SceneChangeEffectAnimationClip.length);
        SceneManager.LoadScene("GameTwo");
    }

    private void InitSfxOnOff()
    {
        // A stored value other than ON or OFF matches no case and leaves the volume and icon
        // unchanged.
        switch (PlayerPrefs.GetString("SFXSOUND", "ON"))
        {
            case "ON":
                SoundManager._instance._sfxAudioSource.volume = 1f;
                _SfxButtonImage.sprite = _SfxOnSprite;
                break;
            case "OFF":
                SoundManager._instance._sfxAudioSource.volume = 0f;
                _SfxButtonImage.sprite = _SfxOffSprite;
                break;
        }
    }
    private void InitMusicSoundOnOff()
    {
        // Starts the main music only when it is not already playing, so coming back to this scene
        // does not restart the track.
        if (!SoundManager._instance._bgmAudioSource.isPlaying)
        {
            SoundManager._instance.PlayMainBgm();
        }
        switch (PlayerPrefs.GetString("MUSICSOUND", "ON"))
        {
            case "ON":
                // 0.6 is the music volume when music is on; ToggleMusicOnOff restores the same
                // value.
                SoundManager._instance._bgmAudioSource.volume = 0.6f;
                _MusicOnOffImage.gameObject.SetActive(false);
                break;
            case "OFF":
                SoundManager._instance._bgmAudioSource.volume = 0f;
                _MusicOnOffImage.gameObject.SetActive(true);
                break;
        }
    }
    public void ToggleSfxOnOff()
    {
        // Flips the stored setting: the current value picks the branch, and the opposite is
        // written back after the volume and icon change.
        switch (PlayerPrefs.GetString("SFXSOUND", "ON"))
        {
            case "ON":
                SoundManager._instance._sfxAudioSource.volume = 0f;
                _SfxButtonImage.sprite = _SfxOffSprite;
                PlayerPrefs.SetString("SFXSOUND", "OFF");
                break;
            case "OFF":
                SoundManager._instance._sfxAudioSource.volume = 1f;
                _SfxButtonImage.sprite = _SfxOnSprite;
                PlayerPrefs.SetString("SFXSOUND", "ON");
                break;
        }
    }

    public void ToggleMusicOnOff()
    {
        switch (PlayerPrefs.GetString("MUSICSOUND", "ON"))
        {
            case "ON":
                // Turning music off zeroes the volume and also pauses it; turning it on calls
                // PlayMainBgm and restores 0.6.
                SoundManager._instance._bgmAudioSource.volume = 0f;
                _MusicOnOffImage.gameObject.SetActive(true);
                SoundManager._instance.PauseBgm();
                PlayerPrefs.SetString("MUSICSOUND", "OFF");
                break;
            case "OFF":
                SoundManager._instance.PlayMainBgm();
                _MusicOnOffImage.gameObject.SetActive(false);
                SoundManager._instance._bgmAudioSource.volume = 0.6f;
                PlayerPrefs.SetString("MUSICSOUND", "ON");
                break;
        }
    }

    private void InitLanguage()
    {
        // Falls back to ENGLISH when no language is stored; the label shows a two-letter code.
        switch(PlayerPrefs.GetString("LANGUAGE", "ENGLISH"))
        {
            case "ENGLISH":
                LanguageTex.text = "EN";
                break;
            case "JAPANESE":
                LanguageTex.text = "JP";
                break;
            case "KOREAN":
                LanguageTex.text = "KR";
                break;
        }
    }

    public void ToggleLanguage()
    {
        // Cycles ENGLISH to JAPANESE to KOREAN and back to ENGLISH, saving each choice and
        // updating the label to match.
        switch(PlayerPrefs.GetString("LANGUAGE", "ENGLISH"))
        {
            case "ENGLISH":
                PlayerPrefs.SetString("LANGUAGE", "JAPANESE");
                LanguageTex.text = "JP";
                break;
            case "JAPANESE":
                PlayerPrefs.SetString("LANGUAGE", "KOREAN");
                LanguageTex.text = "KR";
                break;
            case "KOREAN":
                PlayerPrefs.SetString("LANGUAGE", "ENGLISH");
                LanguageTex.text = "EN";
                break;
        }
    }
}
