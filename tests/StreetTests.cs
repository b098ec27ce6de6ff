/*
 * Tests the street scene driven by `fu_mob_SelectionManager`: layout at each stop, walking and
 * scrolling, popups and sounds, scene changes, and the car, house and marriage purchases. The
 * constructor registers a "Street" scene builder, which recreates every object and private field
 * the manager uses on each load, plus empty stub scenes for the manager to switch to. `Street`
 * sets the stop on `GameManager` and loads the scene. State carried between loads within a test
 * lives in `PlayerPrefs`, which the tests set before loading and read afterwards.
 */
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StreetTests : EngineTest
{
    /// <summary>
    /// The six voice sources; a random sound adds one play count to exactly one of them.
    /// </summary>
    static readonly string[] Voices = { "beautiful day", "MoneyFast", "oops", "gota go", "yeah", "ouch" };
    static readonly Vector2 GfButton = new Vector2(500, 500);
    fu_mob_SelectionManager sm;
    GameObject unicorn, carCallout, houseCallout, gf;

    /// <summary>
    /// Finds the object by name and returns its component of type T.
    /// </summary>
    static T C<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// Adds a relative DOTween animation with the given id that moves the object by -100 on x.
    /// </summary>
    static void Tween(GameObject g, string id)
    {
        var a = g.AddComponent<DOTweenAnimation>();
        a.id = id; a.endValue = new Vector3(-100, 0); a.isRelative = true;
    }
    /// <summary>
    /// A callout with three Text lines, created inactive so the tests can see the manager show it.
    /// </summary>
    static GameObject Callout(string name)
    {
        var g = Make(name);
        for (int i = 0; i < 3; i++) Add<Text>("Line" + i, g.transform);
        g.SetActive(false);
        return g;
    }

    public StreetTests()
    {
        Engine.AddScene("Street", () =>
        {
            MakeCamera();
            sm = Add<fu_mob_SelectionManager>("SelectionManager");
            sm.fatUnicorn = unicorn = Make("Unicorn", null, typeof(Animator));
            unicorn.GetComponent<Animator>().enabled = false;
            unicorn.transform.localScale = new Vector3(-1, 1, 1);
            Tween(unicorn, "StopNum1");
            // Seven parts, with the last one inactive; the dialogue test expects the manager to
            // flash that seventh child.
            for (int i = 0; i < 7; i++) Make("Part" + i, unicorn.transform).SetActive(i < 6);
            var bar = Make("HorizontalBar", Make("Panel", Make("BGCanvas (4)").transform).transform);
            var container = Add<ScrollRect>("Container", bar.transform);
            container.enabled = false;
            var parent = Make("Parent", container.transform, typeof(RectTransform));
            parent.transform.localPosition = new Vector3(-1, 0);
            container.content = parent.GetComponent<RectTransform>();
            // The content is 3535 wider than its viewport, so 3535 is the scroll range that the
            // positions below are measured against.
            container.content.sizeDelta = new Vector2(container.GetComponent<RectTransform>().sizeDelta.x + 3535, 100);
            Tween(parent, "StopNum1"); Tween(parent, "StopNum2");
            Make("BtnCottonCandyShopNoEducation");
            Add<Image>("cart").color = Color.clear;
            Add<Image>("CircleHintCart").enabled = false;
            Add<Image>("CircleHintAcadmy").enabled = false;
            Add<Button>("BtnUnicornRestaurant").interactable = false;
            sm.btnForward = Make("BtnForward"); sm.btnRewind = Make("BtnRewind");
            sm.btnForward.SetActive(false); sm.btnRewind.SetActive(false);
            sm.acadmyPopup = Make("AcadmyPopup");
            sm.acadmyPopup.SetActive(false);
            Add<Text>("TotalEaringText");
            foreach (var n in Voices.Concat(new[] { "oooooo", "Amazing", "whisteling", "walkingSound", "ImageFrog" })) Add<AudioSource>(n);
            Add<ParticleSystem>("WhistlesParticles");
            container.horizontalScrollbar = Add<Scrollbar>("SelectionScrollbar");
            Make("Image (1)xcar"); Make("Image (2)xHouse");
            // The manager's private fields are filled by reflection through `Engine.SetField`.
            Engine.SetField(sm, "Car", Make("Car", null, typeof(Image)));
            Engine.SetField(sm, "UnlockCarImage", MakeSprite("unlocked"));
            Engine.SetField(sm, "House", Make("House"));
            Engine.SetField(sm, "CarCallout", carCallout = Callout("CarCallout"));
            Engine.SetField(sm, "HouseCallout", houseCallout = Callout("HouseCallout"));
            Engine.SetField(sm, "GFHouseCallout", gf = Callout("GFHouseCallout"));
            var b = Make("BtnGirlfriend", null, typeof(Image), typeof(Button));
            b.transform.position = GfButton;
            b.GetComponent<Button>().onClick.AddListener(sm.GirlfirendsStatus);
            AddLoadingCanvas();
        });
        // Empty scenes, so that loading them only changes the scene name the tests check.
        foreach (var s in new[] { "RestaurantScene", "YoutuebeInterface 1", "Happily Married Scene 0", "Academy" }) Engine.AddScene(s, () => { });
    }

    void Street(int stop = 0)
    {
        // The stop is set before loading because the scene reads it while it builds.
        GameManager.Instance.unicornStopNum = stop;
        SceneManager.LoadScene("Street");
        // One frame lets the new scene start.
        Engine.Frame();
    }

    /// <summary>
    /// Press and release on separate frames so the UI sees a full click.
    /// </summary>
    static void Tap(Vector2 at) { Engine.Pointer(at, true); Engine.Frame(); Engine.Pointer(at, false); Engine.Frame(); }

    [Fact]
    public void J15_EachStopLaysOutTheStreet()
    {
        // Expected content x for stops 0 to 3: -1 is the start, and -101 adds the StopNum1 tween
        // of -100; -3535 is the full scroll range.
        var x = new[] { -1f, -101, -2852, -3535 };
        for (int stop = 0; stop < 4; stop++)
        {
            Street(stop);
            Assert.Equal(stop == 3 ? 1 : 0, C<Scrollbar>("SelectionScrollbar").value);
            Engine.Run(1.1f);
            Assert.Equal(x[stop], GameObject.Find("Parent").transform.localPosition.x, 2);
            Assert.Equal(stop == 1 ? -100 : stop == 2 ? -1 : 0, unicorn.transform.position.x, 2);
            Assert.Equal(stop == 2, unicorn.GetComponent<Animator>().enabled);
            Assert.Equal(stop == 2, GameObject.Find("BtnCottonCandyShopNoEducation") == null);
            Assert.Equal(stop == 2 ? 1 : 0, C<Image>("cart").color.a);
            Assert.Equal(stop == 2, C<Image>("CircleHintCart").enabled);
            Assert.Equal(stop == 3, C<ScrollRect>("Container").enabled);
            Assert.Equal(stop == 3, sm.btnForward.activeSelf && sm.btnRewind.activeSelf);
        }
        sm.OnClickGoRewind(); Engine.Run(0.5f);
        // Half a second is 30 frames; rewinding from -3535 moves the content 3535/700 per frame,
        // about 151.5 in all.
        Assert.Equal(-3535 + 3535 * 30 / 700f, GameObject.Find("Parent").transform.localPosition.x, 1);
        Assert.True(unicorn.GetComponent<Animator>().enabled);
        NoExceptions();
    }

    [Fact]
    public void J15_WalkingDialoguePopupsAndSounds()
    {
        Street();
        sm.ShowDialouge();
        // The seventh part is shown by the dialogue for exactly one frame.
        Assert.True(unicorn.transform.GetChild(6).gameObject.activeSelf);
        Engine.Frame();
        Assert.False(unicorn.transform.GetChild(6).gameObject.activeSelf);
        Assert.True(C<Button>("BtnUnicornRestaurant").interactable && C<Image>("CircleHintAcadmy").enabled);
        Assert.True(sm.btnForward.activeSelf && C<ScrollRect>("Container").enabled);

        var bar = C<Scrollbar>("SelectionScrollbar");
        var street = GameObject.Find("Parent").transform;
        var walk = unicorn.GetComponent<Animator>();
        var steps = C<AudioSource>("walkingSound");
        // The content at -1 over a range of 3535 gives a scrollbar value of 1/3535.
        Assert.Equal(1 / 3535f, bar.value, 6);
        sm.OnClickGoForward(); Engine.Run(2);
        // Two seconds forward is 120 frames at 3535/700 each.
        Assert.Equal(-1 - 3535 * 120 / 700f, street.localPosition.x, 1);
        Assert.Equal(1, unicorn.transform.localScale.x, 3);
        Assert.True(walk.enabled && steps.isPlaying);
        sm.OnUpStopForwardOrRewind(); Engine.Run(0.5f);
        // After release the content stays put and walking and steps stop.
        Assert.Equal(-1 - 3535 * 120 / 700f, street.localPosition.x, 1);
        Assert.False(walk.enabled || steps.isPlaying);
        sm.OnClickGoRewind(); Engine.Run(0.5f);
        // Rewinding 30 frames takes back 30 steps, leaving 90 steps from the start, and flips the
        // unicorn to scale -1.
        Assert.Equal(-1 - 3535 * 90 / 700f, street.localPosition.x, 1);
        Assert.Equal(-1, unicorn.transform.localScale.x, 3);
        Assert.True(walk.enabled && steps.isPlaying);
        sm.OnUpStopForwardOrRewind();
        // With the scrollbar at its end, pressing forward does not start walking.
        bar.value = 1;
        sm.OnClickGoForward(); Engine.Frame();
        Assert.False(walk.enabled);
        sm.OnUpStopForwardOrRewind();

        Street();
        sm.OnClickShowNotEducationPopup();
        Engine.Run(3);
        Assert.True(sm.acadmyPopup.activeSelf && carCallout.activeSelf);
        sm.ClosePopup(sm.acadmyPopup);
        Engine.Run(2.1f);
        Assert.False(sm.acadmyPopup.activeSelf || carCallout.activeSelf);

        sm.frogTime(); sm.frogTime();
        Engine.Run(4.1f);
        // Two `frogTime` calls give one frog rise to y 194 and a single play.
        Assert.Equal(194, GameObject.Find("ImageFrog").transform.localPosition.y, 3);
        Assert.Equal(1, C<AudioSource>("ImageFrog").playCount);
        int plays = Voices.Sum(n => C<AudioSource>(n).playCount);
        sm.PlayRandomSound();
        Assert.Equal(plays + 1, Voices.Sum(n => C<AudioSource>(n).playCount));

        PlayerPrefs.SetInt("count_click", 4);
        sm.OnClickLoadScene("Academy");
        // The click counter is reset at once, but the new scene loads only after a short delay of
        // up to 0.15 s.
        Assert.Equal(0, PlayerPrefs.GetInt("count_click"));
        Assert.Equal("Street", SceneName);
        Engine.Run(0.15f);
        Assert.Equal("Academy", SceneName);
        NoExceptions();
    }

    [Fact]
    public void J15_RestaurantFadesAndClaimShowsCombinedEarnings()
    {
        Street();
        sm.GiantFoodRestauratn();
        var fade = C<FadeScreen>("LoadingCanvas(Clone)").GetComponentInChildren<Image>();
        Engine.Run(0.45f);
        // The fade is fully opaque by 0.45 s and partly faded by 1.4 s; the restaurant scene loads
        // between 1.4 and 1.55 s.
        Assert.Equal(1, fade.color.a, 3);
        Engine.Run(0.95f);
        Assert.InRange(fade.color.a, 0.01f, 0.99f);
        Assert.Equal("Street", SceneName);
        Engine.Run(0.15f);
        Assert.Equal("RestaurantScene", SceneName);
        Assert.Equal(1, Engine.log.Count(l => l == "Admob interstitial is not loaded"));

        PlayerPrefs.SetInt("TotalEarning", 30);
        PlayerPrefs.SetInt("YoutubeEarning", 12);
        Street();
        var total = C<Text>("TotalEaringText");
        Assert.Equal("$30", total.text);
        sm.ClaimYoutubeEarnings();
        // Claiming adds the 12 YouTube earnings to the shown 30 and switches to the YouTube scene.
        Assert.Equal("$42", total.text);
        Assert.Equal("YoutuebeInterface 1", SceneName);
        NoExceptions();
    }

    [Fact]
    public void J16_CarThenHouseThenMarriage()
    {
        // 9999 is not enough to buy anything: both callouts show, the gf callout opens on tap, and
        // all close within 2.1 s.
        PlayerPrefs.SetInt("TotalEarning", 9999);
        Street();
        Assert.True(carCallout.activeSelf && houseCallout.activeSelf);
        Assert.Equal(1, C<AudioSource>("oooooo").playCount);
        Tap(GfButton);
        Assert.True(gf.activeSelf);
        Engine.Run(2.1f);
        Assert.False(carCallout.activeSelf || houseCallout.activeSelf || gf.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("demand2"));

        PlayerPrefs.SetInt("TotalEarning", 50000);
        Street();
        // 50000 buys the house: demand2 becomes 2, earnings drop to 0 and the House object is
        // removed. Tapping the gf button then stays on Street.
        Assert.Equal(2, PlayerPrefs.GetInt("demand2"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalEarning"));
        Assert.False(carCallout.activeSelf);
        Assert.Equal("Congratulations you purchased the House", houseCallout.GetComponentInChildren<Text>().text);
        Assert.Null(GameObject.Find("House"));
        Assert.False(gf.transform.GetChild(1).gameObject.activeSelf);
        Tap(GfButton);
        Assert.Equal("Street", SceneName);

        PlayerPrefs.SetInt("TotalEarning", 60000);
        Street();
        // With the house already recorded in demand2, 60000 is left unspent.
        Assert.Equal(60000, PlayerPrefs.GetInt("TotalEarning"));
        Assert.Null(GameObject.Find("House"));

        // Setting demand1 to 2 marks the car as bought as well. With both bought, the gf callout
        // offers marriage and a tap loads the married scene.
        PlayerPrefs.SetInt("demand1", 2);
        Street();
        Assert.Equal("Congratulations you purchased the House", houseCallout.GetComponentInChildren<Text>().text);
        Assert.True(gf.activeSelf);
        Assert.Equal("Now you can marry me", gf.GetComponentInChildren<Text>().text);
        Assert.Equal("Congratulations you purchased the Car", carCallout.GetComponentInChildren<Text>().text);
        Assert.Equal("unlocked", C<Image>("Car").sprite.name);
        Tap(GfButton);
        Assert.Equal("Happily Married Scene 0", SceneName);
        NoExceptions();
    }
}
