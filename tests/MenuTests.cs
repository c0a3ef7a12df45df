/*
 * Checks the menu through printed `show` lines and the settings file. It covers the layout and
 * music at start, the level list with its stars and locks, and the sound, effects and
 * load-on-start settings and how they survive a restart. It also covers the about and leaderboard
 * panels and the link buttons. Escape quits and saves only from the main menu, while from the
 * level list or a panel it goes back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu's jobs: start, the level list, settings, the about and leaderboard panels, links.</summary>
public class MenuTests
{
    [Fact]
    public void StartLaysOutTheMenuStartsTheMusicAndEscapeQuitsSaving()
    {
        using var game = new Game();
        // A shown line gives name, tag, centre, rotation, size, sprite and state. With the 1080 by
        // 1920 screen the Game helper makes, x 540 is the horizontal middle.
        Assert.Equal("Play [Untagged] at (540, 1056) rot 0 size 480x480 sprite play interactable", game.Shown("Play"));
        Assert.EndsWith("size 160x160 sprite sound-on interactable", game.Shown("Sound"));
        Assert.EndsWith("sprite fx-on interactable", game.Shown("SoundFX"));
        // The level list's first grandchild holds one button per level, 35 in all, the count
        // Game.Statics sets.
        Assert.Equal(35, Menu.Instance.CanvasLevels.GetChild(0).GetChild(0).childCount);
        Assert.Contains("music: Track1", game.Do("show"));
        // MenuButton is absent at start and is shown only once the level list is open.
        Assert.Null(game.Shown("MenuButton"));

        game.Do("key escape");
        Assert.True(Application.hasQuit);
        // Quitting writes the settings file, and MaxLevel stays 1 for a run that opened no level.
        Assert.Contains("MaxLevel\t1", game.Saved);
        Assert.Contains("Sound\t3", game.Saved);
    }

    [Fact]
    public void LevelListShowsStarsAndLocksLevelsAboveTheHighestReached()
    {
        // Saved stars are one number per level, separated by semicolons. Level 1 is saved with 5
        // yet shows three stars, so the list caps at three, while level 2 shows its one.
        using var game = new Game("MaxLevel\t3\nLevelsStars\t5;1;0\n");
        game.Do("click Play");
        Assert.EndsWith("text \"1\\n * * * \"", game.Do("show").Split('\n').First(l => l.Contains("text \"1\\n")));
        Assert.Contains("text \"2\\n * \"", game.Do("show"));
        // MaxLevel 3 leaves level 3 open and level 4 locked, and clicking a locked button prints a
        // refusal instead of opening it.
        Assert.EndsWith("interactable", game.Shown("Level3"));
        Assert.EndsWith("locked", game.Shown("Level4"));
        Assert.Contains("no button to click: Level4", game.Do("click Level4"));

        game.Do("key escape");
        Assert.NotNull(game.Shown("Play"));
        Assert.False(Application.hasQuit);
        // MenuButton in the level list returns to the main menu, which hides the level buttons
        // again.
        game.Do("click Play", "click MenuButton");
        Assert.NotNull(game.Shown("Play"));
        Assert.Null(game.Shown("Level1"));
    }

    [Fact]
    public void SettingsChangeAtOnceAndAreReadBackAtTheNextStart()
    {
        using var game = new Game("MaxLevel\t35\n");
        // Sound changes at once: the sprite swaps and the music stops without a restart, and the
        // next click starts a track again.
        game.Do("click Sound");
        Assert.EndsWith("sprite sound-off interactable", game.Shown("Sound"));
        Assert.Contains("music: none", game.Do("show"));
        Assert.Contains("sound: Track", game.Do("click Sound"));
        game.Do("click Sound", "click SoundFX");
        Assert.EndsWith("sprite fx-off interactable", game.Shown("SoundFX"));
        // IsLoadOnStart makes the next start open the last opened level, here 7, directly. Quit
        // saves the settings before Start reads the file again.
        game.Do("click Play", "click IsLoadOnStart", "click Level7", "quit");

        game.Start();
        Assert.Equal(7, GameProcess.Instance.CurentLevel);
        Assert.Contains("text \"level: 7\"", game.Shown("CurrentLevel"));
        // Sound was clicked three times, ending off, and effects once, and both states come back
        // after the restart.
        Assert.False(Settings.IsSoundFX);
        Assert.Contains("music: none", game.Do("show"));
        game.Do("click MenuButton");
        Assert.EndsWith("sprite sound-off interactable", game.Shown("Sound"));
    }

    [Fact]
    public void AboutAndLeaderboardPanelsOpenAndClose()
    {
        using var game = new Game();
        game.Do("click About");
        // About and LeaderBoard share the panel named Leader. About fills its text and LeaderBoard
        // empties it, and a second LeaderBoard click closes the panel along with the RollUp
        // button.
        Assert.Contains("text \"Puck Flick v1.0\\ncontact@studio.example\\n\"", game.Shown("Leader"));
        Assert.NotNull(game.Shown("BackGround"));
        Assert.NotNull(game.Shown("RollUp"));
        game.Do("click LeaderBoard");
        Assert.Contains("text \"\"", game.Shown("Leader"));
        game.Do("click LeaderBoard");
        Assert.Null(game.Shown("Leader"));
        Assert.Null(game.Shown("RollUp"));

        // Escape with the about panel open closes it without quitting.
        game.Do("click About", "key escape");
        Assert.Null(game.Shown("BackGround"));
        Assert.False(Application.hasQuit);
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        using var game = new Game();
        // A link button prints the address it would open. The five store buttons only appear after
        // RollUp is clicked inside the about panel.
        Assert.Contains("open: http://vk.com/calritia", game.Do("click VK"));
        var opened = game.Do("click About", "click RollUp", "click BG", "click SS", "click Away", "click IR");
        foreach (var id in new[] { "vk", "braingames", "ss", "away", "ir" })
            Assert.Contains("open: https://play.google.com/store/apps/details?id=com." + id + ".calritia", opened);
    }
}
