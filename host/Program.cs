// The host: plays Unity's part. It registers the start's scene builders, loads the scene named by its argument
// (default Splash), then reads one command a line from standard input until end of input or `quit`.
using System;
using System.Collections.Generic;
using System.Globalization;
using Pelsara.Galaga;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Scenes are registered before the first LoadScene call, which names one of them.
        GameStart.RegisterScenes();
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "Splash");
        // One frame runs right after loading, so the loaded scene has had its first frame before
        // any command is read.
        Engine.RunFrame();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting on spaces with RemoveEmptyEntries turns "wait   2" into ["wait","2"]; a
            // blank or all-space line gives zero words and is skipped.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (words[0] == "quit")
            {
                break;
            }
            try
            {
                Run(words);
            }
            catch (Exception exception)
            {
                // A failing command, such as one missing an argument or with an unparsable number,
                // is printed here and the loop goes on reading.
                Console.WriteLine("Error: " + exception);
            }
        }
        // Reached after quit or at end of input, so the scene gets one OnApplicationQuit broadcast
        // either way.
        Engine.Broadcast("OnApplicationQuit");
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // wait takes one number, parsed by Number, and hands it to Engine.Run with no
                // extra RunFrame afterwards.
                Engine.Run(Number(words[1]));
                break;
            case "key":
                // The key name is matched case-insensitively against KeyCode names, so "key space"
                // and "key Space" parse alike; an unknown name throws and Main prints the error.
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
                Engine.RunFrame();
                break;
            case "touch":
                // touch takes a phase, then x and y; any phase other than down or up is treated as
                // a drag, e.g. "touch move 10 20".
                var point = new Vector2(Number(words[2]), Number(words[3]));
                if (words[1] == "down")
                {
                    PointerInput.Down(point);
                }
                else if (words[1] == "up")
                {
                    PointerInput.Up(point);
                }
                else
                {
                    PointerInput.Drag(point);
                }
                Engine.RunFrame();
                break;
            case "pause":
            case "resume":
                // Both words share one broadcast whose flag is true only for pause.
                Engine.Broadcast("OnApplicationPause", words[0] == "pause");
                Engine.RunFrame();
                break;
            case "show":
                Show();
                break;
            case "click":
                // An optional third word picks among buttons with the same name, counting from 1;
                // with no third word the first one in hierarchy order is used.
                Click(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                Engine.RunFrame();
                break;
            default:
                // Anything else is offered to GameStart.RunFieldCommand, and a frame runs only
                // when it accepts the command.
                if (!GameStart.RunFieldCommand(words))
                {
                    Console.WriteLine("Unknown command: " + string.Join(" ", words));
                }
                else
                {
                    Engine.RunFrame();
                }
                break;
        }
    }

    private static float Number(string text)
    {
        // Invariant culture makes the dot the decimal separator whatever the machine's locale, so
        // "0.5" always reads as a half.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>Every active component of type T, in hierarchy order.</summary>
    private static List<T> Active<T>() where T : Component
    {
        var found = new List<T>();
        foreach (var root in SceneManager.GetRootGameObjects())
        {
            foreach (var component in root.GetComponentsInChildren<T>())
            {
                // Components that are not Behaviours have no enabled flag and are always included.
                var behaviour = component as Behaviour;
                if (behaviour == null || behaviour.enabled)
                {
                    found.Add(component);
                }
            }
        }
        return found;
    }

    private static void Show()
    {
        foreach (var component in Active<Component>())
        {
            // Each component prints at most one line, tested as Text, then Button, then Image; an
            // Image with no sprite prints nothing.
            var text = component as Text;
            var button = component as Button;
            var image = component as Image;
            if (text != null)
            {
                Console.WriteLine("Text " + text.name + ": " + text.text);
            }
            else if (button != null)
            {
                Console.WriteLine("Button " + button.name + (button.interactable ? "" : " [off]"));
            }
            else if (image != null && image.sprite != null)
            {
                Console.WriteLine("Image " + image.name + ": " + image.sprite.name);
            }
        }
    }

    private static void Click(string name, int index)
    {
        var buttons = Active<Button>().FindAll(button => button.name == name);
        // index counts from 1: with two buttons named Play, index 2 picks buttons[1], while index
        // 3 prints "No active button Play 3".
        if (buttons.Count < index)
        {
            Console.WriteLine("No active button " + name + (index > 1 ? " " + index : ""));
        }
        else if (!buttons[index - 1].interactable)
        {
            Console.WriteLine("Button " + name + " is not interactable");
        }
        else
        {
            Console.WriteLine("Click " + name);
            // Only an interactable button gets its onClick invoked; the frame after it runs back
            // in Run.
            buttons[index - 1].onClick.Invoke();
        }
    }
}
