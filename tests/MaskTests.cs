/*
 * Tests for the mask-stamping components in Eating, Peeling and PeelingTool modes, and for a
 * drinking script driven by holding the pointer. Scene<T> builds a single shared layout for either
 * stamping class and loads it under a name made from the type and mode. Each test then taps or
 * drags and checks how many masks were stamped and where, the sound effect, the hint, and whether
 * the next tool was signalled through DragTray.IsDragWork.
 */
using System;
using UnityEngine;
using Xunit;

public class MaskTests : EngineTest
{
    Transform parent; GameObject mask, hint; DragTray next; AudioSource sfx;

    // Surface 4x4 at z 1 behind the 0.2 masks; a ToolParent dragged by DragDrop2D carries the tool 1 below it.
    void Scene<T>(string type, int total = 2) where T : MonoBehaviour => Load(() =>
    {
        MakeCamera();
        sfx = Make("Sound", null, typeof(AudioSource), typeof(SoundManager)).GetComponent<AudioSource>();
        // The surface spans -2 to 2 on both axes, so points like (2.5, 0) fall outside it.
        var s = Make("EatingParent", null, typeof(BoxCollider2D)).transform;
        s.position = Vector3.forward; s.localScale = new Vector3(4, 4, 1);
        mask = Make("Mask", null, typeof(BoxCollider2D));
        mask.transform.localScale = Vector3.one * 0.2f;
        // The 0.2-scale mask with its collider is registered as the Mask resource.
        Engine.AddResource("Mask", mask);
        parent = Make("MaskParent").transform;
        hint = Make("Hint", null, typeof(SpriteRenderer), typeof(HandHint));
        next = Add<DragTray>("Next");
        // With the tool 1 below, the starting tool position is (0, 2.5), just above the surface
        // top at y 2.
        var tp = Make("ToolParent", null, typeof(BoxCollider2D), typeof(DragDrop2D)).transform;
        tp.position = new Vector3(0, 3.5f);
        Make("Tool", tp).transform.localPosition = new Vector3(0, -1);
        var c = Add<T>("Masks");
        // Fields are set by name through reflection. GetField returning null makes ?. skip any
        // field that T lacks, so one list serves both classes; the hint is offered under both
        // names.
        foreach (var (f, v) in new (string, object)[] { ("mask", mask), ("maskParent", parent.gameObject), ("hint", hint), ("handHint", hint),
            ("efxSounds", AudioClip.Create("s", 44100, 1, 44100, false)), ("totalMask", total), ("nextTool", next.gameObject),
            ("nextToolEvent", "InitiateObject"), ("tool", tp.GetChild(0).gameObject) })
            typeof(T).GetField(f)?.SetValue(c, v);
        // The type field must exist, and Enum.Parse throws if the mode name is not a member of its
        // enum.
        var t = typeof(T).GetField("type");
        t.SetValue(c, Enum.Parse(t.FieldType, type));
    }, typeof(T).Name + type);

    static void Tap(float x, float y) { Press(new Vector3(x, y)); Release(new Vector3(x, y)); }

    [Fact]
    public void J8_BitesOnEatingParentUntilTheTotalSignalsTheNextTool()
    {
        Scene<CreateEatingMasks>("Eating");
        // With the mask's collider off, the taps are not blocked by colliders on masks already
        // stamped.
        mask.GetComponent<BoxCollider2D>().enabled = false;
        // The repeat tap at (1,1) and the off-surface tap at (2.5,0) must add nothing: one mask at
        // (1,1) and one sound.
        Tap(1, 1); Tap(1, 1); Tap(2.5f, 0);
        Assert.Equal(1, parent.childCount);
        Assert.True(parent.GetChild(0).position == new Vector3(1, 1));
        Assert.Equal(1, sfx.playCount);
        Assert.False(next.IsDragWork);
        // The second mask reaches the total of 2. This must signal the next tool and hide the
        // hint.
        Tap(-1, -1);
        Assert.True(next.IsDragWork);
        Assert.False(hint.activeSelf);
        next.IsDragWork = false;
        // Taps after the total is reached must neither stamp nor signal again.
        Tap(-1, 1); Tap(1, -1);
        Assert.False(next.IsDragWork);
        Assert.Equal(2, parent.childCount);
        NoExceptions();
    }

