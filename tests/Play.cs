using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start program does: its scenes, its button presses, and frames of 1/60 s
/// of game time without sleeping. What the game prints is kept in Lines.
/// </summary>
public static class Play
{
    public const float Frame = 1 / 60f;
    public static readonly List<string> Lines = new List<string>();

    /// <summary>
    /// A first launch: no saved settings, then the Title scene until the menu is up.
    /// </summary>
    public static void Boot()
    {
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>
    /// Starts the program again, keeping the saved settings.
    /// </summary>
    public static void Restart()
    {
        Engine.Reset();
        SoundManager._instance = null;
        AssetContainer._instance = null;
        Lines.Clear();
        Engine.Output = Lines.Add;
        Scenes.Register();
        SceneManager.LoadScene("Title");
        Assert.True(Until(() => Saw("scene Main")));
        Wait(Frame);
    }

    public static void Press(string command)
    {
        Scenes.Press(command);
        Engine.Step(Frame);
    }

    public static void Wait(float seconds)
    {
        Until(() => false, seconds);
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most the given seconds of game time.
    /// </summary>
    public static bool Until(Func<bool> done, float seconds = 60)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            if (done())
            {
                return true;
            }
            Engine.Step(Frame);
        }
        return done();
    }

    public static bool Saw(string text)
    {
        return Lines.Exists(line => line.Contains(text));
    }
}
