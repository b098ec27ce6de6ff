/*
 * Scene tests for the cupcake baking, cupcake topping, donut frying and donut topping mini-games.
 * Each test builds its objects in code with the names, tags and active states the scene would
 * have. It then drives them with pointer frames, direct SendMessage calls and timed Engine.Run
 * steps, and checks positions, sprites, panels and scene loads. The fields hold references made
 * inside a build callback so the test body can read them after Load returns.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KitchenTests : EngineTest
{
    /// <summary>
    /// MakeSprite uses 100 pixels per unit, so w and h come out as world-space size; the renderer
    /// is then placed at (x, y).
    /// </summary>
    static GameObject Spr(string name, float w, float h, float x, float y, Transform parent = null)
    {
        var r = Add<SpriteRenderer>(name, parent);
        r.sprite = MakeSprite(name, w, h);
        r.transform.position = new Vector3(x, y, 0);
        return r.gameObject;
    }
    /// <summary>
    /// The object stays in the scene and is also registered so that Resources.Load by this name
    /// returns it.
    /// </summary>
    static GameObject Prefab(string name, params System.Type[] types)
    {
        var g = Make(name, null, types);
        Engine.AddResource(name, g);
        return g;
    }
    /// <summary>
    /// The button's GameObject is named after its message, so GameObject.Find(message) reaches it
    /// later, as J7 does with ToppinSelect.
    /// </summary>
    static tk2dButton Button(Vector3 at, GameObject target, string message, int item)
    {
        var b = Add<tk2dButton>(message);
        b.transform.position = at;
        (b.targetObject, b.messageName, b.itemNumber) = (target, message, item);
        return b;
    }
    /// <summary>
    /// A click is two frames at the same point, one held and one released.
    /// </summary>
    static void Click(Vector3 p) { Press(p); Release(p); }
    static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.01f, $"{got} is not {want}");
    static Vector3 V(float x, float y) => new Vector3(x, y, 0);

    GameObject bag, mould, before;
    SpriteRenderer after;
    tk2dButton next;
    AudioSource timer;

    /// <summary>
    /// Camera size 8. The bag at (2,3) and the 2x2 mould at (0,-2) are both draggable. Before-Bake
    /// starts at y scale 0.2 and is expected to grow to 1. The next button waits off to the side at
    /// x 8, and After-Bake starts fully clear. Rec and Door start inactive, so GameObject.Find only
    /// sees them once the code turns them on.
    /// </summary>
    void Bakery() => Load(() =>
    {
        MakeCamera(8);
        var fill = Make("CupcakesFilling", null, typeof(CupcakesFilling));
        bag = Spr("Piping-Brown", 1, 1, 2, 3);
        bag.AddComponent<HBXXXDrag>();
        mould = Spr("Giant-Mould", 2, 2, 0, -2);
        mould.AddComponent<HBXXXDrag>();
        before = Make("Before-Bake");
        before.transform.localScale = new Vector3(1, 0.2f, 1);
        next = Button(V(8, 0), fill, "MoveToScene1", 0);
        next.name = "NextButton";
        timer = Add<AudioSource>("Timer");
        Make("Mocrowave-2 (1)");
        Make("Rec", Make("RECCanvas").transform).SetActive(false);
        Make("Door", Make("Mocrowave-2").transform).SetActive(false);
        after = Spr("After-Bake", 1, 1, 0, 6).GetComponent<SpriteRenderer>();
        after.color = Color.clear;
    });

    [Fact]
    public void J3_FillingTheMouldThenBakingItLeadsToTopping()
    {
        Bakery();
        Engine.AddScene("Sc07-CupcakeTopping", () => { });
        // The bag is dropped on the mould at (0.3,-2) and must snap back to its start at (2,3).
        Press(V(2, 3)); Move(V(0, -2)); Move(V(0.3f, -2)); Release(V(0.3f, -2));
        Near(V(2, 3), bag.transform.position);
        // By 2.6 s the fill must be complete, the bag's drag removed, and next slid in to x 4.
        Engine.Run(2.6f);
        Assert.Equal(1f, before.transform.localScale.y, 3);
        Assert.Null(bag.GetComponent<HBXXXDrag>());
        Assert.Equal(4f, next.transform.position.x, 3);

        // next is put back at x 8 so the later slide-in after baking can be seen.
        next.transform.position = V(8, 0);
        // A short drag of the mould removes its drag component. After 1.2 s the timer plays, Rec
        // is active, and the mould sits at (-2.68, 0.406).
        Press(V(0, -2)); Move(V(0.2f, -2)); Release(V(0.2f, -2));
        Assert.Null(mould.GetComponent<HBXXXDrag>());
        Engine.Run(1.2f);
        Assert.True(timer.isPlaying);
        Assert.NotNull(GameObject.Find("Rec"));
        Near(new Vector3(-2.68f, 0.406f, 0), mould.transform.position);
        // After 9.5 s more, After-Bake is opaque but next has not moved yet; 0.9 s later it
        // reaches x 4.
        Engine.Run(9.5f);
        Assert.Equal(1f, after.color.a, 3);
        Assert.Equal(8f, next.transform.position.x);
        Engine.Run(0.9f);
        Assert.Equal(4f, next.transform.position.x, 3);
        // Clicking next must stop the timer and load the topping scene.
        Click(V(4, 0));
        Assert.False(timer.isPlaying);
        Assert.Equal("Sc07-CupcakeTopping", SceneName);
        NoExceptions();
    }

    [Fact]
    public void J3_BagHeldOverTheMouldFillsItToFullSize()
    {
        Bakery();
        Press(V(2, 3));
        // The pointer is held over the mould with no release, for at most 300 frames, until the
        // bag's drag component is removed.
        for (int i = 0; i < 300 && bag.GetComponent<HBXXXDrag>() != null; i++) Move(V(0, -2));
        Assert.Null(bag.GetComponent<HBXXXDrag>());
        Engine.Run(2f);
        // Two seconds later the filling must be at full scale and next slid in.
        Near(Vector3.one, before.transform.localScale);
        Assert.Equal(4f, next.transform.position.x, 3);
        NoExceptions();
    }

    [Fact]
    public void J3_BagReleasedOutsideTheMouldStaysTiltedWhereDropped()
    {
        Bakery();
        // The bag is dropped off the mould at (3,-2), so no fill starts.
        Press(V(2, 3)); Move(V(0, -2)); Move(V(3, -2)); Release(V(3, -2));
        Engine.Run(0.6f);
        Near(V(3, -2), bag.transform.position);
        // After 0.6 s the bag is expected to stay where it was dropped, tilted to 82.55 degrees.
        Assert.Equal(82.55f, bag.transform.eulerAngles.z, 2);
        NoExceptions();
    }

    [Fact]
    public void J4_CupcakeToppingStepsFromLinerToTheFinalThumbnail()
    {
        var panels = new GameObject[4];
        // All three liner sprites share the name Liner, so the second generated scroll item is
        // found below as Liner2.
        Sprite[] liners = { MakeSprite("Liner"), MakeSprite("Liner"), MakeSprite("Liner") }, creams = { MakeSprite("c1"), MakeSprite("c2") };
        GameObject ct = null, btns = null, plate = null, unicorn = null, thumb = null;
        SpriteRenderer liner = null, donut = null;
        Load(() =>
        {
            MakeCamera(8);
            ct = Make("CupcakeTopping", null, typeof(CupcakeTopping));
            // Every panel and the button column start inactive, so each activeSelf check shows a
            // step the code took.
            for (int i = 0; i < 4; i++) (panels[i] = Make("Panel" + i)).SetActive(false);
            (btns = Make("BtnsCol")).SetActive(false);
            var gen = Add<HBXXX_ScrollGenrator>("Scroll", panels[0].transform);
            (gen.ScrollItemPrefab, gen.SetToChild, gen.ItemImageList, gen.ScriptObject, gen.methodName) =
                (Prefab("Item", typeof(Image), typeof(Button)), gen.gameObject, liners, ct, "CupcakeLiner");
            liner = Add<SpriteRenderer>("Liner");
            liner.enabled = false;
            Add<ParticleSystem>("StarsParticles"); Add<ParticleSystem>("StarsParticles (1)");
            next = Button(V(3, -6), ct, "next", 1);
            next.name = "next";
            // The single waypoint at (1,1) is where the piping bag must end up once the cream path
            // is done.
            Make("Piping-Bag", null, typeof(SpriteRenderer), typeof(DOTweenPath)).GetComponent<DOTweenPath>().wayPoints.Add(V(1, 1));
            Make("New Sprite Mask");
            // This mask starts disabled and must be enabled once the cream step ends.
            Make("New Sprite Maskaa", null, typeof(SpriteMask)).GetComponent<SpriteMask>().enabled = false;
            donut = Add<SpriteRenderer>("Donut");
            donut.maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
            plate = Make("PlateFinal", null, typeof(SpriteRenderer));
            plate.GetComponent<SpriteRenderer>().enabled = false;
            // The three food children start hidden and are expected to appear one at a time.
            for (int i = 0; i < 3; i++) Make("Food" + i, plate.transform).SetActive(false);
            Add<AudioSource>("wao so big"); Add<AudioSource>("goodjob"); Add<tk2dCamera>("tk2dCamera");
            Make("Shadow (1)"); Make("RECCanvas");
            unicorn = Make("Unicorn");
            (thumb = Make("Thumb", Make("FinalThumbnail").transform)).SetActive(false);
            var c = ct.GetComponent<CupcakeTopping>();
            Engine.SetField(c, "UiPannels", panels);
            Engine.SetField(c, "LinerSprites", liners);
            Engine.SetField(c, "BtnsCol", btns);
            Engine.SetField(c, "cupcakeTopping", creams);
        });
        // The first panel must open between 1.95 and 2.05 s.
        Engine.Run(1.95f);
        Assert.False(panels[0].activeSelf);
        Engine.Run(0.1f);
        Assert.True(panels[0].activeSelf);
        // The item is a UI element, so it is moved in screen space with Screen and then clicked at
        // the matching world point.
        GameObject.Find("Liner2").transform.position = Screen(V(0, -5));
        Click(V(0, -5));
        Assert.True(liner.enabled);
        // Picking the second item must show liners[1] on the liner renderer.
        Assert.Same(liners[1], liner.sprite);
        Assert.True(btns.activeSelf);

        // next sends item 1. It must disable itself, raise itemNumber to 2 and swap panel 0 for
        // panel 1.
        Click(V(3, -6));
        Assert.False(next.enabled);
        Assert.Equal(2, next.itemNumber);
        Assert.True(panels[1].activeSelf && !panels[0].activeSelf && !btns.activeSelf);
        // Cream choice 2 must select creams[1], the same 1-based pick as the liners.
        ct.SendMessage("CreamTopping", 2);
        Assert.Same(creams[1], donut.sprite);
        // The piping bag needs up to 7.9 s to reach (1,1). next stays disabled until between 7.9
        // and 8.1 s.
        Engine.Run(7.9f);
        Near(V(1, 1), GameObject.Find("Piping-Bag").transform.localPosition);
        Assert.False(next.enabled);
        Engine.Run(0.2f);
        Assert.True(next.enabled && btns.activeSelf && GameObject.Find("New Sprite Maskaa").GetComponent<SpriteMask>().enabled);
        Assert.Equal(SpriteMaskInteraction.None, donut.maskInteraction);

        // Each further click moves one panel on, so after two clicks panel 3 shows and itemNumber
        // is 4.
        Click(V(3, -6));
        Assert.True(panels[2].activeSelf);
        Click(V(3, -6));
        Assert.True(panels[3].activeSelf && !panels[2].activeSelf);
        Assert.Equal(4, next.itemNumber);
        // The last click closes the panels and disables next.
        Click(V(3, -6));
        Assert.False(next.enabled || panels[3].activeSelf);
        Engine.Run(0.1f);
        // 0.1 s in, only the first food child is visible.
        Assert.Equal(new[] { true, false, false }, plate.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf));
        // After 11 s all food shows, the camera zoom is 0.75, the plate hangs under the unicorn at
        // x 4.32, and the thumbnail is on.
        Engine.Run(11);
        Assert.True(plate.transform.Cast<Transform>().All(t => t.gameObject.activeSelf));
        Assert.Equal(0.75f, GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor, 2);
        Assert.Same(unicorn.transform, plate.transform.parent);
        Assert.Equal(4.32f, unicorn.transform.position.x, 3);
        Assert.True(thumb.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J5_FriedDonutRidesThePlateAndNextLoadsTopping()
    {
        GameObject fry = null, spoon = null, donut = null, plate = null, button = null;
        Load(() =>
        {
            MakeCamera(8);
            fry = Make("DonutFryingScene", null, typeof(DonutFryingScene));
            timer = Add<AudioSource>("Timer");
            spoon = Make("Spoon-Left", null, typeof(HBXXXDrag));
            donut = Make("Donut");
            donut.transform.position = V(2, -3);
            donut.transform.localEulerAngles = new Vector3(0, 0, 40);
            // Only the first two donut parts start active; the later check shows the frying turned
            // on the other two.
            for (int i = 0; i < 4; i++) Make("Part" + i, donut.transform).SetActive(i < 2);
            (plate = Make("Plate")).transform.position = V(-8, 0);
            Make("tk2dCamera"); Make("Particle System (1)");
            (button = Make("NextButton")).transform.position = V(9, -6);
        });
        Engine.AddScene("Sc04-DonutTopping", () => { });
        // SendMessage calls these methods directly, in place of the scene's own triggers.
        fry.SendMessage("PlayTimmerSound");
        Assert.True(timer.isPlaying);
        // A single frame after SetDonutTrue must remove the spoon's drag and stop the timer; the
        // spoon itself is gone by 0.5 s.
        fry.SendMessage("SetDonutTrue");
        Engine.Frame();
        Assert.Null(spoon.GetComponent<HBXXXDrag>());
        Assert.False(timer.isPlaying);
        Engine.Run(0.5f);
        Assert.True(spoon == null);
        // By 1.2 s the donut sits upright at (0.623, -0.287) with all four parts showing.
        Engine.Run(0.7f);
        Near(new Vector3(0.6233579f, -0.2871353f, 0), donut.transform.position);
        Assert.Equal(0f, donut.transform.eulerAngles.z, 3);
        Assert.True(donut.transform.GetChild(2).gameObject.activeSelf && donut.transform.GetChild(3).gameObject.activeSelf);
        // Two seconds later it is parented to the plate and the particle object is destroyed; one
        // more second brings plate and button to x 0.
        Engine.Run(2);
        Assert.Same(plate.transform, donut.transform.parent);
        Assert.Null(GameObject.Find("Particle System (1)"));
        Engine.Run(1);
        Assert.Equal(0f, plate.transform.position.x, 3);
        Assert.Equal(0f, button.transform.position.x, 3);
        fry.SendMessage("NextScene");
        // The next scene must load after 0.45 s and no later than 0.55 s after NextScene.
        Engine.Run(0.45f);
        Assert.Equal("Test", SceneName);
        Engine.Run(0.1f);
        Assert.Equal("Sc04-DonutTopping", SceneName);
        NoExceptions();
    }

    /// <summary>
    /// These are instance fields, so each test gets its own sprites; s1 and s2 feed the sprinkle
    /// and candy buttons.
    /// </summary>
    readonly Sprite[] creams = { MakeSprite("cr1"), MakeSprite("cr2") }, s1 = { MakeSprite("a"), MakeSprite("b") }, s2 = { MakeSprite("c"), MakeSprite("d") };
    static readonly Vector3 sprinkle = V(4.3f, 2), candy = V(4.3f, -1), nextAt = V(0, -8), toolAt = V(2, -4);
    GameObject top, lineSetup, btns, tool, masks, cream, donut, unicorn, final;
    GameObject[] panels;

    /// <summary>
    /// topName lets J7 build the same scene with the topping object renamed BGScoopIce.
    /// </summary>
    void Donuts(string topName = "DonutTopping") => Load(() =>
    {
        MakeCamera(10);
        Make("Sound", null, typeof(AudioSource), typeof(SoundManager));
        top = Make(topName, null, typeof(DonutTopping));
        Make("Intro", top.transform);
        (final = Make("Final", top.transform)).SetActive(false);
        lineSetup = Make("LineSetup");
        btns = Make("Buttons");
        panels = new[] { Make("P0"), Make("P1"), Make("P2") };
        Make("Menu", Make("Canvas").transform);
        donut = Spr("Donut", 2, 2, 0, 0);
        cream = Spr("DonutCream", 2, 2, 0, 0, donut.transform);
        cream.AddComponent<BoxCollider2D>();
        cream.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
        tool = Make("ToolParent", lineSetup.transform, typeof(BoxCollider), typeof(DragDrop2D));
        tool.transform.position = toolAt;
        masks = Make("Masks");
        var peel = Add<CreateEatingMasks>("Peel", lineSetup.transform);
        (peel.type, peel.tool, peel.maskParent, peel.mask) = (CreateEatingMasks.Type.PeelingTool, tool, masks, Prefab("Mask"));
        Make("ToppingParent");
        Add<ParticleSystem>("StarsParticles"); Add<ParticleSystem>("StarsParticles (1)");
        var eat = Add<EatScript>("Eat");
        eat.transform.position = V(-8, 8);
        eat.topping1 = eat.topping2 = Prefab("Topping", typeof(SpriteRenderer));
        (eat.sprite1, eat.sprite2) = (s1, s2);
        Button(sprinkle, eat.gameObject, "ToppinSelect", 2);
        Button(candy, eat.gameObject, "ToppinSelect2", 2);
        next = Button(nextAt, top, "MoveForward", 1);
        next.name = "next";
        next.enabled = false;
        Make("Sparkle", Make("DonutFinalMask").transform).SetActive(false);
        Add<AudioSource>("wao so big"); Add<AudioSource>("goodjob"); Add<tk2dCamera>("tk2dCamera");
        unicorn = Make("Unicorn");
        Make("RECCanvas");
        Make("next1").transform.position = V(8, 0);
        // The panels, line setup and topping buttons all start inactive, as does Final.
        foreach (var g in panels.Append(lineSetup).Append(btns)) g.SetActive(false);
        var d = top.GetComponent<DonutTopping>();
        Engine.SetField(d, "DonutCream", creams);
        Engine.SetField(d, "LineSetup", lineSetup);
        Engine.SetField(d, "ToppingSetupBtns", btns);
        Engine.SetField(d, "UiPannels", panels);
    });

    [Fact]
    public void J6_DonutToppingFromCreamToTheUnicornThenReplay()
    {
        Donuts();
        // Cream choice 2 must select creams[1], show the line setup and remove Menu, checked after
        // one frame.
        top.SendMessage("SelectCreamForDonut", 2);
        Engine.Frame();
        Assert.Same(creams[1], cream.GetComponent<SpriteRenderer>().sprite);
        Assert.True(lineSetup.activeSelf);
        Assert.Null(GameObject.Find("Menu"));
        // The press lands 0.3 right and up of the tool. When the tool follows the pointer at that
        // offset, the last point (-0.2,0.8) puts it at (-0.5,0.5), which is where the second mask
        // must be stamped.
        Press(toolAt + V(0.3f, 0.3f)); Move(V(0.8f, 0.3f)); Move(V(-0.2f, 0.8f)); Release(V(-0.2f, 0.8f));
        Assert.Equal(2, masks.transform.childCount);
        Near(V(-0.5f, 0.5f), masks.transform.GetChild(1).position);
        // 1.1 s after MaskingComplete, the topping buttons must show, the cream's masking must be
        // off, and the tool must be disabled and moved to x 12.
        top.SendMessage("MaskingComplete");
        Engine.Run(1.1f);
        Assert.True(btns.activeSelf);
        Assert.Equal(SpriteMaskInteraction.None, cream.GetComponent<SpriteRenderer>().maskInteraction);
        Assert.False(tool.GetComponent<DragDrop2D>().enabled);
        Assert.Equal(12f, tool.transform.position.x, 3);

        // Here three sprinkle clicks are enough to enable next.
        for (int i = 0; i < 3; i++) Click(sprinkle);
        Assert.True(next.enabled);
        Click(nextAt);
        Assert.False(next.enabled || btns.activeSelf);
        Assert.Equal(2, next.itemNumber);
        Assert.True(panels[1].activeSelf);
        Assert.NotNull(GameObject.Find("Sparkle"));
        // topstb is sent by hand between next clicks so next can be clicked again.
        top.SendMessage("topstb");
        Click(nextAt);
        Assert.True(panels[2].activeSelf && !panels[1].activeSelf);
        Assert.Equal(3, next.itemNumber);
        top.SendMessage("topstb");
        Click(nextAt);
        Assert.False(panels[2].activeSelf || next.enabled);
        // After 10 s the donut must be under the unicorn at x 4.32 with the final view shown.
        Engine.Run(10);
        Assert.Equal(0.75f, GameObject.Find("tk2dCamera").GetComponent<tk2dCamera>().ZoomFactor, 2);
        Assert.Same(unicorn.transform, donut.transform.parent);
        Assert.Equal(4.32f, unicorn.transform.position.x, 3);
        Assert.True(final.activeSelf);

        var old = top;
        // replayLevel must reload the scene. Running the build callback again reassigns top and
        // lineSetup, so the old reference is destroyed while the new one is live and inactive.
        top.SendMessage("replayLevel");
        Assert.True(old == null && top != null);
        Assert.False(lineSetup.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J7_PressesInTheRegionSprinkleTheDonutAndTheThirdSendsTopstb()
    {
        Donuts();
        // Both buttons send item 2, so the second sprite of each set must be placed, candy first,
        // each inside the donut's bounds.
        Click(candy); Click(sprinkle);
        var toppings = GameObject.Find("ToppingParent").transform;
        Assert.Equal(new[] { s2[1], s1[1] }, toppings.Cast<Transform>().Select(t => t.GetComponent<SpriteRenderer>().sprite));
        Assert.All(toppings.Cast<Transform>(), t => Assert.True(donut.GetComponent<SpriteRenderer>().bounds.Contains(t.position)));
        Assert.False(next.enabled || btns.activeSelf);
        // In this setup next and the buttons stay hidden until the fourth press, which leaves four
        // toppings.
        Click(sprinkle);
        Assert.False(next.enabled || btns.activeSelf);
        Click(sprinkle);
        Assert.Equal(4, toppings.childCount);
        Assert.True(next.enabled && btns.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void J7_PressOutsideTheRegionPlacesNothingAndIsNotCountedAndIceSlidesNext1()
    {
        // The topping object is named BGScoopIce here, and next1 must slide from x 8 to 2.2 within
        // 0.6 s.
        Donuts("BGScoopIce");
        var button = GameObject.Find("ToppinSelect").transform;
        var toppings = GameObject.Find("ToppingParent").transform;
        Click(sprinkle); Click(sprinkle);
        // The button is moved off the sprinkle point to (3,2). The click there must place nothing,
        // and it must not count toward the later total.
        button.position = V(3, 2);
        Click(V(3, 2));
        Assert.Equal(2, toppings.childCount);
        button.position = sprinkle;
        Click(sprinkle);
        Assert.Equal(3, toppings.childCount);
        Engine.Run(0.6f);
        Assert.Equal(2.2f, GameObject.Find("next1").transform.position.x, 3);
        NoExceptions();
    }
}