    [Fact]
    public void J8_PeelingStampsAlongADragSkipsItsOwnMasksAndResets()
    {
        Scene<CreateEatingMasks>("Peeling", 3);
        // With a total of 3, the press and three moves must stamp three masks and signal the next
        // tool; the move to 1.5 adds none.
        Press(new Vector3(0, 0)); Move(new Vector3(1, 0)); Move(new Vector3(1, 0)); Move(new Vector3(1.05f, 0));
        Assert.Equal(3, parent.childCount);
        Assert.True(next.IsDragWork);
        Move(new Vector3(1.5f, 0));
        Assert.Equal(3, parent.childCount);
        Release(Vector3.zero);

        Scene<CreatePeelingMasks>("Peeling", 3);
        var peel = UnityEngine.Object.FindObjectOfType<CreatePeelingMasks>();
        // The peeling class must stamp only two masks on this path, with one sound play that keeps
        // going until release.
        Press(new Vector3(0, 0)); Move(new Vector3(0.05f, 0)); Move(new Vector3(1, 0)); Move(new Vector3(2.5f, 0));
        Assert.Equal(2, parent.childCount);
        Assert.Equal(1, sfx.playCount);
        Assert.True(sfx.isPlaying);
        Release(new Vector3(2.5f, 0));
        Assert.False(sfx.isPlaying);
        // 0.3 s after release the hint must have faded to alpha 0.
        Engine.Run(0.3f);
        Assert.Equal(0, hint.GetComponent<SpriteRenderer>().color.a, 3);
        // The press at (-1,-1) stamps the third mask, which signals the next tool and leaves the
        // sound stopped.
        Press(new Vector3(-1, -1));
        Assert.True(next.IsDragWork);
        Assert.False(sfx.isPlaying);
        next.IsDragWork = false;
        Move(new Vector3(-1, 1));
        Assert.Equal(3, parent.childCount);
        Release(new Vector3(-1, 1));
        // The frame after ResetPeeling must clear every mask. A new drag must then count from
        // zero, reaching the total only on the third point.
        peel.ResetPeeling();
        Engine.Frame();
        Assert.Equal(0, parent.childCount);
        Press(new Vector3(1, 1)); Move(new Vector3(1, -1));
        Assert.False(next.IsDragWork);
        Move(new Vector3(-1.5f, 0));
        Assert.True(next.IsDragWork);
        NoExceptions();
    }

    [Fact]
    public void J8_PeelingToolStampsOnlyWhereTheToolIsOverACollider()
    {
        foreach (var peeler in new[] { false, true })
        {
            if (peeler) Scene<CreatePeelingMasks>("PeelingTool"); else Scene<CreateEatingMasks>("PeelingTool");
            // Pressing on the ToolParent leaves the tool at y 2.5, above the surface, so nothing
            // is stamped.
            Press(new Vector3(0, 3.5f)); Move(new Vector3(0.2f, 3.5f));
            Assert.Equal(0, parent.childCount);
            // Dragging to y 2 lowers the tool to y 1 inside the surface. The masks are stamped at
            // the tool, not the pointer, so the second one lands at (0.5, 1).
            Move(new Vector3(0, 2)); Move(new Vector3(0.5f, 2));
            Assert.Equal(2, parent.childCount);
            Assert.True(parent.GetChild(1).position == new Vector3(0.5f, 1));
            // The peeling class plays the sound once per stamp and the eating class once per drag;
            // in this mode the next tool is never signalled.
            Assert.Equal(peeler ? 2 : 1, sfx.playCount);
            Assert.True(sfx.isPlaying);
            Release(new Vector3(0.5f, 2));
            Assert.False(sfx.isPlaying || next.IsDragWork);
        }
        NoExceptions();
    }

    [Fact]
    public void J9_HoldingDrinksOnceAndReleasePauses()
    {
        Transform drink = null, tail = null; AudioSource sound = null;
        Load(() =>
        {
            MakeCamera();
            Make("Cup", null, typeof(EatScript1));
            drink = Make("Drinkables").transform;
            tail = Make("Tail").transform;
            tail.localEulerAngles = new Vector3(0, 0, 40);
            sound = Add<AudioSource>("DrinkSound");
            // The clip is 441000 samples at 44100 Hz, 10 s long, so one play lasts through all the
            // holds.
            sound.clip = AudioClip.Create("d", 441000, 1, 44100, false);
        });
        // One held second must lower the drink partway and turn the tail from its starting 40
        // degrees partway toward 0.
        Press(Vector3.zero); Engine.Run(1);
        float y = drink.position.y, z = tail.eulerAngles.z;
        Assert.InRange(y, -4.7f, -0.5f);
        Assert.InRange(z, 1, 39);
        // Releasing must freeze both values for the next second.
        Release(Vector3.zero); Engine.Run(1);
        Assert.Equal(y, drink.position.y);
        Assert.Equal(z, tail.eulerAngles.z);
        // Holding 5 s more must finish at y -4.72 with the tail at 0, still with a single sound
        // play.
        Press(Vector3.zero); Engine.Run(5);
        Assert.Equal(-4.72f, drink.position.y, 3);
        Assert.Equal(0, tail.eulerAngles.z, 3);
        Assert.Equal(1, sound.playCount);
        NoExceptions();
    }
}
