/*
 * Plays through the screenshot-to-video flow in scene tests. A capture scene writes numbered PNGs
 * under the persistent data path. A restaurant scene shows the latest shot and pays out for a
 * delivery. A gallery scene lists the shots, tracks submissions and video clicks, and lets
 * earnings be claimed. Each builder helper (Studio, Restaurant, Gallery) fills the shared fields
 * and advances the engine before a test acts, so tests call a builder before touching those
 * fields. Progress between scenes lives in PlayerPrefs keys such as FrameNumber, TotalEarning and
 * YoutubeEarning, which tests preset to pick a case and read back to check the outcome.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VideoTests : EngineTest
{
    /// <summary>
    /// Handles into the most recently built scene; each builder call reassigns them, so values from
    /// an earlier build are stale after a rebuild.
    /// </summary>
    CaptureScreenshot_Mob cap; GameObject hidden; AudioSource shutter;
    GameObject customer, pack, coins; Text callout; RawImage raw; Animator unicorn;
    LoadRawImages_Mob g; GameObject[] subs; Transform panel; GameObject dollars, claimDot; TextMeshProUGUI cals; Text total;

    /// <summary>
    /// Path of the nth gallery screenshot, e.g. n = 3 gives persistentDataPath +
    /// "/GalleryScreenshot_3.png"; the capture tests and the gallery tests share this naming.
    /// </summary>
    static string Shot(int n) => Application.persistentDataPath + "/GalleryScreenshot_" + n + ".png";
    /// <summary>
    /// Writes a PNG of the given width and height 2; tests later read the texture width, such as 3
    /// or 5, to tell which file a scene loaded.
    /// </summary>
    static void Png(int n, int width) => File.WriteAllBytes(Shot(n), new Texture2D(width, 2).EncodeToPNG());

    /// <summary>
    /// Builds the capture scene: a camera, an fnext button with child b, a shutter AudioSource on
    /// tk2dCamera, and the capture component whose objsToHide holds the UI object.
    /// </summary>
    void Studio()
    {
        Load(() =>
        {
            MakeCamera();
            Make("b", Make("fnext").transform, typeof(tk2dButton));
            shutter = Add<AudioSource>("tk2dCamera");
            cap = Add<CaptureScreenshot_Mob>("Capture");
            cap.objsToHide = new[] { hidden = Make("UI") };
        });
        // RestaurantScene 1 is registered so the capture flow has a scene to load.
        Engine.AddScene("RestaurantScene 1", () => { });
        Engine.Frame();
    }

    [Fact]
    public void J10_CaptureWritesNumberedScreenPngsThenLoadsTheRestaurant()
    {
        // Two passes check that the counter advances across captures: pass n expects file n and
        // FrameNumber n, while Studio rebuilds the scene each time.
        for (int n = 1; n <= 2; n++)
        {
            Studio();
            cap.CaptureScreen();
            // Hiding happens at once, before any frame runs.
            Assert.False(hidden.activeSelf);
            Engine.Run(2.6f);
            var tex = new Texture2D(1, 1);
            // Polls for up to 5 seconds until the file exists and LoadImage succeeds, so a file
            // still being written does not fail the check.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(Shot(n)) && tex.LoadImage(File.ReadAllBytes(Shot(n))), 5000));
            Assert.Equal((1080, 1920), (tex.width, tex.height));
            Assert.Equal(n, PlayerPrefs.GetInt("FrameNumber"));
            // The scene is still the test scene after 2.6 seconds but is RestaurantScene 1 after
            // 0.3 more, bounding when the switch happens.
            Assert.Equal("Test", SceneName);
            Engine.Run(0.3f);
            Assert.Equal("RestaurantScene 1", SceneName);
            // playCount is read from the AudioSource built in this pass, so 1 means one shutter
            // sound per capture.
            Assert.Equal(1, shutter.playCount);
        }
        NoExceptions();
    }

    [Fact]
    public void J10_AtFrameNumberTenNothingIsWrittenButFnextStillLeaves()
    {
        // FrameNumber 10 selects the case where capture writes nothing; the counter is expected to
        // stay at 10.
        PlayerPrefs.SetInt("FrameNumber", 10);
        Studio();
        cap.CaptureScreen();
        Assert.False(hidden.activeSelf);
        Engine.Run(3);
        // The sleep gives any background write time to appear before asserting that no PNG exists.
        Thread.Sleep(300);
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath, "*.png"));
        Assert.Equal("Test", SceneName);
        // With no automatic scene change, pressing and releasing at the origin drives the fnext
        // button, and the scene changes about 2.1 seconds later.
        Press(Vector3.zero);
        Release(Vector3.zero);
        Assert.Equal(1, shutter.playCount);
        Engine.Run(2.1f);
        Assert.Equal("RestaurantScene 1", SceneName);
        Assert.Equal(10, PlayerPrefs.GetInt("FrameNumber"));
        NoExceptions();
    }

    /// <summary>
    /// Builds the restaurant scene: an unicorn Animator, a draggable food pack at x = 1, an
    /// inactive customer at x = -4, inactive coins, a thumbnail RawImage under CanvasThumbnail, and
    /// the AfterYoutube manager, whose fields are set through Engine.SetField.
    /// </summary>
    void Restaurant()
    {
        Load(() =>
        {
            MakeCamera();
            AddLoadingCanvas();
            unicorn = Make("Unicorn", null, typeof(Animator), typeof(FatUnicornAnimManager)).GetComponent<Animator>();
            Add<AudioSource>("thank you");
            Add<SpriteRenderer>("HandIndicator");
            var sr = Add<SpriteRenderer>("Food-pack");
            sr.sprite = MakeSprite("pack");
            pack = sr.gameObject;
            pack.AddComponent<HBXXXDrag>();
            pack.transform.position = new Vector3(1, 0, 0);
            customer = Make("Customer");
            customer.transform.position = new Vector3(-4, 0, 0);
            customer.SetActive(false);
            coins = Make("Coins");
            coins.SetActive(false);
            raw = Add<RawImage>("Thumb", Make("CanvasThumbnail").transform);
            callout = Add<Text>("Callout");
            var shop = Add<AfterYoutube>("RestaurantManager");
            Engine.SetField(shop, "Customer", new[] { customer });
            Engine.SetField(shop, "UnicornEarningCallout", callout);
            Engine.SetField(shop, "CoinsObject", coins);
            Engine.SetField(shop, "MyRawImage", raw);
        });
        Engine.AddScene("YoutuebeInterface 1", () => { });
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void J11_DeliveringThePackEarnsTwentyAndLoadsTheVideoScene()
    {
        // FrameNumber 2 plus a width-3 PNG in slot 2 lets the test see that the latest screenshot
        // is shown.
        PlayerPrefs.SetInt("FrameNumber", 2);
        PlayerPrefs.SetInt("TotalEarning", 5);
        Png(2, 3);
        Restaurant();
        Assert.True(customer.activeSelf);
        Assert.Equal("$5", callout.text);
        Assert.Equal(3, raw.texture.width);
        GameObject.Find("RestaurantManager").SendMessage("RemoveImage");
        Engine.Frame();
        // Uses == rather than Assert.Null because Unity's overloaded equality treats a destroyed
        // object as null while the C# reference is still set.
        Assert.True(raw == null);
        // Drags the pack from its start at x = 1 onto the customer at x = -4.
        Press(new Vector3(1, 0, 0));
        Move(new Vector3(-4, 0, 0));
        Release(new Vector3(-4, 0, 0));
        Engine.Run(2.7f);
        Assert.Same(customer.transform, pack.transform.parent);
        Assert.True(coins.activeSelf);
        var fade = GameObject.Find("LoadingCanvas(Clone)").GetComponentInChildren<Image>();
        // Midway through, the loading fade is fully opaque, the ad path has logged that no ad is
        // ready, and the callout still shows the old $5.
        Assert.Equal(1f, fade.color.a, 2);
        Assert.True(Logged("Unity ad is not ready"));
        Assert.Equal("$5", callout.text);
        Engine.Run(1.8f);
        Assert.Equal(-11f, customer.transform.position.x, 2);
        // The customer has moved to x = -11 carrying the pack, which sits 1.71 further left.
        Assert.Equal(-12.71f, pack.transform.position.x, 2);
        Assert.Equal(0f, fade.color.a, 2);
        // Delivery pays 20: the preset 5 plus 20 gives $25, both on the callout and in the stored
        // TotalEarning.
        Assert.Equal("$25", callout.text);
        Assert.Equal(25, new UnicornEarnings().TotalEarning);
        Assert.Equal(new[] { "takeAwayAnim" }, unicorn.triggers);
        Assert.Equal("Test", SceneName);
        Engine.Run(0.8f);
        // The video scene loads between 4.5 (2.7 + 1.8) and 5.3 seconds after the drop.
        Assert.Equal("YoutuebeInterface 1", SceneName);
        NoExceptions();
    }

    [Fact]
    public void J11_WithoutScreenshotTheThumbnailGoesAndADropOnTheRightReturnsThePack()
    {
        // No FrameNumber or PNG is preset, so the thumbnail canvas is expected to be gone.
        Restaurant();
        Assert.Null(GameObject.Find("CanvasThumbnail"));
        Press(new Vector3(1, 0, 0));
        Move(new Vector3(-1, 0, 0));
        Assert.Equal(0f, pack.GetComponent<SpriteRenderer>().color.a);
        // Releasing at x = -1 misses the customer at x = -4, so the pack snaps back to x = 1 and
        // turns opaque again.
        Release(new Vector3(-1, 0, 0));
        Engine.Frame();
        Assert.Equal(new Vector3(1, 0, 0), pack.transform.position);
        Assert.Equal(1f, pack.GetComponent<SpriteRenderer>().color.a);
        // Six seconds later nothing has been delivered: no scene change, no parent and no
        // earnings.
        Engine.Run(6);
        Assert.Equal("Test", SceneName);
        Assert.Null(pack.transform.parent);
        Assert.Equal(0, new UnicornEarnings().TotalEarning);
        NoExceptions();
    }

    /// <summary>
    /// Builds the gallery. PanelUpper gets eleven inactive children c0 to c10, and the claim button
    /// gets an inactive dot. The LoadRawImages_Mob component gets ten-entry arrays that share index
    /// order: houses (each with an inactive hint child), raw images, input fields and submit
    /// buttons. The optional callback adds extra objects inside the same load.
    /// </summary>
    void Gallery(Action more = null)
    {
        Load(() =>
        {
            panel = Make("PanelUpper").transform;
            for (int i = 0; i < 11; i++) Make("c" + i, panel).SetActive(false);
            (claimDot = Make("dot", Make("YoutubeClaimButton").transform)).SetActive(false);
            Add<AudioSource>("Click2");
            total = Add<Text>("TotalEaringText");
            g = Add<LoadRawImages_Mob>("Gallery");
            var r = Enumerable.Range(0, 10);
            g.housesSelection = r.Select(i => { var h = Make("h" + i); Make("hint", h.transform).SetActive(false); return h; }).ToArray();
            g.RawhousesSelection = r.Select(i => Make("r" + i, null, typeof(RawImage))).ToArray();
            g.mainInputField = r.Select(i => Add<InputField>("f" + i)).ToArray();
            g.TextureArray = new Texture2D[10];
            g.YoutubeEarningText = Add<Text>("YoutubeEarningText");
            Engine.SetField(g, "SubmitButtons", subs = r.Select(i => Make("s" + i)).ToArray());
            Engine.SetField(g, "Dollars", dollars = Make("Dollars"));
            Engine.SetField(g, "youtubeCals", cals = Add<TextMeshProUGUI>("cals"));
            more?.Invoke();
        }, "Gallery");
        Engine.Frame();
    }

    /// <summary>
    /// Reads the first child of house i, which is the hint object created in Gallery.
    /// </summary>
    bool Hint(int i) => g.housesSelection[i].transform.GetChild(0).gameObject.activeSelf;
    /// <summary>
    /// Snapshot of the first four submit buttons' active states.
    /// </summary>
    bool[] Submits => subs.Take(4).Select(s => s.activeSelf).ToArray();

    [Fact]
    public void J12_GalleryShowsScreenshotsWithCaptionsAndKeepsSubmissionsAfterRestart()
    {
        // Shots 1 and 3 exist with widths 3 and 5; shot 2 is missing, so slot 1 should stay empty.
        Png(1, 3);
        Png(3, 5);
        PlayerPrefs.SetString("MYText3", "third");
        PlayerPrefs.SetInt("TotalEarning", 7);
        Gallery();
        var images = g.RawhousesSelection.Select(r => r.GetComponent<RawImage>()).ToArray();
        // Slot i shows shot i + 1; 0 stands for a slot with no texture.
        Assert.Equal(new[] { 3, 0, 5 }, images.Take(3).Select(i => i.texture?.width ?? 0));
        Assert.Equal("third", g.mainInputField[2].text);
        Assert.Equal(new[] { false, true, false, true }, Submits);
        Assert.Equal("$7", total.text);
        Assert.Equal("$0", g.YoutubeEarningText.text);
        Assert.True(Hint(0));
        Assert.Equal("i have published my first video on internet", cals.text);
        // After two seconds the caption moves on to its second message.
        Engine.Run(2);
        Assert.Equal("your every click on my video i will earn money", cals.text);
        // Filling a field and calling its Path set method submits that slot, which hides its
        // submit button; the hint moves to slot 1.
        g.mainInputField[0].text = "hello";
        g.Path1Set();
        g.mainInputField[1].text = "bye";
        g.Path2Set();
        Assert.Equal(new[] { false, false, false, true }, Submits);
        Assert.True(Hint(1));
        g.ClickVideo1(); g.ClickVideo1();
        g.CloseBtn();
        Assert.False(dollars.activeSelf);
        Assert.Equal(1, GameObject.Find("Click2").GetComponent<AudioSource>().playCount);

        // Rebuilding checks what survives through PlayerPrefs: captions, submissions, and the two
        // earlier clicks, now shown as $2.
        Engine.Reset();
        Gallery();
        Assert.Equal("hello", g.mainInputField[0].text);
        Assert.Equal("bye", PlayerPrefs.GetString("MYText2"));
        Assert.Equal(new[] { false, false, false, true }, Submits);
        Assert.Equal("Help fat unicorn earn money by clicking videos", cals.text);
        Assert.False(Hint(0));
        Assert.Equal("$2", g.YoutubeEarningText.text);
        g.ClickVideo1();
        Assert.True(claimDot.activeSelf);
        Engine.AddScene("fu_mob_SelectionScene 2", () => { });
        Engine.AddScene("RestaurantScene", () => { });
        g.LoadSelectionScene();
        Assert.Equal("fu_mob_SelectionScene 2", SceneName);
        g.BackToRestaurnat();
        Assert.Equal("RestaurantScene", SceneName);
        NoExceptions();
    }

    [Fact]
    public void J13_SubmittedVideoClicksEarnAndCopyTheirCoin_UnsubmittedEarnsNothing()
    {
        // SubmitButton i serves video i + 1, so keys 0 to 7 submit videos 1 to 8 and leave video 9
        // unsubmitted.
        for (int i = 0; i < 8; i++) PlayerPrefs.SetInt("SubmitButton" + i, 2);
        Gallery();
        Assert.Equal(11, panel.childCount);
        for (int v = 1; v <= 9; v++) g.SendMessage("ClickVideo" + v);
        // Clones are appended after the eleven originals, so Skip(11) leaves only the copies;
        // video v copies c(v + 1), giving c2 to c9.
        var copies = panel.Cast<Transform>().Skip(11).ToList();
        Assert.Equal(Enumerable.Range(2, 8).Select(i => "c" + i + "(Clone)"), copies.Select(t => t.name));
        Assert.All(copies, t => Assert.True(t.gameObject.activeSelf));
        Assert.Equal(8, new UnicornEarnings().YoutubeEarning);
        Assert.Equal("$8", g.YoutubeEarningText.text);
        NoExceptions();
    }

    [Fact]
    public void J13_FiftyFirstClickShowsTheOverlayUntilTheStoredMinutePasses()
    {
        PlayerPrefs.SetInt("SubmitButton1", 2);
        // Presets a stored wait for video 2, which is submitted through SubmitButton1.
        PlayerPrefs.SetInt("Minute2", 59);
        PlayerPrefs.SetInt("Minute2Processing", 1);
        Gallery();
        var overlay = g.housesSelection[2];
        g.ClickVideo2();
        Assert.True(overlay.activeSelf);
        Engine.Frame();
        Assert.False(overlay.activeSelf);
        for (int i = 0; i < 50; i++) g.ClickVideo2();
        Assert.False(overlay.activeSelf);
        // Once the earning count reaches 50, clicks show the overlay and add nothing while the
        // wait is pending.
        g.ClickVideo2();
        Assert.True(overlay.activeSelf);
        Engine.Run(1);
        g.ClickVideo2();
        Assert.True(overlay.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Minute2Processing"));
        Assert.Equal(50, new UnicornEarnings().YoutubeEarning);
        // Setting Minute2 to -1 lets the stored minute pass; within 10.5 seconds the overlay hides
        // and the processing flag clears.
        PlayerPrefs.SetInt("Minute2", -1);
        Engine.Run(10.5f);
        Assert.False(overlay.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Minute2Processing"));
        g.ClickVideo2();
        Assert.Equal(51, new UnicornEarnings().YoutubeEarning);
        for (int i = 0; i < 49; i++) g.ClickVideo2();
        // Resetting the minute before the next cap lets clicking carry on, ending at 101 with the
        // overlay hidden.
        PlayerPrefs.SetInt("Minute2", -1);
        g.ClickVideo2(); g.ClickVideo2();
        Assert.False(overlay.activeSelf);
        Assert.Equal(101, new UnicornEarnings().YoutubeEarning);
        NoExceptions();
    }

    [Fact]
    public void J14_ClaimMovesVideoEarningsIntoTheTotalWithTenDollars()
    {
        // Claiming should move the 12 into the total: 30 + 12 gives $42, and the video balance
        // drops to 0.
        PlayerPrefs.SetInt("TotalEarning", 30);
        PlayerPrefs.SetInt("YoutubeEarning", 12);
        ClickerTimeManager m = null; Text video = null;
        Gallery(() =>
        {
            video = Add<Text>("YoutubeEarning");
            var dollar = Make("Dollar");
            dollar.transform.position = new Vector3(2, 3, 5);
            dollar.SetActive(false);
            // The Dollar template is inactive at (2, 3, 5); the claim spawns its clones under the
            // panel.
            Engine.SetField(m = Add<ClickerTimeManager>("Clicker"), "Dollar", dollar);
        });
        claimDot.SetActive(true);
        m.ClaimYoutubeEarnings();
        Assert.Equal("$0", video.text);
        Assert.Equal("$42", total.text);
        Assert.False(claimDot.activeSelf);
        int Dollars() => panel.Cast<Transform>().Count(t => t.name == "Dollar(Clone)" && t.gameObject.activeSelf);
        Engine.Frame();
        Assert.Equal(1, Dollars());
        // The first clone sits at child index 11, right after the originals, with its z flattened
        // to 0.
        Assert.Equal(new Vector3(2, 3, 0), panel.GetChild(11).position);
        // Dollars keep spawning over time: 9 after 1.3 more seconds and 10 after another second.
        Engine.Run(1.3f);
        Assert.Equal(9, Dollars());
        Engine.Run(1);
        Assert.Equal(10, Dollars());
        var after = new UnicornEarnings();
        Assert.Equal((42, 0), (after.TotalEarning, after.YoutubeEarning));
        NoExceptions();
    }
}
