// Stand-in for the Unity engine, not the engine: the vectors and the components that the scripts
// use, with no renderer, physics simulation or audio; their effects are printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// A zero vector gives NaN components here, where Unity returns the zero vector.
        /// </summary>
        public Vector3 normalized => this / magnitude;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>A rotation, kept as the turned right, up and forward axes.</summary>
    public struct Quaternion
    {
        Vector3 right, up, forward;

        public static Quaternion identity => new Quaternion { right = new Vector3(1, 0, 0), up = Vector3.up, forward = Vector3.forward };

        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = forward.normalized;
            var r = Vector3.Cross(Vector3.up, f).normalized;
            return new Quaternion { right = r, up = Vector3.Cross(f, r), forward = f };
        }

        public static Vector3 operator *(Quaternion q, Vector3 v) => q.right * v.x + q.up * v.y + q.forward * v.z;
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>From min to max, max excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Only the parent's position is added; unlike Unity, the parent's rotation and scale
            // do not turn or stretch the local position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>An impulse along the object's own axes changes the velocity by force over mass.</summary>
        public void AddRelativeForce(Vector3 force, ForceMode mode)
        {
            // The mode argument is ignored and the velocity changes at once, not at the next
            // physics step as in Unity; nothing changes it afterward, since no gravity or drag is
            // simulated.
            velocity = velocity + transform.rotation * force / mass;
            Engine.Say(gameObject.name + " velocity " + velocity);
        }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        /// <summary>
        /// The screen size is fixed here, where Unity reads it from the display.
        /// </summary>
        public int pixelWidth = 1920, pixelHeight = 1080;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>A perspective projection of a screen point to the depth given in z.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360), w = h * pixelWidth / pixelHeight;
            var local = new Vector3((p.x / pixelWidth * 2 - 1) * w, (p.y / pixelHeight * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Engine.Say(FormattableString.Invariant($"sound {clip.name} {volumeScale}"));
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Component
    {
        public string state;
        public readonly List<string> triggers = new List<string>();
        /// <summary>The behaviours that the host attaches to the animator's states.</summary>
        public readonly List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        public void Play(string stateName)
        {
            state = stateName;
            Engine.Say(gameObject.name + " plays " + stateName);
        }

        public void SetTrigger(string name)
        {
            triggers.Add(name);
            Engine.Say(gameObject.name + " trigger " + name);
        }

        /// <summary>The host ends the playing state: its behaviours get OnStateExit.</summary>
        public void EndState()
        {
            foreach (var b in behaviours) Engine.Call(b, "OnStateExit", this, new AnimatorStateInfo(), 0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string shown;

        public string text
        {
            get => shown;
            set
            {
                if (value != shown) Engine.Say(gameObject.name + " text: " + value);
                shown = value;
            }
        }
    }

    /// <summary>The field's typed text, kept as a Text's is.</summary>
    public class InputField : Text { }
}
