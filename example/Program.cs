// The engine's part for the intro scene: builds in code what DialoguesIntro and FatUnicornAnimManager
// look up, registers "RestaurantScene", and runs frames until it loads, printing what the scene does.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the intro scene headless and prints what it does. An "Intro" builder makes the unicorn with
/// its Animator, a dialogue box holding a Text, a shutter, a transparent fade panel, and a
/// DialoguesIntro whose fields get that Text, the box and three lines. The builder also sets the
/// captured text and animator variables that the frame loop reads. The loop steps frames until
/// another scene is active or 30 seconds of game time pass.
/// </summary>
static class Program
{
    static void Main()
    {
        Engine.Reset();
        Text text = null;
        Animator animator = null;
        Engine.AddScene("Intro", () =>
        {
            var unicorn = new GameObject("Unicorn", typeof(Animator), typeof(FatUnicornAnimManager));
            animator = unicorn.GetComponent<Animator>();
            var box = new GameObject("DialogueBox", typeof(Image));
            text = new GameObject("Text", typeof(Text)).GetComponent<Text>();
            text.transform.SetParent(box.transform);
            new GameObject("Shutter");
            new GameObject("PanelFade", typeof(Image)).GetComponent<Image>().color = new Color(0, 0, 0, 0);
            var intro = new GameObject("DialoguesIntro").AddComponent<DialoguesIntro>();
            Engine.SetField(intro, "UnicornTextUi", text);
            Engine.SetField(intro, "DialogueBox", box);
            Engine.SetField(intro, "Dialogues", new[] { "Hi, I am the fat unicorn!", "I love to cook giant food.", "Let's open my restaurant!" });
        });
        Engine.AddScene("RestaurantScene", () => new GameObject("Restaurant"));
        SceneManager.LoadScene("Intro");

        string shown = "";
        int triggers = 0;
        while (SceneManager.GetActiveScene().name == "Intro" && Time.time < 30)
        {
            Engine.Frame();
            // The check comes before text and animator are read, since both belong to the Intro
            // scene.
            if (SceneManager.GetActiveScene().name != "Intro") break;
            if (text.gameObject.activeInHierarchy && text.text != shown) Console.WriteLine($"{Time.time,5:F1} s  line: {shown = text.text}");
            // triggers counts how many have been printed, so each new one prints once: with Count
            // 3 and triggers 1, indices 1 and 2 print.
            for (; triggers < animator.triggers.Count; triggers++) Console.WriteLine($"{Time.time,5:F1} s  Unicorn trigger: {animator.triggers[triggers]}");
        }
        Console.WriteLine($"{Time.time,5:F1} s  loaded scene \"{SceneManager.GetActiveScene().name}\"");
    }
}
