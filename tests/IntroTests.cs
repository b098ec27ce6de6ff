/*
 * Plays the intro scene frame by frame until it switches scenes, logging each new dialogue line
 * with the time it first shows. It then checks the line timing, the animator triggers, the shutter
 * and fade states, and when RestaurantScene loads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : EngineTest
{
    [Fact]
    public void J1_IntroShowsEachLineForFourSecondsThenLoadsTheRestaurant()
    {
        Text text = null; Animator animator = null; GameObject shutter = null; Image fade = null;
        Load(() =>
        {
            animator = Make("Unicorn", null, typeof(Animator), typeof(FatUnicornAnimManager)).GetComponent<Animator>();
            var box = Make("DialogueBox");
            text = Add<Text>("Text", box.transform);
            shutter = Make("Shutter");
            fade = Add<Image>("PanelFade");
            fade.color = new Color(0, 0, 0, 0);
            var intro = Add<DialoguesIntro>("Intro");
            Engine.SetField(intro, "UnicornTextUi", text);
            Engine.SetField(intro, "DialogueBox", box);
            Engine.SetField(intro, "Dialogues", new[] { "one", "two", "three" });
        });
        Engine.AddScene("RestaurantScene", () => { });
        var shown = new List<(string line, float at)>();
        // The 25 s cap stops the loop if the scene never changes.
        while (SceneName == "Test" && Time.time < 25)
        {
            Engine.Frame();
            if (SceneName != "Test") break;
            // A line is logged only while the box is visible and its text differs from the last
            // entry, so each line appears once with the time it first showed.
            if (text.gameObject.activeInHierarchy && (shown.Count == 0 || shown[^1].line != text.text)) shown.Add((text.text, Time.time));
            if (Time.time > 14.9f && Time.time < 14.98f) Assert.Equal(1f, shutter.transform.localScale.y, 2);
        }
        Assert.Equal(new[] { "one", "two", "three" }, shown.ConvertAll(s => s.line));
        // The first line is due at 2 s and each later one 4 s after the last.
        Assert.Equal(2f, shown[0].at, 1);
        Assert.Equal(4f, shown[1].at - shown[0].at, 1);
        Assert.Equal(new[] { "idleAnim", "wavingAnim", "wavingAnim", "wavingAnim", "yeahAnim" }, animator.triggers);
        Assert.Equal(0f, shutter.transform.localScale.y, 3);
        Assert.Equal(1f, fade.color.a, 3);
        Assert.Equal("RestaurantScene", SceneName);
        // The switch to RestaurantScene must come between 19.4 and 19.7 s.
        Assert.InRange(Time.time, 19.4f, 19.7f);
        NoExceptions();
    }
}
