/*
 * Checks the moving level pieces by opening levels that contain them and sampling positions,
 * angles and the puck's velocity between short waits. Several tests also add or retune a component
 * on a built object, such as a MovableTo path, a second Rotatable or a Forcible's Force, to check
 * behaviour the levels alone don't show. Waits are in seconds of game time, and the ranges allow
 * for whole-frame steps.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The moving pieces: movers, spinners, step turners, gravity wells, portals and force zones.</summary>
public class PiecesTests
{
    /// <summary>
    /// Returns a Game with every level unlocked and the given level already open. The caller owns
    /// it and disposes it with using.
    /// </summary>
    static Game Level(int level)
    {
        var game = new Game("MaxLevel\t35\n");
        game.Open(level);
        return game;
    }

    /// <summary>
    /// Flicks at an angle in degrees from the positive x axis with a drag of the given length in
    /// pixels. For example, 90 degrees and 100 give a drag of about (0, 100).
    /// </summary>
    static void FlickAt(Game game, float degrees, float length)
    {
        float rad = degrees * MathF.PI / 180;
        game.Flick(length * MathF.Cos(rad), length * MathF.Sin(rad));
    }

    [Fact]
    public void MovableToPausesThenGoesToTheNextPointAndBack()
    {
        using var game = Level(22);
        var block = GameProcess.Instance.CollisionObjects[4].transform;
        float top = 0, firstMove = 0, lastAtTop = 0, backDown = 0, movesAgain = 0;
        // t starts one frame after the 0.1 second wait that Open ends with (0.1 + 0.0167 =
        // 0.1167), and each pass adds a frame, so t tracks time since the level opened.
        for (float t = 0.1167f; t < 4; t += Host.FrameTime)
        {
            game.Do("wait 0.0167");
            float y = block.position.y;
            Assert.Equal(918, block.position.x, 1);
            // firstMove is the first frame the block leaves its start height of 0. lastAtTop is
            // the last frame it is within 0.1 of the top at 810, so backDown minus lastAtTop
            // covers the pause at the top plus the trip down.
            if (y > 0 && firstMove == 0) firstMove = t;
            if (y >= 809.9f) { top = y; lastAtTop = t; }
            if (top > 0 && y < 0.1f && backDown == 0) backDown = t;
            if (backDown > 0 && y > 0.1f && movesAgain == 0) movesAgain = t;
        }
        Assert.InRange(firstMove, 0.27f, 0.32f);
        Assert.Equal(810, top, 1);
        Assert.InRange(backDown - lastAtTop, 0.95f, 1.1f);
        Assert.InRange(movesAgain - backDown, 0.68f, 0.76f);

        // Path points are in grid units. The asserted numbers imply 108 pixels per unit, so 9
        // units is 972 and x above 971 means the last point is reached. After that, the highest y
        // seen on the reverse trip is the middle point, 7 units or 756 pixels.
        var path = GameProcess.Instance.CollisionObjects[0].AddComponent<MovableTo>();
        path.Positions = new[] { new Vector2(1, 1), new Vector2(5, 7), new Vector2(9, 1) };
        path.HasReverse = true;
        path.Speed = 2000;
        path.transform.position = GameCanvas.ToScreenPosition(1, 1);
        bool atEnd = false;
        float highest = 0;
        for (int i = 0; i < 90; i++)
        {
            game.Do("wait 0.0167");
            atEnd |= path.transform.position.x > 971;
            if (atEnd) highest = MathF.Max(highest, path.transform.position.y);
        }
        Assert.True(atEnd);
        Assert.Equal(756, highest, 0);
    }

    [Fact]
    public void RotatableSpinsOnItsOwnAxisOrAboutAPoint()
    {
        using var game = Level(7);
        // Both of level 7's objects turn 80 degrees in a second, the second in the opposite sense
        // to the first. The second's centre doesn't move, so it spins on its own axis.
        var right = GameProcess.Instance.CollisionObjects[0].transform;
        var left = GameProcess.Instance.CollisionObjects[1].transform;
        var centre = left.position;
        float from = right.rotation.eulerAngles.z;
        game.Do("wait 1");
        Assert.Equal(from + 80, right.rotation.eulerAngles.z, 0);
        Assert.Equal(360 - from - 80, left.rotation.eulerAngles.z, 0);
        Assert.Equal(centre, left.position);
        // The level's own Rotatable is switched off and the angle reset, so only the added one
        // moves the object.
        left.rotation = Quaternion.identity;
        left.gameObject.GetComponent<Rotatable>().enabled = false;

        // Around is the grid point (5, 7.5), or 540 by 810 pixels. A quarter turn at 90 degrees a
        // second leaves the object directly below that point, 270 pixels away.
        var around = left.gameObject.AddComponent<Rotatable>();
        around.Around = new Vector3(5, 7.5f);
        around.Speed = 90;
        game.Do("wait 1");
        Assert.Equal(540, left.position.x, 0);
        Assert.Equal(810 - 270, left.position.y, 0);
    }

    [Fact]
    public void RotatableToTurnsInStepsAndMirrorsItsWayBack()
    {
        using var game = Level(24);
        var block = GameProcess.Instance.CollisionObjects[2].transform;
        // Level 24's block holds at 0 for half a second, has stepped to 315 after two seconds and
        // is back at 0 after 3.3. IEEERemainder maps an angle just under 360 near 0, so either
        // side of 0 passes.
        game.Do("wait 0.5");
        Assert.Equal(0, block.rotation.eulerAngles.z, 1);
        game.Do("wait 1.5");
        Assert.Equal(315, block.rotation.eulerAngles.z, 1);
        game.Do("wait 1.3");
        Assert.Equal(0, MathF.IEEERemainder(block.rotation.eulerAngles.z, 360), 1);
    }

    [Fact]
    public void RotatableToSwingsAboutItsPivotAndKicksThePuck()
    {
        using var game = Level(34);
        var block = GameProcess.Instance.CollisionObjects[1].transform;
        // Position is checked as well as angle, because a block turning about a pivot also moves.
        game.Do("wait 0.55");
        Assert.Equal(324, block.position.x, 0);
        Assert.Equal(1442, block.position.y, 0);
        Assert.Equal(90, block.rotation.eulerAngles.z, 1);

        // Reload starts the swing over as the puck is flicked straight up into it, and the hit
        // must leave the puck moving right faster than 500.
        game.Do("click Reload");
        game.Flick(0, 300);
        Assert.Contains("sound: Hit", game.Do("wait 0.5"));
        Assert.True(Shim.Instance.Rb.velocity.x > 500);
    }

    [Fact]
    public void PointGravityPullsInOrPushesOutAndPulses()
    {
        using var game = Level(25);
        // The well's first child is the pulse graphic, whose scale drops below 1 as it pulses.
        var pulse = GameObject.FindGameObjectsWithTag("PointGravity")[0].transform.GetChild(0);
        FlickAt(game, 117.5f, 100);
        // On level 25 the well pulls, so the puck speeds up after launch. On level 29 the velocity
        // toward the point (0, 810) turns from positive to negative, so that field pushes out.
        float launched = Shim.Instance.Rb.velocity.magnitude;
        game.Do("wait 0.35");
        Assert.True(Shim.Instance.Rb.velocity.magnitude > launched);
        Assert.True(pulse.localScale.x < 1);

        game.Do("key escape");
        game.Open(29);
        FlickAt(game, 141.3f, 150);
        var toCentre = (new Vector2(0, 810) - (Vector2)Shim.Instance.transform.position).normalized;
        Assert.True(Vector2.Dot(Shim.Instance.Rb.velocity, toCentre) > 0);
        game.Do("wait 0.7");
        Assert.True(Vector2.Dot(Shim.Instance.Rb.velocity, toCentre) < 0);
    }

    [Fact]
    public void PortalSendsThePuckToTheNextPortalWithoutBouncingBack()
    {
        using var game = Level(26);
        FlickAt(game, 118, 300);
        var puck = Shim.Instance;
        bool arrived = false;
        for (int i = 0; i < 40 && !arrived; i++)
        {
            game.Do("wait 0.0167");
            // Past x 800 and y 1300 the puck is near the exit portal. A further 0.05 s checks that
            // it stays within 200 pixels of (864, 1377) and is not sent back.
            arrived = puck.transform.position.x > 800 && puck.transform.position.y > 1300;
        }
        Assert.True(arrived);
        game.Do("wait 0.05");
        Assert.True(Vector2.Distance(puck.transform.position, new Vector2(864, 1377)) < 200);
    }

    [Fact]
    public void ForceZonesSlowDownOrTurnThePuck()
    {
        using var game = Level(32);
        FlickAt(game, 68, 300);
        var body = Shim.Instance.Rb;
        bool slowed = false;
        for (int i = 0; i < 30; i++)
        {
            game.Do("wait 0.0167");
            // Drag is sampled every frame because it is 10 only while the puck is in the slowing
            // zone, and it is back at 1.5 once the puck leaves.
            slowed |= body.drag == 10;
        }
        Assert.True(slowed);
        Assert.Equal(1.5f, body.drag);

        game.Do("key escape");
        game.Open(35);
        // The forcing zone on level 35 is the PointGravity-tagged object with a Forcible, and its
        // first child holds the arrow images whose alpha changes during play.
        var arrows = GameObject.FindGameObjectsWithTag("PointGravity").First(o => o.GetComponent<Forcible>() != null).transform.GetChild(0);
        var before = arrows.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.a;
        FlickAt(game, 30, 300);
        game.Do("wait 0.3");
        var v = Shim.Instance.Rb.velocity;
        // At full strength the zone turns the flight straight left, with no vertical speed and
        // more than 3000 to the left.
        Assert.Equal(0, v.y, 1);
        Assert.True(v.x < -3000);
        Assert.NotEqual(before, arrows.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.a);

        game.Do("key escape");
        game.Open(35);
        // At half the Force the puck still ends up moving left faster than 1000, and its drag
        // stays at 1.5.
        GameObject.FindGameObjectsWithTag("PointGravity").First(o => o.GetComponent<Forcible>() != null).GetComponent<Forcible>().Force = 0.5f;
        FlickAt(game, 30, 300);
        game.Do("wait 0.3");
        Assert.True(Shim.Instance.Rb.velocity.x < -1000);
        Assert.Equal(1.5f, Shim.Instance.Rb.drag);
    }
}
