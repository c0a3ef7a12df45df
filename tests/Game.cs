using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Diagnostics;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as one program run does: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One run of the example: the scene that it builds, its typed commands and what it prints, over a
/// settings file of the test's own.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string Prefs = Path.GetTempFileName();
    readonly StringWriter _output = new StringWriter();
    readonly Stopwatch _sinceRelease = Stopwatch.StartNew();
    Host _host;

    public Game(string savedPrefs = "")
    {
        File.WriteAllText(Prefs, savedPrefs);
        Start();
    }

    /// <summary>A start of the program: the game's statics begin anew and read the saved settings.</summary>
    public void Start()
    {
        Statics(Prefs);
        _host = new Host(1080, 1920, _output);
    }

    /// <summary>
    /// Sets the game's statics as a new process has them (their static constructors run once a
    /// process), then loads the settings saved in the file.
    /// </summary>
    public static void Statics(string prefs)
    {
        PlayerPrefs.FilePath = prefs;
        var hidden = BindingFlags.Static | BindingFlags.NonPublic;
        typeof(GameProcess).GetField("_levelsCount", hidden).SetValue(null, 35);
        typeof(Settings).GetField("_maxLevel", hidden).SetValue(null, 1);
        typeof(Settings).GetField("_lastOpenedLevel", hidden).SetValue(null, 1);
        typeof(Settings).GetProperty("IsFirstLoad").SetValue(null, false);
        Settings.Load();
    }

    /// <summary>
    /// Runs the commands and returns what they printed. DoubleClick times taps on the real clock, so
    /// a press waits until a quarter second has passed since the last release.
    /// </summary>
    public string Do(params string[] commands)
    {
        int from = _output.GetStringBuilder().Length;
        foreach (var c in commands)
        {
            if (c.StartsWith("down"))
                Thread.Sleep(Math.Max(0, 300 - (int)_sinceRelease.ElapsedMilliseconds));
            _host.Execute(c);
            if (c == "up")
                _sinceRelease.Restart();
        }
        return _output.ToString().Substring(from);
    }

    /// <summary>Two quick taps at a screen point.</summary>
    public string DoubleTap(float x, float y)
    {
        int from = _output.GetStringBuilder().Length;
        foreach (var c in new[] { Point("down", x, y), "up", Point("down", x, y), "up" })
            _host.Execute(c);
        _sinceRelease.Restart();
        return _output.ToString().Substring(from);
    }

    /// <summary>The line that `show` prints for the named object, or null.</summary>
    public string Shown(string name)
    {
        return Do("show").Split('\n').FirstOrDefault(l => l.StartsWith(name + " "));
    }

    public string Saved { get { return File.ReadAllText(Prefs); } }

    /// <summary>Opens a level from the level list.</summary>
    public string Open(int level)
    {
        return Do("click Play", "click Level" + level, "wait 0.1");
    }

    /// <summary>Presses on the puck, drags it by the given pixels and lets go.</summary>
    public string Flick(float dx, float dy)
    {
        var p = Shim.Instance.transform.position;
        return Do(Point("down", p.x, p.y), Point("move", p.x + dx, p.y + dy), "up");
    }

    public static string Point(string command, float x, float y)
    {
        return FormattableString.Invariant($"{command} {x} {y}");
    }

    public void Dispose()
    {
        File.Delete(Prefs);
    }
}
