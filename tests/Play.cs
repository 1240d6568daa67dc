using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Starts the host as a player would and plays its commands.
static class Play
{
    public static void Start(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
        {
            PlayerPrefs.SetInt(key, value);
        }
        Engine.log.Clear();
        Program.Start();
    }

    public static void Run(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    public static GameObject Obj(string name) => Engine.objects.Find(o => o.name == name);

    public static bool Active(string name) => Engine.objects.Exists(o => o.name == name && o.activeInHierarchy);

    public static bool Playing(string sound) => Obj(sound).GetComponent<AudioSource>().isPlaying;

    public static bool Logged(string line) => Engine.log.Contains(line);
}

// The Level1 scene started as the menu starts it: the level unlocked, picked and loaded.
static class Level
{
    public static Gameplay_Script_Handler Start(int level, params (string key, int value)[] prefs)
    {
        Play.Start(prefs.Prepend(("unlockLevel", level)).ToArray());
        Play.Run("click Play", "click Level" + level);
        return Gameplay_Script_Handler.gbs;
    }

    // Past the objective dialog, with the gameplay buttons back.
    public static Gameplay_Script_Handler Started(int level, params (string key, int value)[] prefs)
    {
        var gp = Start(level, prefs);
        Play.Run("wait 4", "click OK", "wait 2");
        return gp;
    }
}
