/*
 * Drives whole runs of the game through the Game helper to check level loading. Every level from 1
 * to 35 must be built with one puck, one finish and three stars, and a number past the last falls
 * back to level one. Reload and a double tap must put a launched puck back at its start, and
 * previous and next must wrap around the level range. Each test makes its own Game, and a saved
 * MaxLevel unlocks the levels it opens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Opening levels, and reloading and going back.</summary>
public class LevelTests
{
    /// <summary>
    /// Counts the lines of a `show` listing that carry the tag in brackets, so "Star" counts
    /// objects tagged exactly Star.
    /// </summary>
    static int Count(string shown, string tag)
    {
        return shown.Split('\n').Count(l => l.Contains("[" + tag + "]"));
    }

    [Fact]
    public void EveryLevelIsBuiltAndANumberPastTheLastFallsBackToLevelOne()
    {
        // MaxLevel 35 in the saved settings unlocks every button in the level list, so Open can
        // click any level.
        using var game = new Game("MaxLevel\t35\n");
        for (int level = 1; level <= 35; level++)
        {
            game.Open(level);
            var shown = game.Do("show");
            Assert.Contains("text \"level: " + level + "\"", shown);
            Assert.Equal(1, Count(shown, "Shim"));
            Assert.Equal(1, Count(shown, "Finish"));
            Assert.Equal(3, Count(shown, "Star"));
            Assert.All(GameProcess.Instance.CollisionObjects, o => Assert.Contains(o.name + " [CollisionObject]", shown));
            Assert.Equal(Shim.Instance.Collisions.ToString(), Shim.Instance.GetComponentInChildren<Text>().text);
            Assert.Contains((Color32)GameProcess.cam.backgroundColor, GameProcess.BGColors);
            // Only levels 1, 4 and 11 show a Tutor object, and every other level's listing must
            // lack it.
            Assert.Equal(level == 1 || level == 4 || level == 11, shown.Contains("Tutor "));
            // Escape goes back to the menu, so the next Open starts again from the Play button.
            game.Do("key escape");
        }
        Assert.Equal(64, Menu.Instance.CurrentLevel.fontSize);

        game.Open(35);
        // LoadLevel refuses 36, one past LevelsCount, and the wait lets the fallback load of level
        // 1 finish before it is checked.
        Assert.False(GameProcess.Instance.LoadLevel(36));
        game.Do("wait 0.1");
        Assert.Equal(1, GameProcess.Instance.CurentLevel);
        Assert.Equal(35, GameProcess.LevelsCount);
        Assert.Equal(1, Count(game.Do("show"), "Shim"));
        Assert.Contains("text \"level: 1\"", game.Shown("CurrentLevel"));
    }

    [Fact]
    public void ReloadAndDoubleTapRestartALaunchedLevel()
    {
        using var game = new Game();
        game.Open(1);
        var start = Shim.Instance.transform.position;
        // A double tap before any launch must leave the puck unlaunched.
        game.DoubleTap(900, 300);
        game.Do("wait 0.1");
        Assert.False(Shim.Instance.HasStartedForce);

        // Flick drags from the puck's own position, so the puck is launched, and Reload must then
        // put it back where it started.
        game.Flick(100, 200);
        game.Do("wait 0.2");
        game.Do("click Reload", "wait 0.1");
        Assert.False(Shim.Instance.HasStartedForce);
        Assert.Equal(start, Shim.Instance.transform.position);

        game.Flick(100, 200);
        game.Do("wait 0.2");
        // A double tap after a launch restarts the same level instead of moving on.
        game.DoubleTap(900, 300);
        game.Do("wait 0.1");
        Assert.False(Shim.Instance.HasStartedForce);
        Assert.Equal(start, Shim.Instance.transform.position);
        Assert.Equal(1, GameProcess.Instance.CurentLevel);
    }

    [Fact]
    public void PreviousAndNextLevelWrapAndReloadLevelRebuildsTheScene()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(2);
        // From level 2 the step to 1 shows at once without a wait. One step below 1 wraps to 35,
        // and NextLevel from 35 wraps back to 1.
        GameProcess.Instance.PreviousLevel();
        Assert.Equal(1, GameProcess.Instance.CurentLevel);
        GameProcess.Instance.PreviousLevel();
        game.Do("wait 0.1");
        Assert.Equal(35, GameProcess.Instance.CurentLevel);
        Assert.Contains("text \"level: 35\"", game.Shown("CurrentLevel"));
        GameProcess.Instance.NextLevel();
        game.Do("wait 0.1");
        Assert.Equal(1, GameProcess.Instance.CurentLevel);

        var before = GameProcess.Instance;
        // ReloadLevel builds a new scene with a new GameProcess instance and the start menu, where
        // Play is shown and there is no CurrentLevel label.
        GameUtils.ReloadLevel();
        game.Do("wait 0.1");
        Assert.NotSame(before, GameProcess.Instance);
        Assert.NotNull(game.Shown("Play"));
        Assert.Null(game.Shown("CurrentLevel"));
    }
}
