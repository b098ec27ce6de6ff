/*
 * Checks small helper components one at a time, each on a freshly reset engine. Some tests call
 * component methods directly on objects made outside any scene. Others load a scene built in code,
 * advance time with Engine.Run or feed pointer frames, then assert on transforms, tags, static
 * singletons and the recorded gizmos.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HelperTests : EngineTest
{
    [Fact]
    public void J29_ReflectDragonFlipsOnlyOnPlusOrMinusSizeX()
    {
        var d = Add<ReflectDragon>("Dragon");
        d.size = new Vector3(2, 3, 1);
        d.transform.localScale = d.size;
        // ReleftAnimal must negate x only when it equals size.x or -size.x. So (2,3,1) flips to
        // (-2,3,1) and back again, while 1.5 matches neither and is left alone.
        d.ReleftAnimal();
        Assert.Equal(new Vector3(-2, 3, 1), d.transform.localScale);
        d.ReleftAnimal();
        Assert.Equal(new Vector3(2, 3, 1), d.transform.localScale);
        d.transform.localScale = new Vector3(1.5f, 1, 1);
        d.ReleftAnimal();
        Assert.Equal(new Vector3(1.5f, 1, 1), d.transform.localScale);
    }

    [Fact]
    public void J29_DestroyObjAfterDelayAndMultitouchOff()
    {
        GameObject g = null;
        Load(() => { g = Make("Smoke", null, typeof(DestroyObj), typeof(DisableMultitouch)); Engine.SetField(g.GetComponent<DestroyObj>(), "Delay", 1f); });
        // At exactly the 1 s delay the object must still exist, and 0.05 s later it must be gone.
        // The checks use Unity's overloaded ==, so a destroyed object counts as null.
        Engine.Run(1f);
        Assert.True(g != null); Assert.False(Input.multiTouchEnabled);
        Engine.Run(0.05f);
        Assert.True(g == null);
    }

    [Fact]
    public void J29_KeptAcrossSceneLoads()
    {
        GameObject keeper = null;
        Load(() => { keeper = Make("Keeper"); Make("Other"); });
        // Only the object handed to DoNotDestroy must survive the load; Other, built alongside it,
        // must vanish.
        Add<DontDestroy>("Helper").DoNotDestroy(keeper);
        // The base constructor clears GameManager's static instance by reflection, so this
        // Instance is new to the test.
        GameManager.Instance.Part_Val = 12;
        Engine.AddScene("Next", () => { });
        SceneManager.LoadScene("Next");
        Assert.Same(keeper, GameObject.Find("Keeper")); Assert.Null(GameObject.Find("Other"));
        Assert.Equal(12, GameManager.Instance.Part_Val);
    }

    [Fact]
    public void J29_HoldingOverAColliderClonesTheCircleAtThePointer()
    {
        Load(() => { MakeCamera(); Make("circle").tag = "Circle"; Add<BoxCollider>("Pad").transform.position = new Vector3(1, 1, 0); Add<HBXXXRaycastCheck>("Check"); });
        // Holding away from the Pad at (1,1) must clone nothing. The two held frames over it must
        // each leave one clone at the pointer's world point, and the release frame adds none.
        Press(new Vector3(3, 3, 0)); Move(new Vector3(3, 3, 0));
        Assert.Empty(Clones());
        Move(new Vector3(1.2f, 0.9f, 0)); Move(new Vector3(1.2f, 0.9f, 0));
        Release(new Vector3(1.2f, 0.9f, 0));
        Assert.Equal(2, Clones().Length);
        Assert.All(Clones(), c => Assert.True(c.transform.position == new Vector3(1.2f, 0.9f, 0)));
        // Filtering on the clone name keeps the tagged template itself out of the count.
        static GameObject[] Clones() => GameObject.FindGameObjectsWithTag("Circle").Where(g => g.name == "circle(Clone)").ToArray();
    }

    [Fact]
    public void J29_MyUtilitiesScalingFactorAndRandomPosition()
    {
        // Each component is divided by the factor: (2,4,6) / 2 = (1,2,3).
        Assert.Equal(new Vector3(1, 2, 3), MyUtilities.GetScalingFactor(2, new Vector3(2, 4, 6)));
        for (int i = 0; i < 20; i++)
        {
            var p = MyUtilities.GetRandomPosition(-1, 1, 5, 6);
            Assert.InRange(p.x, -1f, 1f); Assert.InRange(p.y, 5f, 6f); Assert.Equal(0f, p.z);
        }
    }

    [Fact]
    public void J29_ManagerIsFoundOrCreatedOnce()
    {
        Load(() => Make("Empty"));
        // With no manager in the scene, the getter must create one named ExampleManager and hand
        // back that same one on the next call.
        var made = ExampleManager.sharedManager;
        Assert.Equal("ExampleManager", made.name);
        Assert.Same(made, ExampleManager.sharedManager);
        ExampleManager found = null;
        // Loading Next destroys the created manager, so the getter must then return the one built
        // into the new scene.
        Load(() => found = Add<ExampleManager>("Existing"), "Next");
        Assert.Same(found, ExampleManager.sharedManager);
    }

    [Fact]
    public void J29_SpringColliderDrawsItsGizmoSphere()
    {
        var s = Add<UnityChan.SpringCollider>("Spring");
        s.transform.position = new Vector3(1, 2, 3); s.radius = 0.25f;
        s.SendMessage("OnDrawGizmosSelected");
        Assert.Equal((new Vector3(1, 2, 3), 0.25f, Color.green), Gizmos.spheres.Single());
    }
}
