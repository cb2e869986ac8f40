using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new game with the engine's stand-in and reads what the game printed.
public abstract class SceneTest
{
    readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        Console.SetOut(log);
    }

    protected string[] Lines() => log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    protected int Count(string text) => Lines().Count(line => line.Contains(text));

    // Clicks the middle of a GUI rect laid out for 800x480, scaled to the screen as the scripts scale it.
    protected static void Click(Rect r) => Host.Click((r.x + r.width / 2) * Screen.width / 800, (r.y + r.height / 2) * Screen.height / 480);
}
