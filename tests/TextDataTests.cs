/*
 * Checks TextData's strings, picked by the LANGUAGE pref, and StageData's strike window by direct
 * calls, with no scene booted.
 */
using UnityEngine;
using Xunit;

public class TextDataTests
{
    [Theory]
    [InlineData("ENGLISH", "COME ON!", "YOU ARE TOO SLOW", "Name:Hero", "Name:The SkyMachine, Cyclone")]
    [InlineData("JAPANESE", "かかってこい！", "遅く", "Name:主人公", "Name:SkyMachine、サイクロン")]
    [InlineData("KOREAN", "덤벼라!", "느려", "Name:주인공", "Name: 천왕계를 누비는 사이클론")]
    public void EachLanguageHasItsOwnStrings(string language, string cue, string tooSlow, string hero, string lastBoss)
    {
        PlayerPrefs.SetString("LANGUAGE", language);
        Assert.Equal(cue, TextData.GetFinalSpeechString());
        Assert.Equal(tooSlow, TextData.GetYouAreTooSlowString());
        Assert.StartsWith(hero, TextData.GetBossRadeMainCharTex());
        // The level-25 card differs only in its name line; the stats are the same text in every
        // language.
        Assert.Equal(lastBoss + "\nAttack: 90000\nDefense:250\nSpeed: 10", TextData.GetBossRadeTex(25));
        Assert.NotEmpty(TextData.GetTextList_GameTwo());
    }

    [Fact]
    public void LineCountsCanDifferBetweenLanguages()
    {
        PlayerPrefs.SetString("LANGUAGE", "ENGLISH");
        Assert.Single(TextData.GetTextList_GameOne(16));
        PlayerPrefs.SetString("LANGUAGE", "KOREAN");
        // Level 16 has one English line but three Korean ones.
        Assert.Equal(3, TextData.GetTextList_GameOne(16).Count);
    }

    [Fact]
    public void UnknownLanguageGivesEmptyStringsZeroCardsAndNoLines()
    {
        PlayerPrefs.SetString("LANGUAGE", "FRENCH");
        // An unknown language gives empty speech strings, "0" for both cards and empty line lists.
        Assert.Equal("", TextData.GetFinalSpeechString());
        Assert.Equal("", TextData.GetYouAreTooSlowString());
        Assert.Equal("0", TextData.GetBossRadeTex(5));
        Assert.Equal("0", TextData.GetBossRadeMainCharTex());
        Assert.Empty(TextData.GetTextList_GameOne(1));
        Assert.Empty(TextData.GetTextList_GameTwo());
    }

    [Fact]
    public void LevelsOutsideOneToTwentyFiveHaveNoLines()
    {
        PlayerPrefs.SetString("LANGUAGE", "ENGLISH");
        // Levels 0 and 26 give no lines, while 25 still has some.
        Assert.Empty(TextData.GetTextList_GameOne(0));
        Assert.Empty(TextData.GetTextList_GameOne(26));
        Assert.NotEmpty(TextData.GetTextList_GameOne(25));
    }

    [Fact]
    public void StrikeWindowNarrowsFromOneSecondToFourTenths()
    {
        // The window runs from 1.0 s at level 1 down to 0.4 s at level 25, compared to four
        // decimals.
        Assert.Equal(1.0f, StageData.Get(1), 4);
        Assert.Equal(0.4f, StageData.Get(25), 4);
    }
}
