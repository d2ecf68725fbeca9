using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game at the Title scene and runs frames in real time. Each line typed is a command:
/// a button's name, "Escape" for the back key, or "wait N" to let N seconds of game time pass
/// before the next command. The end of input or the game's Quit ends it.
/// </summary>
public static class Program
{
    public static void Main()
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line.Trim());
            }
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        Scenes.Register();
        SceneManager.LoadScene("Title");
        Stopwatch clock = Stopwatch.StartNew();
        double waiting = 0;
        while (!Engine.QuitRequested)
        {
            if (waiting <= 0 && commands.TryTake(out string command))
            {
                if (command.StartsWith("wait "))
                {
                    waiting = double.Parse(command.Substring(5), CultureInfo.InvariantCulture);
                }
                else if (command.Length > 0)
                {
                    try
                    {
                        Scenes.Press(command);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.InnerException ?? e);
                    }
                }
            }
            else if (waiting <= 0 && commands.IsCompleted)
            {
                break;
            }
            Thread.Sleep(15);
            float elapsed = (float)clock.Elapsed.TotalSeconds;
            clock.Restart();
            Engine.Step(elapsed);
            waiting -= Time.deltaTime;
        }
    }
}
