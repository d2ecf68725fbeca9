using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void TitleFillsTheSliderThenOpensTheMenu()
    {
        Play.Boot();
        Assert.Contains("[_loadingSlider] value 0.98", Play.Lines);
        Assert.True(Play.Lines.IndexOf("[_loadingSlider] value 0.98") < Play.Lines.IndexOf("scene Main"));
        Assert.NotNull(Object.FindObjectsOfType<MainManager>()[0]);
    }
}
