/*
 * Builds a cotton-candy shop scene around `fu_mob_ShopSceneManager` and plays full orders through
 * it with clicks and drags. `Shop` creates the picker buttons, hint objects, customer area and
 * resource prefabs, then hands them to the manager together with the level list. The manager later
 * instantiates these prefabs as "(Clone)" objects, and the tests find them by name. `MakeCotton`
 * is the shared opening step of an order: cone, colour and machine, then dragging the cone to the
 * mold. Each test then finishes an order and checks the message text at the customer area.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
    /// <summary>
    /// Set while `Shop` builds the scene; `Picker` reads it, so the manager has to be created
    /// before any picker.
    /// </summary>
    fu_mob_ShopSceneManager shop;
    GameObject[] cones;
    GameObject bottle, mold, machine, tray;
    GameObject[] sprinkles;

    /// <summary>
    /// Creates one named sprite for each name given.
    /// </summary>
    static Sprite[] S(params string[] names) => names.Select(n => MakeSprite(n)).ToArray();
    /// <summary>
    /// Finds the named child of the object and returns its SpriteRenderer.
    /// </summary>
    static SpriteRenderer R(GameObject g, string child) => g.transform.Find(child).GetComponent<SpriteRenderer>();
    static GameObject F(string name) => GameObject.Find(name);
    /// <summary>
    /// A press and release at the same world point.
    /// </summary>
    static void Click(GameObject g) { Press(g.transform.position); Release(g.transform.position); }
    /// <summary>
    /// Press at the object, move to the target, release there.
    /// </summary>
    static void Drag(GameObject g, Vector3 to) { Press(g.transform.position); Move(to); Release(to); }

    /// <summary>
    /// Two corner children, BL and TR, one unit out on each axis from (x,y), mark a 2×2 area.
    /// </summary>
    GameObject Area(string name, float x, float y)
    {
        var a = Make(name);
        Make("BL", a.transform).transform.position = new Vector3(x - 1, y - 1);
        Make("TR", a.transform).transform.position = new Vector3(x + 1, y + 1);
        return a;
    }

    /// <summary>
    /// Creates a clickable picker that sends `message` to the shop. Both the button and its
    /// collider start disabled, so any response to a click depends on the shop turning them on. An
    /// optional child holds the picker's sprite.
    /// </summary>
    GameObject Picker(string name, float x, float y, string message, string child = null, Sprite sprite = null)
    {
        var g = Make(name, null, typeof(tk2dButtonBeldato));
        g.transform.position = new Vector3(x, y);
        var b = g.GetComponent<tk2dButtonBeldato>();
        b.targetObject = shop.gameObject; b.messageName = message; b.enabled = false;
        g.GetComponent<BoxCollider>().enabled = false;
        if (child != null) Add<SpriteRenderer>(child, g.transform).sprite = sprite;
        return g;
    }

    /// <summary>
    /// The object is registered as a resource under its name before `set` configures it and returns
    /// it.
    /// </summary>
    static GameObject Prefab(Func<GameObject, GameObject> set, string name, params Type[] types)
    {
        var g = Make(name, null, types);
        Engine.AddResource(name, g);
        return set(g);
    }

    /// <summary>
    /// Builds the whole shop inside `Load`. The `levels` array is handed straight to the manager,
    /// so an empty call gives it no levels.
    /// </summary>
    void Shop(params CustomLevels[] levels) => Load(() =>
    {
        MakeCamera();
        shop = Add<fu_mob_ShopSceneManager>("ShopSceneManager");
        shop.customLevels = levels;
        // Two cone pickers stacked 1.5 units apart, with sprites c0 and c1.
        cones = new[] { 0, 1 }.Select(i => Picker("ConeParent", -2, 4 - 1.5f * i, "OnClickInitCone", "Cone", MakeSprite("c" + i))).ToArray();
        bottle = Picker("BlueBottleParent", 0, 4, "OnClickInitColor", "Bottle", MakeSprite("blue"));
        mold = Picker("MoldParent", 2, 4, "OnClickInitMold", "Mold", MakeSprite("star"));
        machine = Picker("MachineParent", 0, 1, "OnClickStartMachine");
        Make("Motor", machine.transform, typeof(Animator)); Make("Nozzle", machine.transform);
        tray = Picker("TrayParent", -2, -1, "OnClickTrayMakeBareeto");
        tray.AddComponent<Animator>();
        sprinkles = new[] { 0, 1, 2, 3 }.Select(i => Picker("SprinkleBt" + i, i - 2, -4.5f, "OnClickSprinkles")).ToArray();
        foreach (var n in new[] { "Cone", "Color", "Machine", "Sprinkles", "Tray" }) Make("HandHint" + n, null, typeof(SpriteRenderer), typeof(HandHint));
        Add<TextMeshProUGUI>("TextMeshPro Text");
        Area("CustomerArea", -1.5f, -2.5f);
        // Wrap frames 1 to 7 for the blue colour, loaded by resource path; each sprite is named
        // after its number.
        for (int i = 1; i <= 7; i++) Engine.AddResource("fu_mob_Resources/Bareetos/blue/" + i, MakeSprite("" + i));
        shop.coneParents = cones; shop.colorParents = new[] { bottle }; shop.shapeParents = new[] { mold }; shop.sprinkleParent = sprinkles;
        shop.trayParent = tray;
        shop.bottleParticlesColors = new[] { Color.green };
        shop.starCottonCandies = S("pink", "blue"); shop.starCottonCandiesInMold = S("blue"); shop.circleCottonCandies = S("blue");
        shop.sprinklesSprites = S("s0", "s1", "s2", "s3");
        shop.conePrefab = Prefab(g =>
        {
            g.transform.position = new Vector3(2, -1);
            foreach (var n in new[] { "Cone", "Cotton", "Stick", "CottonShape" }) Add<SpriteRenderer>(n, g.transform);
            g.GetComponent<ButtonClick>().enabled = false; g.GetComponent<BoxCollider2D>().enabled = false;
            var d = g.GetComponent<DragTray>();
            // The cone drops onto a mold area centred at (2,1), which matches `toopupPos` and the
            // drag target used in `MakeCotton`.
            d.nextToolEvent = "CottonToMoldCompleted"; d.bowlPostionParent = Area("MoldArea", 2, 1);
            d.oldPos = g.transform.position; d.toopupPos = new Vector3(2, 1);
            return g;
        }, "Cone", typeof(Animator), typeof(DragTray), typeof(ButtonClick), typeof(BoxCollider2D), typeof(BoxCollider));
        shop.colorPrefab = Prefab(g => { Make("Drops", g.transform, typeof(ParticleSystem)); Add<SpriteRenderer>("Bottle", g.transform); return g; }, "Pour", typeof(Animator));
        shop.shapePrefab = Prefab(g => { Add<SpriteRenderer>("Shape", g.transform); return g; }, "Mold", typeof(Animator));
        shop.bareetoPrefab = Prefab(g => { g.transform.position = new Vector3(2, -1); Add<SpriteRenderer>("Frame", g.transform); return g; }, "Wrap", typeof(DragTray), typeof(BoxCollider));
        shop.sprinklePrefab = Prefab(g => { g.tag = "sprinklePrefab"; return g; }, "Sprinkle", typeof(SpriteRenderer));
        shop.cottonCandyHintPrefab = Prefab(g => { Add<SpriteRenderer>("Cones", g.transform); Add<SpriteRenderer>("Candy", g.transform); return g; }, "CandyHint");
        shop.bareetoHintPrefab = Prefab(g => { Add<SpriteRenderer>("Bareeto", g.transform); return g; }, "WrapHint");
    });

    /// <summary>
    /// A level asking for the given cone, colour 1 and shape 1, for either food.
    /// </summary>
    static CustomLevels Level(int cones, CustomLevels.Food food) => new CustomLevels { cone = cones, color = 1, shape = 1, whatfood = food };

    /// <summary>Cone, colour, machine; then the cone is dragged onto the mold area.</summary>
    void MakeCotton(GameObject cone, bool candy)
    {
        Click(cone); Engine.Run(0.4f);
        Click(bottle); Engine.Run(1);
        if (!candy)
        {
            // Only the non-candy path checks the pouring particles: they must be playing in the
            // level's green.
            var drops = F("Pour(Clone)").GetComponentInChildren<ParticleSystem>();
            Assert.True(drops.isPlaying);
            Assert.Equal(Color.green, drops.main.startColor);
        }
        Engine.Run(3);
        // After 4.9 s of machine time the mold collider is still off; the extra 0.2 s that follows
        // lets the next step proceed.
        Click(machine); Engine.Run(4.9f);
        Assert.False(mold.GetComponent<BoxCollider>().enabled);
        Engine.Run(0.2f);
        if (candy) { Click(mold); Engine.Run(0.5f); }
        Drag(F("Cone(Clone)"), new Vector3(2, 1));
    }

    [Fact]
    public void J17_CottonCandyOrderMatchedThenNotMatched()
    {
        Shop(Level(1, CustomLevels.Food.cottoncandy), Level(2, CustomLevels.Food.cottoncandy));
        var hint = F("CandyHint(Clone)");
        Assert.Equal(cones[0].GetComponentInChildren<SpriteRenderer>().sprite, R(hint, "Cones").sprite);
        Assert.Equal(shop.starCottonCandies[1], R(hint, "Candy").sprite);
        Click(bottle);
        // Clicking the bottle before a cone is chosen must not start a pour.
        Assert.Null(F("Pour(Clone)"));
        MakeCotton(cones[0], true);
        var cone = F("Cone(Clone)");
        // Three clicks on the finished cone raise the shape alpha to 0.3, then 0.6, then 1. Only
        // the third click swaps in the ordered candy sprite and hides the stick.
        Click(cone); Engine.Run(0.4f);
        Assert.Equal(0.3f, R(cone, "CottonShape").color.a, 3);
        Click(cone); Engine.Run(0.4f);
        Assert.Equal(0.6f, R(cone, "CottonShape").color.a, 3);
        Assert.True(R(cone, "Stick").enabled);
        Assert.NotEqual(shop.starCottonCandies[1], R(cone, "Cotton").sprite);
        Click(cone); Engine.Run(0.5f);
        Assert.Equal(shop.starCottonCandies[1], R(cone, "Cotton").sprite);
        // Unity's Vector3 == compares approximately, so the cone only needs to be close to
        // (1.32,-1.4).
        Assert.True(new Vector3(1.32f, -1.4f) == cone.transform.position);
        Assert.Equal(1f, R(cone, "CottonShape").color.a, 3);
        Assert.False(R(cone, "Stick").enabled);
        // The drop point (-1.5,-2.5) is the centre of the customer area.
        Drag(cone, new Vector3(-1.5f, -2.5f));
        Assert.Equal("matched", F("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text);
        // Destroyed Unity objects compare equal to null, so this checks that the cone, hint and
        // mold were removed.
        Assert.True(cone == null && hint == null && F("Mold(Clone)") == null);

        // The second level's hint is read fresh, and the other cone is picked on purpose so the
        // order fails.
        var ordered = R(F("CandyHint(Clone)"), "Cones").sprite;
        MakeCotton(cones.First(c => c.GetComponentInChildren<SpriteRenderer>().sprite != ordered), true);
        for (int i = 0; i < 3; i++) { Click(F("Cone(Clone)")); Engine.Run(0.5f); }
        Drag(F("Cone(Clone)"), new Vector3(-1.5f, -2.5f));
        Assert.Equal("try again", F("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text);
        NoExceptions();
    }

    [Fact]
    public void J17_WrapFramesLoadOnTrayClicksAfterFourSprinkles()
    {
        Shop(Level(1, CustomLevels.Food.bareeto));
        // The wrap hint shows the last frame, "7".
        Assert.Equal("7", R(F("WrapHint(Clone)"), "Bareeto").sprite.name);
        MakeCotton(cones[0], false);
        Assert.Contains("playTrayAnim", tray.GetComponent<Animator>().triggers);
        // The scale is reset after the tray animation, so the tray sits where clicks expect it.
        tray.transform.localScale = Vector3.one;
        var frame = F("Wrap(Clone)").GetComponentInChildren<SpriteRenderer>();
        var seen = frame.sprite.name;
        // Four rounds of tray and sprinkle clicks must leave four objects tagged as sprinkles.
        for (int i = 0; i < 4; i++)
        {
            Click(tray);
            Click(sprinkles[i]);
        }
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("sprinklePrefab").Length);
        // Each of six more tray clicks advances the frame by one, 2 through 7, and clears the
        // sprinkles. Together with the first frame this gives "1234567".
        for (int i = 0; i < 6; i++)
        {
            Click(tray);
            seen += frame.sprite.name;
            Assert.Empty(GameObject.FindGameObjectsWithTag("sprinklePrefab"));
        }
        Assert.Equal("1234567", seen);
        Assert.False(tray.GetComponent<BoxCollider>().enabled);
        // The wrap is dragged by its root, the parent of the frame renderer.
        Drag(frame.gameObject.transform.parent.gameObject, new Vector3(-1.5f, -2.5f));
        Assert.Equal("matched", F("TextMeshPro Text").GetComponent<TextMeshProUGUI>().text);
        NoExceptions();
    }

    [Fact]
    public void J17_PastTheLastLevelLogsAndStaysReset()
    {
        Shop();
        // With no levels the manager logs this error at start.
        Assert.True(Logged("Error: currentDifLevel should be less than customLevels.Length"));
        Click(cones[0]);
        Assert.Null(F("Cone(Clone)"));
        // The cone picker stays dimmed to alpha 50/255 and clicking it creates no cone.
        Assert.Equal(50 / 255f, cones[0].GetComponentInChildren<SpriteRenderer>().color.a, 3);
        Assert.False(tray.GetComponent<BoxCollider>().enabled);
        NoExceptions();
    }
}
