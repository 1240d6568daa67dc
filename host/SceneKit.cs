// What a scene file would hold, made in code: objects under their parents, buttons wired to the
// methods the scene calls on them, and sound sources. No art.
using System;
using UnityEngine;
using UnityEngine.UI;

static class SceneKit
{
    public static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        o.SetActive(active);
        return o;
    }

    public static GameObject Button(string name, GameObject parent, Action onClick, bool active = true)
    {
        var o = Obj(name, parent, active);
        o.AddComponent<Button>().onClick = onClick;
        return o;
    }

    public static AudioSource Sound(string name, GameObject parent) => Obj(name, parent).AddComponent<AudioSource>();

    public static T Add<T>(this GameObject o) where T : Component, new() => o.AddComponent<T>();
}
