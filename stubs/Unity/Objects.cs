// A plain stand-in for the Unity engine, not the engine: the objects and components that src/ calls,
// written from those callers. Engine.cs holds the frame loop that the host (examples/Play) drives.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal int id = ++lastId;
        internal bool destroyed;
        public string name { get; set; }

        // Tests false once destroyed, as `if (obj)` does in Unity.
        public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

        // Copies the object with its components and their field values into the scene at that place.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.SetActive(original.activeSelf);
            clone.transform.position = position;
            clone.transform.eulerAngles = rotation.eulerAngles;
            foreach (Component component in original.components)
            {
                Component copy = (Component)component.MemberwiseClone();
                copy.id = ++lastId;
                copy.gameObject = clone;
                if (copy is MonoBehaviour behaviour) behaviour.started = false;
                clone.components.Add(copy);
            }
            return clone;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { Engine.destroys.Add(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        // A new object is in the active scene; the host takes prefabs out of Engine.objects.
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        // Host side, as the editor adds components; a RectTransform takes the Transform's place.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t) transform = t;
            else components.Add(component);
            return component;
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found) return found;
            return default;
        }

        // Calls that method on each of its MonoBehaviours.
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
                if (component is MonoBehaviour behaviour) Engine.Call(behaviour, methodName);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy && !o.destroyed);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
        public bool IsInvoking(string methodName) { return Engine.invokes.Exists(i => i.behaviour == this && i.method == methodName); }

        public static void print(object message) { System.Console.Error.WriteLine(message); }
    }

    public enum Space { World, Self }

    // Positions only: a child keeps its world position when parented, then moves with its parent.
    // Rotation is kept as Euler angles and does not turn translations or children.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public void Translate(Vector3 translation, Space relativeTo) { position += translation; }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) { eulerAngles += eulers; }
    }

    // Screen units: the anchored position is the position within the parent rect.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
    }

    public class Camera : Component { }

    public class Light : Component { public float intensity = 1; }

    public class Sprite : Object { }

    public class SpriteRenderer : Component { public Color color = new Color(1, 1, 1, 1); }

    // There is no sound device: a clip is a length of silence, and a source remembers what it was told to play.
    public class AudioClip : Object { public float length = 1; }

    public class AudioSource : Component
    {
        double playingUntil = -1;
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get { return Engine.time < playingUntil; } }
        public void Play() { playingUntil = clip == null ? -1 : Engine.time + clip.length; }
    }

    public enum ForceMode { VelocityChange }

    // Each fixed step moves the body by its velocity; no gravity or drag.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force; }
    }

    public class Collider2D : Component { }

    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }

    public static class Application
    {
        public static bool hasQuit { get; private set; }
        public static void Quit() { hasQuit = true; }
    }

    public class SerializeField : System.Attribute { }

    public class HeaderAttribute : System.Attribute { public HeaderAttribute(string header) { } }
}
