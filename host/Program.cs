// The host: does the part of Unity's player and of the scene files. It registers the scene
// builders in build order, starts on Main_Menu and reads a player's commands, one a line, from
// standard input; one frame runs after each command (a wait runs its own frames).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        Engine.AddScene(1, "Main_Menu", MainMenuScene.Build);
        Engine.AddScene(2, "Level1", Level1Scene.Build);
        Application.LoadLevel(1);
        // The frame that loads the scene, then its first frame.
        Engine.Frame();
        Engine.Frame();
    }

    public static void Command(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        switch (words[0])
        {
            case "click" when words.Length == 2:
                Click(words[1]);
                break;
            case "key" when words.Length == 2 && words[1] == "escape":
                Engine.PressKey(KeyCode.Escape);
                break;
            case "wait" when words.Length == 2:
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            case "enter" when words.Length == 3:
                Enter(words[1], words[2]);
                break;
            case "leave" when words.Length == 2:
                var mover = Find(words[1]);
                if (mover != null) Engine.Leave(mover);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click NAME | key escape | wait SECONDS | enter MOVER TRIGGER | leave MOVER | show");
                return;
        }
        Engine.Frame();
    }

    // The active object of that name or path, or null with a message.
    public static GameObject Find(string name)
    {
        var found = Engine.objects.Find(o => o.activeInHierarchy && (o.name == name || Path(o) == name));
        if (found == null)
        {
            Console.WriteLine(name + ": no such active object");
        }
        return found;
    }

    static void Click(string name)
    {
        var button = Find(name)?.GetComponent<Button>();
        if (button == null)
        {
            return;
        }
        if (!button.interactable)
        {
            Console.WriteLine(name + ": locked, the tap does nothing");
            return;
        }
        Console.WriteLine("tap " + name);
        button.onClick();
    }

    // The mover travels to the trigger over half a second, its wheels turning, then enters it.
    static void Enter(string moverName, string triggerName)
    {
        GameObject mover = Find(moverName), trigger = Find(triggerName);
        if (mover == null || trigger == null)
        {
            return;
        }
        var wheels = Engine.objects.Where(o => o.transform.root == mover.transform).Select(o => o.GetComponent<WheelCollider>()).Where(w => w != null).ToList();
        Vector3 from = mover.transform.position, step = (trigger.transform.position - from) * (1f / 25);
        wheels.ForEach(w => w.rpm = 300);
        for (int i = 1; i <= 25; i++)
        {
            mover.transform.position = from + step * i;
            Engine.Frame();
        }
        wheels.ForEach(w => w.rpm = 0);
        Engine.Enter(mover, trigger);
    }

    static void Show()
    {
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "scene {0}, time scale {1}", Application.loadedLevelName, Time.timeScale));
        foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            var states = string.Join(", ", o.GetComponents<Component>().Select(c => c.State ?? (c is MonoBehaviour ? c.GetType().Name : null)).Where(s => s != null));
            Console.WriteLine("  " + Path(o) + (o.tag == "Untagged" ? "" : " [" + o.tag + "]") + (states == "" ? "" : ": " + states));
        }
    }

    static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;
}
