// Stand-in for Unity's value types and built-in components that the game's scripts use. Each
// component keeps only the state the scripts read or write, and gives it as text for the host.
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    // Holds Euler angles only; nothing here composes rotations.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public Quaternion(Vector3 eulerAngles) { this.eulerAngles = eulerAngles; }
    }

    public struct Color
    {
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Renderer : Component
    {
        Material[] slots = new Material[0];

        // Like Unity's, the getter hands out a copy: changing it changes nothing until it is
        // assigned back.
        public Material[] materials
        {
            get => (Material[])slots.Clone();
            set => slots = (Material[])value.Clone();
        }

        public override string State => "materials " + string.Join(" ", slots.Select(m => m.name));
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;

        public override string State => isKinematic ? "kinematic" : "physics on";
    }

    public class Collider : Behaviour
    {
        public override string State => enabled ? null : "collider off";
    }

    public class BoxCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        /// <summary>
        /// This field is writable here so the host can spin the wheels; in Unity, rpm is read-only
        /// and comes from the physics simulation.
        /// </summary>
        public float rpm;

        public override string State => $"rpm {rpm}";
    }

    public class Light : Behaviour
    {
        public float intensity = 1;

        public override string State => string.Format(CultureInfo.InvariantCulture, "light {0:0.###} at {1:0.#} degrees", intensity, transform.eulerAngles.x);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Engine.Log("sound plays: " + gameObject.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Log("sound stops: " + gameObject.name);
            isPlaying = false;
        }

        public override string State => isPlaying ? "playing" : null;
    }

    public class AudioListener : Behaviour
    {
        public override string State => enabled ? "listening" : "listener off";
    }

    public class Animator : Behaviour
    {
        readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();

        /// <summary>
        /// This stub stores any name, whereas Unity's Animator only sets parameters its controller
        /// defines and warns about others.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;

        public override string State => string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
    }

    public enum KeyCode
    {
        Escape
    }
}
