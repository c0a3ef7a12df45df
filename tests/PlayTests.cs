/*
 * Checks play on a level. It covers how a flick's drag sets launch direction and speed, a locked
 * puck that fires at a fixed angle, and blocks the player can drag or turn before launch. It also
 * covers the hit counter, deadly and breakable blocks, stars with the finish, and the particle
 * burst from a tap. Each test opens a level through the Game helper. Results are read from the
 * puck's Rigidbody, the printed sound lines and the settings file.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Flicking the puck, moving blocks, bounces and hazards, stars and the finish, particles.</summary>
public class PlayTests
{
    /// <summary>
    /// Direction of a vector in degrees from the positive x axis, from -180 to 180. For example,
    /// (100, 200) gives about 63.4.
    /// </summary>
    static float Angle(Vector2 v)
    {
        return MathF.Atan2(v.y, v.x) * 180 / MathF.PI;
    }

    [Fact]
    public void FlickLaunchesAlongTheDragHarderWhenFasterAndTheTrailFollows()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(2);
        game.Flick(100, 200);
        var quick = Shim.Instance.Rb.velocity;
        Assert.True(Shim.Instance.HasStartedForce);
        // The launch follows the drag's own direction, not its reverse.
        Assert.Equal(Angle(new Vector2(100, 200)), Angle(quick), 1);
        game.Do("wait 0.2");
        // The trail is kept on the puck while it flies, and only x and y are compared.
        Assert.Equal((Vector2)Shim.Instance.transform.position, (Vector2)GameProcess.Instance.TrailPrefab.transform.position);

        game.Do("click Reload", "wait 0.1");
        var p = Shim.Instance.transform.position;
        // Holding the same drag 0.4 s before release must give less than 40 percent of the quick
        // flick's speed (1 / 2.5), so speed depends on how fast the drag was made.
        game.Do(Game.Point("down", p.x, p.y), Game.Point("move", p.x + 100, p.y + 200), "wait 0.4", "up");
        Assert.True(quick.magnitude > 2.5f * Shim.Instance.Rb.velocity.magnitude);

        game.Do("click Reload", "wait 0.1");
        // Without any release, holding the drag 0.8 s still launches the puck at a speed above
        // 100.
        game.Do(Game.Point("down", p.x, p.y), Game.Point("move", p.x + 100, p.y + 200), "wait 0.8");
        Assert.True(Shim.Instance.HasStartedForce);
        Assert.True(Shim.Instance.Rb.velocity.magnitude > 100);
    }

    [Fact]
    public void LockedPuckFiresAtItsAngleOnOnePress()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(14);
        Assert.NotNull(game.Shown("LockShim"));
        var p = Shim.Instance.transform.position;
        // The press alone launches level 14's locked puck at 75 degrees, before any drag or
        // release, and the LockShim marker is gone after release.
        game.Do(Game.Point("down", p.x, p.y));
        Assert.True(Shim.Instance.HasStartedForce);
        Assert.Equal(75, Angle(Shim.Instance.Rb.velocity), 1);
        game.Do("up", "wait 0.1");
        Assert.Null(game.Shown("LockShim"));
    }

    [Fact]
    public void BlocksMoveAndTurnOnlyBeforeTheLaunch()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(11);
        var block = GameProcess.Instance.CollisionObjects[1].transform;
        // The block follows only the drag's y and keeps x 810, so a move to (700, 1000) puts it at
        // (810, 1000). A drag far past the top stops at 1620.
        game.Do("down 810 810", "move 700 1000");
        Assert.Equal(new Vector2(810, 1000), (Vector2)block.position);
        game.Do("move 700 5000", "up");
        Assert.Equal(new Vector2(810, 1620), (Vector2)block.position);
        // After the tap at (135, 135), a drag on the block leaves it at 1620, since blocks move
        // only before the launch.
        game.Do("down 135 135", "up", "down 810 1620", "move 810 1200", "up");
        Assert.Equal(new Vector2(810, 1620), (Vector2)block.position);

        game.Do("key escape");
        game.Open(4);
        var turning = GameProcess.Instance.CollisionObjects[1].transform;
        // A 50-pixel drag on the turning block turns it to 50 degrees, and the same drag at the
        // second point turns it back to 0.
        game.Do("down 700 1215", "move 700 1265", "up");
        Assert.Equal(50, turning.rotation.eulerAngles.z, 1);
        game.Do("down 450 1108", "move 450 1158", "up");
        Assert.Equal(0, turning.rotation.eulerAngles.z % 360, 1);
    }

    [Fact]
    public void HitsCountDownAndTheBumpSoundsAndStoppingRestarts()
    {
        using var game = new Game();
        game.Open(1);
        var puck = Shim.Instance;
        // The puck's text child counts hits down, showing 2 after the first bump on level 1.
        var printed = game.Flick(150, 0) + game.Do("wait 1");
        Assert.Equal("2", puck.GetComponentInChildren<UnityEngine.UI.Text>().text);
        Assert.Contains("sound: Hit", printed);
        // Six more seconds let the puck stop, which plays Destroy and builds a new, unlaunched
        // puck.
        printed = game.Do("wait 6");
        Assert.Contains("sound: Destroy", printed);
        Assert.NotSame(puck, Shim.Instance);
        Assert.False(Shim.Instance.HasStartedForce);
    }

    [Fact]
    public void OneHitTooManyRestartsTheLevel()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(20);
        var puck = Shim.Instance;
        // On level 20 a single bump is already too many, so Hit and Destroy both print within half
        // a second and the puck is replaced.
        game.Flick(300, 0);
        var printed = game.Do("wait 0.5");
        Assert.Contains("sound: Hit", printed);
        Assert.Contains("sound: Destroy", printed);
        Assert.NotSame(puck, Shim.Instance);
    }

    [Fact]
    public void DeadlyBlockRestartsAndDestroyableBlockBreaks()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(6);
        var puck = Shim.Instance;
        game.Flick(464, 238);
        Assert.Contains("sound: Destroy", game.Do("wait 0.5"));
        Assert.NotSame(puck, Shim.Instance);
        // Dying on the deadly block restarts the level and leaves MaxLevel at 35.
        Assert.Equal(35, Settings.MaxLevel);
        var deadly = GameProcess.Instance.CollisionObjects[2].GetComponent<CollisionObject>();
        // Once IsDiable is false, the block's sprite must be the one named single.
        deadly.IsDiable = false;
        Assert.Equal("single", deadly.GetComponent<UnityEngine.UI.Image>().sprite.name);

        game.Do("key escape");
        game.Open(2);
        var block = GameProcess.Instance.CollisionObjects[0];
        var printed = game.Flick(0, 300) + game.Do("wait 0.3");
        // Destroy is the first thing printed, so the block breaks on the first contact of the
        // flight. The broken block then compares false as a destroyed object, and a particle clone
        // is left on the canvas.
        Assert.StartsWith("sound: Destroy\n", printed);
        Assert.False(block);
        Assert.Contains("Particle(Clone)", game.Do("show"));
    }

    [Fact]
    public void HittingO1OnLevelTenAlsoBreaksTheFifthBlock()
    {
        using var game = new Game("MaxLevel\t35\n");
        game.Open(10);
        var blocks = GameProcess.Instance.CollisionObjects;
        game.Flick(0, 300);
        game.Do("wait 0.5");
        // Breaking block 0 on level 10 also destroys block 4, while block 1 stays.
        Assert.False(blocks[0]);
        Assert.False(blocks[4]);
        Assert.True(blocks[1]);
    }

    [Fact]
    public void StarsAreCollectedAndTheFinishOpensTheNextLevelSavingProgress()
    {
        using var game = new Game();
        game.Open(1);
        float rad = 51 * MathF.PI / 180;
        // A 300-pixel flick at 51 degrees on level 1 must pick all three stars and reach the
        // finish within six seconds. The finish then saves MaxLevel 2 and the stars as 3;0;0.
        var printed = game.Flick(300 * MathF.Cos(rad), 300 * MathF.Sin(rad)) + game.Do("wait 6");
        Assert.Equal(3, printed.Split('\n').Count(l => l == "sound: Pick"));
        Assert.Equal(2, GameProcess.Instance.CurentLevel);
        Assert.Contains("text \"level: 2\"", game.Shown("CurrentLevel"));
        Assert.Contains("MaxLevel\t2", game.Saved);
        Assert.Contains("LevelsStars\t3;0;0", game.Saved);
    }

    [Fact]
    public void ParticlesBurstFadeAndRemoveThemselvesAfterThreeSeconds()
    {
        using var game = new Game();
        game.Open(1);
        // A tap with a one-pixel move bursts particles at the tap point. At 1.5 s between 3 and 7
        // are within 150 pixels, at 3.5 s all are below half alpha, and at 4.5 s none remain.
        game.Do("down 135 135", "move 135 136", "up", "wait 1.5");
        var canvas = GameProcess.Instance.Canvas.transform;
        var images = Enumerable.Range(0, canvas.childCount).Select(canvas.GetChild)
            .Where(t => t.name == "Particle(Clone)").Select(t => t.GetComponent<UnityEngine.UI.Image>()).ToList();
        Assert.InRange(images.Count, 3, 7);
        Assert.All(images, i => Assert.True(Vector2.Distance(i.transform.position, new Vector2(135, 135)) < 150));
        game.Do("wait 2");
        Assert.All(images, i => Assert.True(i.color.a < 0.5f));
        game.Do("wait 1");
        Assert.DoesNotContain("Particle(Clone)", game.Do("show"));
    }
}
