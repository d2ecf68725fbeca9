/*
 * Exercises the menu through Play: the Title scene's loading, the language and sound settings and
 * how PlayerPrefs keeps them over Play.Restart, the back key, the link and game-service buttons,
 * starting a one-player run with its ad count, the chatter text and the music object that lives
 * across scenes.
 */
using Environment = System.Environment;
using UnityEngine;
using Xunit;

public class MenuTests
{
    static MainManager Menu()
    {
        return Object.FindObjectsOfType<MainManager>()[0];
    }

    [Fact]
    public void TitleFillsTheSliderThenOpensTheMenu()
    {
        Play.Boot();
        int filled = Play.Lines.IndexOf("[_loadingSlider] value 0.98");
        // The slider reaches 0.98 before the Main scene loads.
        Assert.True(filled >= 0 && filled < Play.Lines.IndexOf("scene Main"));
        Assert.Single(Object.FindObjectsOfType<MainManager>());
    }

    [Theory]
    [InlineData("ja_JP.UTF-8", "JP")]
    [InlineData("ko_KR.UTF-8", "KR")]
    [InlineData("fr_FR.UTF-8", "EN")]
    public void FirstLaunchTakesTheSystemLanguage(string lang, string shown)
    {
        // LANG is changed only around the boot and restored in finally so later tests see the old
        // value; Japanese and Korean locales give JP and KR, any other gives EN.
        string saved = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", lang);
        try
        {
            Play.Boot();
        }
        finally
        {
            Environment.SetEnvironmentVariable("LANG", saved);
        }
        Assert.Equal(shown, Menu().LanguageTex.text);
    }

    [Fact]
    public void LanguageCyclesAndIsKeptForTheNextStart()
    {
        Play.Boot();
        // From a fresh EN start one press shows JP and a second KR; that choice survives Restart
        // and also switches the strings TextData returns, and a third press wraps back to EN.
        Play.Press("ToggleLanguage");
        Assert.Equal("JP", Menu().LanguageTex.text);
        Play.Press("ToggleLanguage");
        Play.Restart();
        Assert.Equal("KR", Menu().LanguageTex.text);
        Assert.Equal("덤벼라!", TextData.GetFinalSpeechString());
        Play.Press("ToggleLanguage");
        Assert.Equal("EN", Menu().LanguageTex.text);
    }

    [Fact]
    public void SoundSettingsMuteAndAreKeptForTheNextStart()
    {
        Play.Boot();
        Play.Press("ToggleSfxOnOff");
        Play.Press("ToggleMusicOnOff");
        Assert.False(SoundManager._instance._bgmAudioSource.isPlaying);
        // Muting music stops it, and the log records a pause.
        Assert.True(Play.Saw("[SoundManager] pauses _bgmClip"));

        // After Restart both saved mutes are applied: volumes are 0, the muted sprite shows and
        // the music-off image is active.
        Play.Restart();
        Assert.Equal(0f, SoundManager._instance._sfxAudioSource.volume);
        Assert.Equal("_SfxOffSprite", Menu()._SfxButtonImage.sprite.name);
        Assert.Equal(0f, SoundManager._instance._bgmAudioSource.volume);
        Assert.True(Menu()._MusicOnOffImage.gameObject.activeSelf);
        Play.Press("OpenSettingPopUP");
        // The popup sound still plays, only at volume 0.
        Assert.True(Play.Saw("[SoundManager] plays _PopUpClip (volume 0)"));

        Play.Press("ToggleMusicOnOff");
        Play.Press("ToggleSfxOnOff");
        // Unmuting brings music back at 0.6 and effects at 1.
        Assert.True(SoundManager._instance._bgmAudioSource.isPlaying);
        Assert.Equal(0.6f, SoundManager._instance._bgmAudioSource.volume);
        Assert.False(Menu()._MusicOnOffImage.gameObject.activeSelf);
        Assert.Equal(1f, SoundManager._instance._sfxAudioSource.volume);
        Assert.Equal("_SfxOnSprite", Menu()._SfxButtonImage.sprite.name);
    }

    [Fact]
    public void BackKeyClosesTheSettingsPopupElseQuits()
    {
        Play.Boot();
        Play.Press("OpenSettingPopUP");
        Assert.True(Menu().SETTING_POPUP.gameObject.activeSelf);
        Assert.True(Play.Saw("[SoundManager] plays _PopUpClip"));
        // The first Escape press only closes the open popup; with none open, the next one requests
        // quit.
        Play.Press("Escape");
        Assert.False(Menu().SETTING_POPUP.gameObject.activeSelf);
        Assert.False(Engine.QuitRequested);
        Play.Press("Escape");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Play.Boot();
        Play.Press("P_SettingPopUp_FaceBook");
        Play.Press("P_SettingPopUp_Rate");
        Play.Press("P_SettingPopUp_MoreGames");
        // Each of the three link buttons logs one opened address.
        Assert.Equal(3, Play.Lines.FindAll(l => l.StartsWith("opens https://")).Count);
    }

    [Fact]
    public void GameServicesButtonsShowTheBoardAndAchievements()
    {
        Play.Boot();
        Play.Press("GoogleOnOff");
        Assert.True(Menu().LeaderBoardImage.gameObject.activeSelf && Menu().AchievementImage.gameObject.activeSelf);
        Play.Press("GoogleOnOff");
        Assert.False(Menu().LeaderBoardImage.gameObject.activeSelf || Menu().AchievementImage.gameObject.activeSelf);

        // The leaderboard button submits the stored best, 7, and shows the board.
        PlayerPrefs.SetInt("BESTLEVEL", 7);
        Play.Press("LeaderBoard");
        Assert.True(Play.Saw("leaderboard: 7 submitted"));
        Assert.True(Play.Saw("leaderboard YOUR_LEADERBOARD_ID: best"));
        Play.Press("Achievement");
        Assert.True(Play.Saw("achievements:"));
    }

