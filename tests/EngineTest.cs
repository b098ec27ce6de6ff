using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with its own persistentDataPath, builds its scene in code as a
/// scene file would, and drives frames and input.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "unicorn-test-" + Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Engine.Reset();
        typeof(GameManager).GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
    }

    public void Dispose()
    {
        Engine.Reset();
        try { Directory.Delete(dataPath, true); } catch (IOException) { }
    }

    /// <summary>Registers the test's scene and loads it; Awake and OnEnable run once it is built.</summary>
    protected static void Load(Action build, string name = "Test")
    {
        Engine.AddScene(name, build);
        SceneManager.LoadScene(name);
    }

    protected static GameObject Make(string name, Transform parent = null, params Type[] components)
    {
        var g = new GameObject(name, components);
        if (parent != null) g.transform.SetParent(parent, false);
        return g;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

    protected static Camera MakeCamera(float size = 5)
    {
        var cam = Add<Camera>("Main Camera");
        cam.tag = "MainCamera";
        cam.orthographicSize = size;
        cam.transform.position = new Vector3(0, 0, -10);
        return cam;
    }

    protected static Sprite MakeSprite(string name, float width = 1, float height = 1)
    {
        var s = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, width * 100, height * 100), new Vector2(0.5f, 0.5f), 100);
        s.name = name;
        return s;
    }

    /// <summary>The LoadingCanvas prefab for Resources.Load: a FadeScreen over a clear image.</summary>
    protected static void AddLoadingCanvas()
    {
        var canvas = Make("LoadingCanvas", null, typeof(FadeScreen));
        Add<UnityEngine.UI.Image>("Fade", canvas.transform).color = Color.clear;
        Engine.AddResource("LoadingCanvas", canvas);
    }

    /// <summary>The screen position of a world point under the main camera.</summary>
    protected static Vector2 Screen(Vector3 world)
    {
        var v = Camera.main.WorldToViewportPoint(world);
        return new Vector2(v.x * UnityEngine.Screen.width, v.y * UnityEngine.Screen.height);
    }

    protected static void Press(Vector3 world) { Engine.Pointer(Screen(world), true); Engine.Frame(); }
    protected static void Move(Vector3 world) { Engine.Pointer(Screen(world), true); Engine.Frame(); }
    protected static void Release(Vector3 world) { Engine.Pointer(Screen(world), false); Engine.Frame(); }

    protected static string SceneName => SceneManager.GetActiveScene().name;
    protected static bool Logged(string text) => Engine.log.Any(l => l.Contains(text));
    protected static void NoExceptions() => Assert.DoesNotContain(Engine.log, l => l.StartsWith("Exception"));
}
