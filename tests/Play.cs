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