    [Fact]
    public void StartOnePlayerLoadsANewRunAfterTheTransition()
    {
        Play.Boot();
        // LEVEL 9 saved before the press is ignored: the run starts at level 1, GameManager
        // appears between 0.9 s and 1.1 s after the press, and PLAYNUMBER counts this first start
        // without an ad.
        PlayerPrefs.SetInt("LEVEL", 9);
        Play.Press("GoToGameOne");
        Assert.True(Play.Saw("[SoundManager] plays _StartClip"));
        Assert.True(Play.Saw("[SceneChangeEffectImage] shown"));
        Play.Wait(0.9f);
        Assert.Null(GameManager._instance);
        Play.Wait(0.2f);

        Assert.NotNull(GameManager._instance);
        Assert.Equal(1, AssetContainer._instance.GameMode);
        Assert.Equal(1, GameManager._instance.Level);
        Assert.Equal(1, PlayerPrefs.GetInt("PLAYNUMBER", 0));
        Assert.False(Play.Saw("ad shown"));
    }

    [Fact]
    public void AdShowsOnEveryFourthStartAndResetsTheCount()
    {
        Play.Boot();
        // From PLAYNUMBER 2, the third start shows no ad and the fourth shows one and resets the
        // count to 0.
        PlayerPrefs.SetInt("PLAYNUMBER", 2);
        Play.Press("GoToGameOne");
        Assert.False(Play.Saw("ad shown"));
        Play.Press("GoToGameOne");
        Assert.True(Play.Saw("ad shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("PLAYNUMBER", -1));
    }

    [Fact]
    public void UnknownStoredSettingsLeaveTheMenuAsItIs()
    {
        Play.Boot();
        // Values the menu does not recognise leave the language label empty and the sfx button
        // without a sprite after Restart.
        PlayerPrefs.SetString("LANGUAGE", "FRENCH");
        PlayerPrefs.SetString("SFXSOUND", "LOUD");
        PlayerPrefs.SetString("MUSICSOUND", "LOUD");
        Play.Restart();
        Assert.Equal("", Menu().LanguageTex.text);
        Assert.Null(Menu()._SfxButtonImage.sprite);

        // The toggles then leave LANGUAGE and MUSICSOUND as stored and both volumes at 1.
        Play.Press("ToggleLanguage");
        Play.Press("ToggleSfxOnOff");
        Play.Press("ToggleMusicOnOff");
        Assert.Equal("FRENCH", PlayerPrefs.GetString("LANGUAGE", ""));
        Assert.Equal(1f, SoundManager._instance._sfxAudioSource.volume);
        Assert.Equal(1f, SoundManager._instance._bgmAudioSource.volume);
        Assert.Equal("LOUD", PlayerPrefs.GetString("MUSICSOUND", ""));
    }

    [Fact]
    public void MenuChatterTypesALineHidesAndRepeats()
    {
        Play.Boot();
        TextManager chatter = Object.FindObjectsOfType<TextManager>()[0];
        Assert.True(chatter.RandomTex.gameObject.activeSelf);
        // One character is typed at first; the line hides within 10 s showing one of the
        // _Caracter_RandomTexString entries, stays hidden at least 2.9 s longer and returns within
        // 12.2 s.
        Assert.Equal(1, chatter.RandomTex.text.Length);
        Assert.True(Play.Until(() => !chatter.RandomTex.gameObject.activeSelf, 10));
        Assert.Contains(chatter.RandomTex.text, chatter._Caracter_RandomTexString);
        Play.Wait(2.9f);
        Assert.False(chatter.RandomTex.gameObject.activeSelf);
        Assert.True(Play.Until(() => chatter.RandomTex.gameObject.activeSelf, 12.2f));
    }

    [Fact]
    public void TutorialChatterTypesItsFourLinesInOrder()
    {
        Play.Boot();
        Play.Press("CoSetTutorialTex");
        Play.Wait(40);
        // Each line is searched after the previous match, so the four tutorial lines must appear
        // in this order within the 40 s waited.
        int last = -1;
        foreach (string line in new[] { "쓰레기 같은 고민했구나", "우때인 화이팅!!", "당신이 무심코 던진 팩트\\n누군가에겐 상처가 될수 있습니다.", "어시 완료" })
        {
            int at = Play.Lines.IndexOf("[RandomTex] text \"" + line + "\"", last + 1);
            Assert.True(at > last);
            last = at;
        }
    }

    [Fact]
    public void MusicStartsOnceAndSurvivesTheScenes()
    {
        Play.Boot();
        SoundManager music = SoundManager._instance;
        Play.Press("GoToGameOne");
        Assert.True(Play.Until(() => GameManager._instance != null));
        Play.Press("GoToMain");
        Play.Wait(Play.Frame);

        // After a trip to GameOne and back, the same single SoundManager remains, and its music
        // was started only once and is still playing.
        Assert.Same(music, SoundManager._instance);
        Assert.Single(Object.FindObjectsOfType<SoundManager>());
        Assert.Single(Play.Lines.FindAll(l => l == "[SoundManager] plays _bgmClip"));
        Assert.True(music._bgmAudioSource.isPlaying);
    }
}
