// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts, the host and the other stand-ins call.
// It is not Unity; Engine.cs runs the scripts' messages, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference converts to false here; Unity's conversion also gives false for an
        /// object that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        /// <summary>
        /// A tag that no active object carries gives null in this stub, even a tag that was never
        /// defined, where Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        // The state that the host's `show` prints; null for a component with nothing to show.
        public virtual string State => null;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Send(this, methodName));

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal bool done;
    }

    public class Transform : Component
    {
        Vector3 local;
        Vector3 angles;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 localPosition { get => local; set => local = value; }

        // Positions add up along the hierarchy; rotations are each object's own.
        public Vector3 position
        {
            // The world position is the plain sum of local positions up the parent chain; unlike
            // Unity, a parent's rotation and scale do not move a child.
            get => parent == null ? local : parent.position + local;
            set => local = parent == null ? value : value - parent.position;
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => new Quaternion(angles);
            set => eulerAngles = value.eulerAngles;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = angles + new Vector3(xAngle, yAngle, zAngle);

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = MathF.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3(-MathF.Atan2(d.y, flat), MathF.Atan2(d.x, d.z), 0) * (180f / MathF.PI);
        }

        static float Wrap(float a) => ((a % 360f) + 360f) % 360f;

        public override string State => local.Equals(default(Vector3)) && angles.Equals(default(Vector3)) ? null : $"at {position} facing {angles}";
    }
}
