// A plain stand-in for the Unity engine, not the engine itself: only the members that the scripts
// in src/ and the example call. It keeps a scene of objects; there is no renderer, physics, frame
// loop or logging, and the host (example/) sends the messages, sets the touches and runs Update.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Puts an active copy of the prefab into the scene, with copies of its components.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.transform.SetPositionAndRotation(position, rotation);
            foreach (Component component in original.components)
            {
                copy.components.Add(component.CopyTo(copy));
            }
            return copy;
        }

        // As in Unity, Destroy waits until the end of the frame: until then the object stays in the scene.
        public static void Destroy(GameObject obj)
        {
            pending.Add(obj);
        }

        private static readonly List<GameObject> pending = new List<GameObject>();
        private bool destroyed;

        // The host calls this at the end of each frame.
        public static void EndFrame()
        {
            foreach (GameObject obj in pending)
            {
                GameObject.scene.Remove(obj);
                obj.destroyed = true;
            }
            pending.Clear();
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y) =>
            ReferenceEquals(x?.destroyed == false ? x : null, y?.destroyed == false ? y : null);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public string name;
        public string tag = "Untagged";
        public Transform transform = new Transform();

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones included, on each component that has it.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                object[] args = method?.GetParameters().Length == 1 ? new[] { value } : null;
                method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        public static GameObject Find(string name)
        {
            return scene.Find(g => g.active && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return scene.Find(g => g.active && g.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform
    {
        public Vector3 position;
        public Quaternion rotation;

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
        {
            this.position = position;
            this.rotation = rotation;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => ToString("F2");

        // Adding 0 turns -0 into 0, so that a yaw of -0 prints as 0.
        public string ToString(string format) =>
            "(" + string.Join(", ", new[] { x, y, z }.Select(v => (v + 0f).ToString(format, CultureInfo.InvariantCulture))) + ")";
    }

    // Holds plain Euler degrees, since nothing renders.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => default;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Input
    {
        // The host sets each frame's touches.
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
