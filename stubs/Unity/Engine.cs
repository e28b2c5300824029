// A plain stand-in for the Unity engine, not the engine: the frame loop, for the host (examples/Play) to call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The active scene's objects; prefabs are kept out of it.
        public static readonly List<GameObject> objects = new List<GameObject>();
        // The host's scenes by build index.
        public static Action[] scenes;
        public static int sceneIndex;
        internal static int sceneToLoad = -1;
        internal static double time;
        internal static readonly List<Object> destroys = new List<Object>();
        internal static readonly List<(MonoBehaviour behaviour, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static HashSet<long> touching = new HashSet<long>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly HashSet<string> logged = new HashSet<string>();

        // Destroys the current scene's objects and builds the scene at that build index.
        public static void Load(int index)
        {
            foreach (GameObject o in objects.ToArray()) Remove(o);
            destroys.Clear();
            invokes.Clear();
            touching.Clear();
            sceneIndex = index;
            scenes[index]();
        }

        public static void Step()
        {
            var behaviours = new List<MonoBehaviour>();
            var colliders = new List<CircleCollider2D>();
            var bodies = new List<Rigidbody>();
            foreach (GameObject o in objects)
                if (o.activeInHierarchy)
                    foreach (Component c in o.components)
                    {
                        if (c is MonoBehaviour b) behaviours.Add(b);
                        else if (c is CircleCollider2D collider) colliders.Add(collider);
                        else if (c is Rigidbody body) bodies.Add(body);
                    }
            foreach (MonoBehaviour b in behaviours)
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in behaviours) Call(b, "FixedUpdate");
            foreach (Rigidbody body in bodies) body.transform.position += body.velocity * Time.fixedDeltaTime;
            Triggers(colliders);
            foreach (MonoBehaviour b in behaviours) Call(b, "Update");

            time += Time.deltaTime;
            var due = invokes.FindAll(i => i.due <= time);
            invokes.RemoveAll(i => i.due <= time);
            foreach (var i in due)
                if (i.behaviour) Call(i.behaviour, i.method);

            foreach (Object obj in destroys.ToArray())
            {
                if (obj is GameObject o) Remove(o);
                else if (obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroys.Clear();
            invokes.RemoveAll(i => !i.behaviour);
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                Load(index);
            }
        }

        // OnTriggerEnter2D on both objects when two colliders begin to overlap; only pairs where one
        // side handles it are tested.
        static void Triggers(List<CircleCollider2D> colliders)
        {
            var now = new HashSet<long>();
            // Unlike Unity, which sends trigger messages only when a collider is a trigger and a
            // Rigidbody2D is present, any two overlapping circles fire here, with distance
            // measured in x and y only.
            foreach (CircleCollider2D a in colliders.FindAll(Handles))
                foreach (CircleCollider2D b in colliders)
                {
                    if (a == b || ((Vector2)(a.transform.position - b.transform.position)).magnitude >= a.radius + b.radius) continue;
                    long key = Math.Min(a.id, b.id) * (long)int.MaxValue + Math.Max(a.id, b.id);
                    if (now.Add(key) && !touching.Contains(key))
                    {
                        Enter(a.gameObject, b);
                        Enter(b.gameObject, a);
                    }
                }
            // Unlike Unity, this never calls OnTriggerStay2D or OnTriggerExit2D.
            touching = now;
        }

        static bool Handles(CircleCollider2D collider)
        {
            return collider.gameObject.components.Exists(c => c is MonoBehaviour && Find(c.GetType(), "OnTriggerEnter2D") != null);
        }

        static void Enter(GameObject o, Collider2D other)
        {
            foreach (Component c in o.components.ToArray())
                if (c is MonoBehaviour b) Call(b, "OnTriggerEnter2D", other);
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
            foreach (Transform child in o.transform.children) Remove(child.gameObject);
        }

        // Methods are found by name, private ones too, and looked up once per type.
        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name);
            return methods[(type, name)] = found;
        }

        // A script's exception is written to stderr (each different one once) and the frame goes on.
        internal static void Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method = Find(b.GetType(), name);
            if (method == null) return;
            try
            {
                method.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                string message = e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message;
                if (logged.Add(message)) Console.Error.WriteLine(message);
            }
        }
    }
}
