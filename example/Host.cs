// The host: does Unity's part for the scripts in src/. It hands the engine stand-in the screens as
// its build settings, loads Menu, then turns typed commands into the mouse's work, a frame after each.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    const float FrameSeconds = 0.1f;
    static bool quit;

    public static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Engine.Run(() => Run(line));
    }

    public static void Start()
    {
        Engine.scenes = Screens.BuildSettings;
        Application.quitting += () => quit = true;
        SceneManager.LoadScene(0);
    }

    /// <summary>Carries out one typed command, then runs a frame.</summary>
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "wait":
                for (var left = float.Parse(words[1], CultureInfo.InvariantCulture); left > FrameSeconds / 2; left -= FrameSeconds)
                    Engine.Frame(FrameSeconds);
                return;
            case "show":
                foreach (var root in SceneManager.GetActiveScene().GetRootGameObjects())
                    Show(root.transform, "");
                break;
            case "click":
            case "hover":
            case "slide":
                var target = GameObject.Find(words[1]);
                if (target == null)
                    Console.WriteLine("No active object " + words[1]);
                else if (words[0] == "click")
                    Engine.Run(target.GetComponent<Button>().onClick.Invoke);
                else if (words[0] == "hover")
                    Input.mousePosition = target.transform.position;
                else
                    target.GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            default:
                Console.WriteLine("Commands: click NAME, hover NAME, slide NAME VALUE, wait SECONDS, show, quit");
                return;
        }
        Engine.Frame(FrameSeconds);
    }

    // Prints each active object with its Text, its Image's sprite size and its Slider value.
    static void Show(Transform transform, string indent)
    {
        var gameObject = transform.gameObject;
        if (!gameObject.activeSelf) return;
        var text = gameObject.GetComponent<Text>();
        var image = gameObject.GetComponent<Image>();
        var slider = gameObject.GetComponent<Slider>();
        Console.WriteLine(indent + gameObject.name
            + (text == null ? "" : " \"" + text.text?.Replace("\n", "; ") + "\"")
            + (image == null ? "" : image.sprite == null ? " [no sprite]" : $" [sprite {image.sprite.rect.width}x{image.sprite.rect.height}]")
            + (slider == null ? "" : $" [slider {slider.value}/{slider.maxValue}]"));
        for (int i = 0; i < transform.childCount; i++)
            Show(transform.GetChild(i), indent + "  ");
    }
}
