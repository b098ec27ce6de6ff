/*
 * Drives animation and motion components frame by frame through the engine harness and checks
 * their state at chosen times. Each test builds its objects inside `Load`, then advances time with
 * `Engine.Frame`, `Engine.Run`, `Engine.Key`, `Engine.Axis` or pointer moves and asserts on
 * positions, angles, colours, animator triggers and log lines. Objects created in the `Load`
 * callback are captured into locals so the assertions can reach them afterwards. `Near` compares
 * vectors within a tolerance where float drift makes exact equality unreliable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MotionTests : EngineTest
{
    /// <summary>
    /// Passes when the two vectors differ by less than 0.001 in length, so small float error from
    /// tweens or frame steps is tolerated; the failure message shows both values.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, $"{expected} != {actual}");

    [Fact]
    public void J2_KeysSetTheTriggersAndTwoInOneFrameFireOnlyTheFirst()
    {
        Animator a = null;
        Load(() => a = Make("Unicorn", null, typeof(Animator), typeof(FatUnicornAnimManager)).GetComponent<Animator>());
        // Each key gets its own frame, so every press is seen on its own and adds exactly one
        // trigger.
        foreach (var k in new[] { KeyCode.A, KeyCode.S, KeyCode.D, KeyCode.F, KeyCode.G }) { Engine.Key(k); Engine.Frame(); }
        // An empty frame separates the single presses from the two presses that follow.
        Engine.Frame();
        // G and A land in the same frame; the expected list gains only idleAnim, A's trigger, and
        // not G's walkingAnim, even though G was pressed first.
        Engine.Key(KeyCode.G); Engine.Key(KeyCode.A); Engine.Frame();
        Assert.Equal(new[] { "idleAnim", "wavingAnim", "yeahAnim", "takeAwayAnim", "walkingAnim", "idleAnim" }, a.triggers);
    }

    [Fact]
    public void J22_HandHintPulsesAndSwipes()
    {
        HandHint h = null; SpriteRenderer r = null;
        Load(() =>
        {
            // The hand starts fully transparent, so alpha 1 later shows that a hint faded it in.
            r = Add<SpriteRenderer>("Hand", Make("Arm").transform); r.color = new Color(1, 1, 1, 0);
            // The parent sits at x 5 and the hand at local (1,2), so the hand's world position is
            // (6,2,0).
            r.transform.parent.position = new Vector3(5, 0, 0); r.transform.localPosition = new Vector3(1, 2, 0);
            // The swipe target is given in the parent's space: local (3,2,0) plus the parent's x 5
            // gives the world (8,2,0) checked after the swipe.
            h = r.gameObject.AddComponent<HandHint>(); h.swipeHandToPos = new Vector3(3, 2, 0);
        });
        Engine.Frame();
        h.ShowClickHint(); Engine.Run(0.25f);
        // A quarter second after the click hint starts, the hand is opaque and has grown to scale
        // 1.1.
        Assert.Equal(1f, r.color.a, 3); Assert.Equal(1.1f, h.transform.localScale.x, 3);
        Engine.Run(0.35f);
        h.HideClickHint();
        // The scale is captured at the moment of hiding so the next check can show it stays frozen
        // while the hand fades out.
        var scale = h.transform.localScale;
        Engine.Run(0.25f);
        Assert.Equal(0f, r.color.a, 3); Near(scale, h.transform.localScale);
        h.ShowClickHint();
        // Showing the click hint again resets the scale to one at once, before any frame runs.
        Near(Vector3.one, h.transform.localScale);
        h.HideClickHint(); Engine.Run(0.25f);
        h.ShowSwipeHint(); Engine.Run(0.5f);
        Assert.Equal(1f, r.color.a, 3); Near(new Vector3(8, 2, 0), h.transform.position);
        Engine.Run(0.2f);
        h.HideSwipeHint(); Engine.Run(0.5f);
        // Hiding the swipe brings the hand back to its start at world (6,2,0), and the extra 0.3 s
        // that follows shows it does not move again.
        Assert.Equal(0f, r.color.a, 3); Near(new Vector3(6, 2, 0), h.transform.position);
        Engine.Run(0.3f);
        Near(new Vector3(6, 2, 0), h.transform.position);
    }

    [Fact]
    public void J23_ElementsComeBackBarsSlideBoardSwaysCloudsFloat()
    {
        RectTransform ui = null; Transform sprite = null, board = null, cloud = null; HorizonBarManager[] bars = null;
        Load(() =>
        {
            ui = (RectTransform)Add<Image>("Panel").transform; ui.anchoredPosition = new Vector2(200, 300);
            // A panel flagged to move right is expected to start 1000 units to the right: anchored
            // x 200 becomes 1200.
            ui.gameObject.AddComponent<HelperPreDotween>().isMoveRight = true;
            sprite = Make("Sprite").transform; sprite.localPosition = new Vector3(1, 2, 0);
            // The sprite with direction up is expected to start 50 above its local y of 2, giving
            // 52.
            sprite.gameObject.AddComponent<HelperPreDotweenSprites>().direction = HelperPreDotweenSprites.Direction.up;
            // One bar sits on a UI Image and one on a plain object, so both kinds of transform are
            // tested with the same in and out coordinates.
            bars = new[] { Add<Image>("UiBar").gameObject, Make("Bar") }.Select(g => g.AddComponent<HorizonBarManager>()).ToArray();
            foreach (var b in bars) { b.barInY = -100; b.barOutY = 300; b.barInX = 50; b.barOutX = -50; }
            board = Add<Image>("Board").transform; board.gameObject.AddComponent<BoardAnim>();
            cloud = Add<CloudMovementController>("Cloud").transform;
        });
        Engine.Frame(); Engine.Frame();
        // Two frames let each helper move its object to the offset start before the return
        // animation begins.
        Assert.Equal(1200f, ui.anchoredPosition.x, 3); Assert.Equal(52f, sprite.localPosition.y, 3);
        // The min and max seeds lie outside the expected ranges, so any observed value replaces
        // them. `up` adds hysteresis to the cycle count.
        float jump = 0, zMin = 9, zMax = -9, yMin = 9, yMax = 0; int cycles = 0; bool up = false;
        // 1860 frames at 1/60 s is 31 s, long enough for the panel and sprite to return and for
        // several cloud cycles.
        for (int i = 0; i < 1860; i++)
        {
            Engine.Frame();
            jump = Math.Max(jump, ui.anchoredPosition.y);
            zMin = Math.Min(zMin, board.localEulerAngles.z); zMax = Math.Max(zMax, board.localEulerAngles.z);
            float y = cloud.localPosition.y;
            yMin = Math.Min(yMin, y); yMax = Math.Max(yMax, y);
            // A cycle counts only after the cloud has passed 18.99 and then dropped below 0.01, so
            // jitter near either end is not counted twice.
            if (!up && y > 18.99f) up = true; else if (up && y < 0.01f) { up = false; cycles++; }
        }
        Near(new Vector3(200, 300, 0), ui.localPosition); Near(new Vector3(1, 2, 0), sprite.localPosition);
        // The panel's peak y has to exceed 700, well above its resting 300, so its return includes
        // a jump.
        Assert.True(jump > 700);
        // Local Euler z is read in degrees; the board is expected to sway between 0 and 2.
        Assert.Equal(0f, zMin, 2); Assert.Equal(2f, zMax, 2);
        Assert.Equal(0f, yMin, 3); Assert.Equal(19f, yMax, 3); Assert.True(cycles >= 3);
        foreach (var b in bars) { b.SetIn(); b.SetInX(); }
        Engine.Run(0.5f);
        foreach (var b in bars) Near(new Vector3(50, -100, 0), b.transform.localPosition);
        foreach (var b in bars) { b.SetOut(); b.SetOutX(); }
        Engine.Run(0.5f);
        foreach (var b in bars) Near(new Vector3(-50, 300, 0), b.transform.localPosition);
        // The log must hold exactly two "SetIn" lines, one for each of the two bars.
        Assert.Equal(2, Engine.log.Count(l => l == "SetIn"));
        NoExceptions();
    }

    [Fact]
    public void J24_CustomerWalksInRaisesTheHandAndWalksBack()
    {
        afu_move_u c = null; BoxCollider[] st = null; tk2dButton handle = null; SpriteRenderer stick = null, machine = null;
        Load(() =>
        {
            c = Add<afu_move_u>("Customer");
            // Local helper that makes a named child under the customer, used for each body part
            // the component drives.
            GameObject Part(string n) => Make(n, c.transform);
            c.foot1 = Part("Foot1"); c.foot2 = Part("Foot2"); c.hand = Part("Hand"); c.body1 = Part("Body1"); c.body3 = Part("Body3");
            Make("Stick", c.hand.transform);
            // The chained assignment places the customer at x 8 and records the same point as
            // `old_pos`, which the walk back later returns to.
            c.transform.localPosition = c.old_pos = new Vector3(8, 0, 0);
            c.farward = new Vector3(-1, 1, 1); c.time = 3; c.Speed = 0.8f; c.SpeedLag = 1;
            Make("EmptyScale");
            // Five disabled colliders named st1 to st5; the test expects them to stay off while
            // walking and all turn on on arrival.
            st = Enumerable.Range(1, 5).Select(i => Add<BoxCollider>("st" + i)).ToArray();
            foreach (var b in st) b.enabled = false;
            stick = Add<SpriteRenderer>("stck"); stick.sortingOrder = 5; machine = Add<SpriteRenderer>("machine_stick");
            handle = Add<tk2dButton>("handle"); handle.enabled = false;
        });
        Engine.Run(0.8f);
        // 0.8 s into the walk-in, foot1 is at this reference pose. The same pose is sought again
        // after the speed change at the end of the test.
        Near(new Vector3(-0.46f, -2.63f, 0), c.foot1.transform.localPosition);
        Assert.InRange(c.transform.localPosition.x, 0.1f, 7.9f);
        Assert.DoesNotContain(st, b => b.enabled);
        Engine.Run(2.25f);
        // By about 3.05 s the customer has reached the origin.
        Near(Vector3.zero, c.transform.localPosition);
        Assert.All(st, b => Assert.True(b.enabled));
        var foot = c.foot1.transform.localPosition;
        Engine.Run(0.8f);
        // Once the customer has arrived, foot1 stops moving.
        Near(foot, c.foot1.transform.localPosition);
        Assert.Equal(78.54f, c.hand.transform.localEulerAngles.z, 2);
        Assert.True(Logged("SpeedLagSet")); Assert.False(c.body1.activeSelf);
        c.move_next();
        // `move_next` at once sets the local scale to `farward` (-1,1,1), flipping the customer to
        // walk back.
        Near(c.farward, c.transform.localScale);
        Engine.Run(2.5f);
        // The stick and handle changes are timed: no change 2.5 s after `move_next`, sorting
        // orders switch by 2.65 s, and the handle turns on by 2.95 s.
        Assert.Equal(5, stick.sortingOrder); Assert.False(handle.enabled);
        Engine.Run(0.15f);
        Assert.Equal(0, stick.sortingOrder); Assert.Equal(13, machine.sortingOrder); Assert.False(handle.enabled);
        Engine.Run(0.3f);
        Assert.True(handle.enabled); Assert.False(c.body1.activeSelf);
        Engine.Run(0.1f);
        // About 3.05 s after `move_next` the customer is back at its start (8,0,0) and body1 is
        // shown again.
        Near(new Vector3(8, 0, 0), c.transform.localPosition); Assert.True(c.body1.activeSelf);
        c.SendMessage("SpeedLagMethod");
        // `best` starts above any plausible distance, so the first frame always sets it.
        float t0 = Time.time, best = 9, at = 0;
        // 600 frames, or 10 s, to find when foot1 comes closest to the walk-in reference pose at
        // the new speed.
        for (int i = 0; i < 600; i++)
        {
            Engine.Frame();
            float d = (c.foot1.transform.localPosition - new Vector3(-0.46f, -2.63f, 0)).magnitude;
            if (d < best) { best = d; at = Time.time - t0; }
        }
        // After `SpeedLagMethod` the speed is 4.8 and the closest approach falls between 7.7 and
        // 7.9 s.
        Assert.Equal(4.8f, c.Speed, 3); Assert.InRange(at, 7.7f, 7.9f);
        NoExceptions();
    }

    [Fact]
    public void J25_RunnerObstaclesWrapCollisionsReloadGoalCameraAndCharacter()
    {
        // `builds` counts how often the scene builder runs, so a scene reload shows up as an
        // increment.
        int builds = 0; Transform rock = null, log = null, player = null, goal = null, spike = null, cam = null; Animator anim = null;
        // Local helper that adds a BoxCollider2D to the requested component types and places the
        // new object at the given world point.
        BoxCollider2D Box(string name, Vector3 at, params Type[] types)
        {
            var b = Make(name, null, types.Append(typeof(BoxCollider2D)).ToArray()).GetComponent<BoxCollider2D>();
            b.transform.position = at;
            return b;
        }
        Load(() =>
        {
            builds++;
            rock = Box("Rock", new Vector3(-6, -1.5f, 0), typeof(Rigidbody2D), typeof(EndGame)).transform;
            rock.GetComponent<Rigidbody2D>().gravityScale = 0;
            log = Make("Log", null, typeof(Rigidbody2D), typeof(EndGame1)).transform;
            log.position = new Vector3(-29, 0, 0);
            log.GetComponent<Rigidbody2D>().gravityScale = 0; log.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, 0);
            for (int i = 0; i < 2; i++) { var w = Add<Rigidbody2D>("Wheel", log); w.gravityScale = 0; w.angularVelocity = 30; }
            player = Box("Player", new Vector3(20, 0, 0), typeof(Animator), typeof(CharacterMotion)).transform;
            player.tag = "Player"; anim = player.GetComponent<Animator>();
            goal = Box("Goal", new Vector3(20, 5, 0), typeof(Goal)).transform;
            spike = Box("Spike", new Vector3(0, 10, 0)).transform; spike.tag = "Collidable";
            var cc = Add<CameraController>("Camera"); cc.target = player; cam = cc.transform;
        }, "Runner");
        // Half left input: the player is expected to face 180° on y and to report Forward 0.5, the
        // input's size.
        Engine.Axis("Horizontal", -0.5f);
        Engine.Run(1.9f);
        // With no gravity and no velocity the rock stays at -6. The log, moving at -1 per second
        // from -29, has passed -29.42 after 1.9 s.
        Assert.Equal(-6f, rock.position.x, 3); Assert.True(log.position.x < -29.42f);
        Assert.Equal(180f, player.localEulerAngles.y); Assert.Equal(0.5f, anim.floats["Forward"]);
        // The camera follows the player at x 20 with y 1.89 and z -10.
        Near(new Vector3(20, 1.89f, -10), cam.position);
        Engine.Run(0.2f);
        // Within the next 0.2 s the log has jumped to x near 50 with y -0.18.
        Assert.InRange(log.position.x, 49.8f, 50f); Assert.Equal(-0.18f, log.position.y);
        log.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
        Engine.Run(0.2f);
        // Once its velocity is set to +1, the log and both wheels are expected to stop within 0.2
        // s.
        Assert.Equal(Vector2.zero, log.GetComponent<Rigidbody2D>().velocity);
        for (int i = 0; i < 2; i++) Assert.Equal(0f, log.GetChild(i).GetComponent<Rigidbody2D>().angularVelocity);
        Engine.Run(1.5f);
        // The rock is expected to have moved to between 7 and 8.9 in x, with this exact y.
        Assert.InRange(rock.position.x, 7f, 8.9f); Assert.Equal(-1.5254744f, rock.position.y);
        Engine.Axis("Horizontal", 0); Engine.Frame();
        // Zero input keeps the last facing of 180° and sets Forward to 0.
        Assert.Equal(180f, player.localEulerAngles.y); Assert.Equal(0f, anim.floats["Forward"]);
        Engine.Axis("Horizontal", 1); Engine.Frame();
        Assert.Equal(0f, player.localEulerAngles.y); Assert.Equal(1f, anim.floats["Forward"]);
        player.position = new Vector3(3, 0, 0); Engine.Frame();
        // The camera keeps the same offset when the player is moved to x 3.
        Near(new Vector3(3, 1.89f, -10), cam.position);
        spike.position = goal.position; Engine.Frame();
        // The spike is tagged "Collidable"; on the goal it must not produce a win message.
        Assert.False(Logged("GAME WON"));
        player.position = goal.position; Engine.Frame();
        // The player on the goal logs the win message exactly once, and the scene has not been
        // rebuilt.
        Assert.Single(Engine.log, "GAME WON! :D");
        Assert.Equal(1, builds);
        // The spike touching the rock is expected to reload the scene: the builder runs a second
        // time and the rock is back at -6.
        spike.position = rock.position; Engine.Frame();
        Assert.Equal(2, builds); Assert.Equal(-6f, rock.position.x);
        NoExceptions();
    }

    [Fact]
    public void J26_StripWrapsAtFactorOfTheTargetAndFollowKeepsTheOffset()
    {
        Transform target = null, a = null, b = null, strip = null, follower = null;
        Load(() =>
        {
            target = Make("Target").transform;
            strip = Make("Strip", null, typeof(SpriteCycleParallax)).transform;
            // Factors are 0.5 on x and 0.25 on y of the target's position.
            var p = strip.GetComponent<SpriteCycleParallax>(); p.target = target; p.factor = new Vector2(0.5f, 0.25f);
            foreach (var n in new[] { "A", "B" })
            {
                // Two sprites four units wide, so the strip is eight units across and B starts at
                // x 4.
                var r = Add<SpriteRenderer>(n, strip); r.sprite = MakeSprite(n, 4, 1);
                strip.GetComponent<SpriteCycle>().spriteRenderers.Add(r);
            }
            a = strip.Find("A"); b = strip.Find("B");
            var f = Add<Follow>("Follower"); f.target = target; f.offset = new Vector3(0, 1, -10); follower = f.transform;
        });
        Assert.Equal(0f, a.localPosition.x); Assert.Equal(4f, b.localPosition.x);
        // Target at (10,4): a shift of 5 on x puts A at 5 and B at 9, wrapped by 8 to 1; y is 4 ×
        // 0.25 = 1. The follower is at (10,4,0) plus offset (0,1,-10).
        target.position = new Vector3(10, 4, 0); Engine.Frame();
        Assert.Equal(5f, a.localPosition.x, 3); Assert.Equal(1f, b.localPosition.x, 3); Assert.Equal(1f, strip.localPosition.y, 3);
        Near(new Vector3(10, 5, -10), follower.position);
        // Target at x -10: a shift of -5 puts A at -5, wrapped by 8 to 3, and B at -1; y returns
        // to 0.
        target.position = new Vector3(-10, 0, 0); Engine.Frame();
        Assert.Equal(3f, a.localPosition.x, 3); Assert.Equal(-1f, b.localPosition.x, 3); Assert.Equal(0f, strip.localPosition.y, 3);
    }

    [Fact]
    public void J27_EyesTurnTowardThePointer()
    {
        // The screen resolution is set before the scene loads so the camera uses this size for
        // pointer conversion.
        UnityEngine.Screen.SetResolution(2400, 1080, false);
        Transform eyes = null;
        Load(() => { MakeCamera(); eyes = Add<FollowEyes>("Eyes").transform; eyes.position = new Vector3(1, 2, 0); });
        Move(new Vector3(4, 6, 0));
        // From the eyes at (1,2) to (4,6) the direction is (3,4), and atan2(4,3) is about 53.13°.
        Assert.Equal(53.13f, eyes.eulerAngles.z, 2);
        Move(new Vector3(-2, -1, 0));
        // Toward (-2,-1) the direction is (-3,-3), which gives -135°.
        Assert.Equal(-135f, eyes.eulerAngles.z, 2);
    }

    [Fact]
    public void J28_FrogTriggersAfterEachRandomWait()
    {
        Animator frog = null;
        Load(() => frog = Make("Frog", null, typeof(Animator), typeof(FrogController)).GetComponent<Animator>());
        // The list is seeded with the first frame time. A time is added whenever the trigger count
        // reaches the list's length, so each entry after the first is the arrival time of a new
        // trigger.
        var at = new List<float> { 1 / 60f };
        while (Time.time < 30) { Engine.Frame(); if (frog.triggers.Count == at.Count) at.Add(Time.time); }
        // Every log line is expected to be one of the frog's waits, parsed as a float.
        var waits = Engine.log.Select(float.Parse).ToList();
        Assert.True(at.Count >= 6); Assert.True(waits.Distinct().Count() > 1);
        Assert.All(waits, w => Assert.InRange(w, 0f, 5f));
        // Each gap between triggers must match the logged wait, up to about one frame (0.02 s)
        // late.
        for (int i = 1; i < at.Count; i++) Assert.InRange(at[i] - at[i - 1] - waits[i - 1], -0.001f, 0.02f);
        Assert.All(frog.triggers, t => Assert.Equal("frogAnim", t));
    }
}
