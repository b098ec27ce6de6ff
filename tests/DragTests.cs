using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DragTests : EngineTest
{
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(expected == actual, $"{expected} != {actual}");
    static void Ui(float x, float y, bool held = true) { Engine.Pointer(new Vector2(x, y), held); Engine.Frame(); }

    [Fact]
    public void J18_KnifeRunsTheTriggerOnlyOverTheBowlAndGoesBack()
    {
        DragKnife knife = null; Animator anim = null;
        Load(() =>
        {
            MakeCamera();
            var bowl = Make("Bowl");
            foreach (var (n, x, y) in new[] { ("BL", -1f, -1f), ("BR", 1f, -1f), ("TR", 1f, 1f), ("TL", -1f, 1f) })
                Make(n, bowl.transform).transform.localPosition = new Vector3(x, y);
            anim = Add<Animator>("Dough");
            anim.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { new AnimationClip { name = "cut", length = 1.5f } } };
            knife = Make("Knife", null, typeof(BoxCollider2D), typeof(DragKnife)).GetComponent<DragKnife>();
            knife.transform.position = knife.oldPos = new Vector3(2, 3);
            knife.area = bowl; knife.targetMaterial = anim.gameObject; knife.triggerName = "Cut";
        });
        var t = knife.transform;
        Press(t.position); Move(Vector3.zero); Release(Vector3.zero);
        Near(new Vector3(2, 3), t.position);
        Assert.Empty(anim.triggers);
        knife.InitiateObject();
        Engine.Run(0.25f);
        Assert.True(t.localScale.x > 1.05f);
        Press(t.position); Move(Vector3.zero);
        Assert.Equal(1, anim.speed);
        Move(new Vector3(2, 0));
        Assert.Equal(0, anim.speed);
        Move(new Vector3(0.5f, 0.5f));
        Assert.Equal(1, anim.speed);
        Assert.Equal(new[] { "Cut", "Cut" }, anim.triggers);
        Release(new Vector3(0.5f, 0.5f));
        Assert.Equal(0, anim.speed);
        Engine.Run(0.6f);
        Near(new Vector3(2, 3), t.position);
        Near(Vector3.one, t.localScale);
        Assert.Equal(1.5f, knife.GetAnimLenghtTime(anim.gameObject, "cut"));
        Assert.Equal(0, knife.GetAnimLenghtTime(anim.gameObject, "none"));
        NoExceptions();
    }

    [Fact]
    public void J19_SpoonFollowsAndTakesItsToolUpPoseOnce()
    {
        DragSpoonBoori spoon = null;
        Load(() =>
        {
            MakeCamera();
            spoon = Make("Spoon", null, typeof(BoxCollider2D), typeof(DragSpoonBoori)).GetComponent<DragSpoonBoori>();
            spoon.transform.position = new Vector3(2, 3);
            (spoon.areaBL = Make("BL")).transform.position = new Vector3(-1, -1);
            (spoon.areaTR = Make("TR")).transform.position = new Vector3(1, 1);
            spoon.toolUpPos = new Vector3(0, 0.5f); spoon.toolUpScale = new Vector3(0.5f, 0.5f, 1); spoon.toolUpRotation = new Vector3(0, 0, 30);
        });
        var t = spoon.transform;
        Press(t.position); Move(new Vector3(2, 2));
        Near(new Vector3(2, 2), t.position);
        Move(Vector3.zero); Release(Vector3.zero); Engine.Run(0.6f);
        Near(new Vector3(0, 0.5f), t.position);
        Near(new Vector3(0.5f, 0.5f, 1), t.localScale);
        Assert.Equal(30, t.localEulerAngles.z, 3);
        Press(t.position); Move(new Vector3(0.5f, 0)); Release(new Vector3(0.5f, 0)); Engine.Run(0.6f);
        Near(new Vector3(0, 0.5f), t.position);
        NoExceptions();
    }

    [Fact]
    public void J20_OneButtonPerSpriteSendsItsIndex()
    {
        Transform list = null, empty = null; SpriteRenderer liner = null;
        Sprite[] sprites = { MakeSprite("Cup"), MakeSprite("b"), MakeSprite("c") };
        Load(() =>
        {
            liner = Add<SpriteRenderer>("Liner");
            Make("StarsParticles", null, typeof(ParticleSystem));
            var top = Add<CupcakeTopping>("CupcakeTopping");
            Engine.SetField(top, "LinerSprites", sprites);
            Engine.SetField(top, "BtnsCol", Make("BtnsCol"));
            var item = Make("Item", null, typeof(Image), typeof(Button));
            Add<Image>("Icon", item.transform);
            Engine.AddResource("Item", item);
            foreach (var (s, to) in new[] { (sprites, list = Make("List").transform), (new Sprite[0], empty = Make("Empty").transform) })
            {
                var g = Add<HBXXX_ScrollGenrator>("Menu");
                g.ScrollItemPrefab = item; g.IsChildSpriteChange = true; g.SetToChild = to.gameObject;
                g.ItemImageList = s; g.ScriptObject = top.gameObject; g.methodName = "CupcakeLiner";
            }
        });
        Engine.Frame();
        Assert.Equal(new[] { "Cup1", "Cup2", "Cup3" }, list.Cast<Transform>().Select(c => c.name));
        Assert.Equal(0, empty.childCount);
        Assert.Same(sprites[1], list.GetChild(1).GetChild(0).GetComponent<Image>().sprite);
        list.GetChild(1).position = new Vector3(300, 300);
        Ui(300, 300); Ui(300, 300, false);
        Assert.Same(sprites[1], liner.sprite);
        NoExceptions();
    }

    [Fact]
    public void J21_SwipedItemDroppedInItsAreaStoresItsNumberAndAMissFalls()
    {
        ScrollRect scroll = null; AudioSource fall = null;
        Load(() =>
        {
            MakeCamera();
            scroll = Add<ScrollRect>("Scroll");
            fall = Add<AudioSource>("Falling_S");
            foreach (var (n, tag, x) in new[] { ("07Cake", "Items", 300f), ("12Bun", "Items2", 800f) })
            {
                var p = Make(n, null, typeof(SpriteRenderer));
                p.tag = tag;
                Engine.AddResource(n, p);
                var d = Make("Item" + n, null, typeof(Image), typeof(HB_Drag_Item)).GetComponent<HB_Drag_Item>();
                d.transform.position = new Vector3(x, x < 500 ? 1500 : 1000);
                d.srct = scroll; d.preFabInst = p; d.down = x < 500; d.up = d.right = !d.down;
            }
        });
        static GameObject Clone(string n) => GameObject.Find(n + "(Clone)");
        Ui(300, 1500); Ui(300, 1800); Ui(300, 1800, false);
        Assert.Null(Clone("07Cake"));
        Ui(300, 1500); Ui(300, 1200);
        var cake = Clone("07Cake");
        Assert.False(scroll.enabled);
        Move(new Vector3(0, -1));
        Near(new Vector3(0, -1), cake.transform.position);
        Release(new Vector3(0, -1));
        Assert.Equal(7, GameManager.Instance.Part_Val);
        Assert.True(cake == null && scroll.enabled);
        Ui(800, 1000); Ui(800, 1500); Move(new Vector3(1, 0.5f)); Release(new Vector3(1, 0.5f));
        Assert.Equal(12, GameManager.Instance.Bunty_Val);
        GameManager.Instance.Bunty_Val = 0;
        Ui(800, 1000); Ui(1100, 1000);
        Assert.NotNull(Clone("12Bun"));
        Move(new Vector3(1, 0.5f)); Release(new Vector3(1, 0.5f));
        Assert.Equal(12, GameManager.Instance.Bunty_Val);
        Ui(300, 1500); Ui(300, 1200);
        cake = Clone("07Cake");
        Move(new Vector3(0, 3)); Release(new Vector3(0, 3)); Engine.Run(0.5f);
        Assert.True(cake != null && cake.transform.position.y < 2.9f);
        Assert.Equal(129600, cake.transform.localEulerAngles.z, 0.5f);
        Assert.True(fall.isPlaying);
        Engine.Run(1.05f);
        Assert.True(cake == null);
        Assert.Equal(7, GameManager.Instance.Part_Val);
        NoExceptions();
    }
}
