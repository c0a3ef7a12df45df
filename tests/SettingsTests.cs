/*
 * Each test writes saved settings text to a temporary file and passes its path to Game.Statics. It
 * then checks the Settings properties and the text written back to that file: defaults on empty
 * input, the range limits on the level setters, the separate music and effects bits, and the
 * semicolon list of star counts.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>The settings rules that the settings job rests on: Settings.Load and Save through PlayerPrefs.</summary>
public class SettingsTests
{
    static string Load(string saved)
    {
        // The path is returned so a test can read back what the setters wrote.
        var path = Path.GetTempFileName();
        File.WriteAllText(path, saved);
        Game.Statics(path);
        return path;
    }

    [Fact]
    public void FirstLoadTurnsMusicAndEffectsOnAtLevelOne()
    {
        Load("");
        Assert.True(Settings.IsFirstLoad);
        Assert.Equal(1, Settings.MaxLevel);
        Assert.Equal(1, Settings.LastOpenedLevel);
        Assert.True(Settings.IsSound);
        Assert.True(Settings.IsSoundFX);
        Assert.False(Settings.IsLoadOnStart);
        // An empty save gives 35 levels, each with zero stars.
        Assert.Equal(new int[35], Settings.LevelsStars);
    }

    [Fact]
    public void MaxLevelOnlyGrows()
    {
        var path = Load("MaxLevel\t4\n");
        // With 4 stored, 2 is ignored, 6 is taken, and 5 is then below 6, so 6 stays.
        Settings.MaxLevel = 2;
        Settings.MaxLevel = 6;
        Settings.MaxLevel = 5;
        Assert.Equal(6, Settings.MaxLevel);
        Assert.Contains("MaxLevel\t6", File.ReadAllText(path));
    }

    [Fact]
    public void LastOpenedLevelStaysWithinTheLevels()
    {
        var path = Load("LastOpenedLevel\t9\n");
        Assert.Equal(9, Settings.LastOpenedLevel);
        // Both 36 and 0 fall outside 1 to 35, so 9 is kept.
        Settings.LastOpenedLevel = 36;
        Settings.LastOpenedLevel = 0;
        Assert.Equal(9, Settings.LastOpenedLevel);
        Settings.LastOpenedLevel = 35;
        Assert.Contains("LastOpenedLevel\t35", File.ReadAllText(path));
    }

    [Fact]
    public void MusicAndEffectsAreSeparateBits()
    {
        var path = Load("");
        Settings.IsSound = false;
        Assert.True(Settings.IsSoundFX);
        // Music off with effects on is written as 2, and music on with effects off as 1.
        Assert.Contains("Sound\t2", File.ReadAllText(path));
        Settings.IsSoundFX = false;
        Settings.IsSound = true;
        Assert.False(Settings.IsSoundFX);
        Assert.Contains("Sound\t1", File.ReadAllText(path));
        Settings.IsLoadOnStart = true;
        // Save is called here so the reloaded text holds the load-on-start flag.
        Settings.Save();

        Load(File.ReadAllText(path));
        Assert.True(Settings.IsSound);
        Assert.False(Settings.IsSoundFX);
        Assert.True(Settings.IsLoadOnStart);
    }

    [Fact]
    public void StarsAreKeptAsASemicolonListOfTheBest()
    {
        var path = Load("LevelsStars\t0;2\n");
        Settings.SetLevelStar(2, 1);
        // A lower count (1 after 2) is not written over the best.
        Assert.DoesNotContain("LevelsStars\t0;1", File.ReadAllText(path));
        Settings.SetLevelStar(3, 3);
        // 3 set entries plus 32 zeros make the 35 levels.
        var expected = "0;2;3;" + string.Join(";", Enumerable.Repeat("0", 32));
        Assert.Contains("LevelsStars\t" + expected, File.ReadAllText(path));

        // A 38-entry list is read back as only its first 35 entries.
        Load("LevelsStars\t" + expected + ";1;1;1\n");
        Assert.Equal(35, Settings.LevelsStars.Length);
        Assert.Equal(new[] { 0, 2, 3 }, Settings.LevelsStars.Take(3));
    }
}
