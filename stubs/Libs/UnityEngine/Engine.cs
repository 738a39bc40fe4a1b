// Stands in for Unity's player loop: the frame loop (Engine, driven by the host and tests), destruction, cloning, scenes.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static int suspend;
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly Stopwatch clock = Stopwatch.StartNew();
        static double lastFrame;
        static string nextScene;

        public static event Action OnFrame;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void Post(Action a) { posted.Enqueue(a); }

        public static void Step()
        {
            double wait = lastFrame + Time.deltaTime - clock.Elapsed.TotalSeconds;
            if (wait > 0)
                Thread.Sleep(TimeSpan.FromSeconds(wait));
            lastFrame = clock.Elapsed.TotalSeconds;
            Time.frameCount++;
            while (posted.TryDequeue(out Action a))
                Guard(a);
            if (OnFrame != null)
                foreach (Action a in OnFrame.GetInvocationList())
                    Guard(a);
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
                if (mb.live && !mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            Physics.Step();
            // This stub resumes coroutines once per frame before Update, unlike Unity, which
            // resumes those waiting on null or WaitForSeconds after Update and before LateUpdate.
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && c.Ready())
                    c.Run();
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.at > Time.now + 1e-6 || !invokes.Contains(i))
                    continue;
                if (i.rate > 0)
                    i.at += i.rate;
                else
                    invokes.Remove(i);
                if (i.owner.destroyed)
                    invokes.Remove(i);
                else if (Method(i.owner.GetType(), i.method, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else
                    Call(i.owner, i.method);
            }
            foreach (MonoBehaviour mb in all)
                if (mb.live && mb.started && !mb.destroyed)
                    Call(mb, "Update");
            foreach (MonoBehaviour mb in all)
                if (mb.live && mb.started && !mb.destroyed)
                    Call(mb, "LateUpdate");
            foreach (KeyValuePair<Object, double> d in doomed.ToArray())
                if (d.Value <= Time.now + 1e-6)
                {
                    doomed.Remove(d);
                    DestroyNow(d.Key);
                }
            Input.EndFrame();
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
                Step();
        }

        public static bool RunUntil(Func<bool> done, float maxSeconds)
        {
            double end = Time.now + maxSeconds;
            while (!done())
            {
                if (Time.now >= end)
                    return false;
                Step();
            }
            return true;
        }

        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null)
                    DestroyNow(g);
            objects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            doomed.Clear();
            while (posted.TryDequeue(out _))
            {
            }
            nextScene = null;
            SceneManager.active = "";
            Time.frameCount = 0;
        }

        static void Guard(Action a)
        {
            try
            {
                a();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        // a parameterless (or one-parameter) method of that name, private ones of base classes included
        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            lock (methods)
            {
                if (methods.TryGetValue(key, out MethodInfo found))
                    return found;
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
                        {
                            found = m;
                            break;
                        }
                return methods[key] = found;
            }
        }

        // calls a message such as Awake or Update if the behaviour has it; an exception is logged, as Unity does
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name, 0);
            if (m == null)
                return;
            try
            {
                if (m.Invoke(mb, null) is IEnumerator routine)
                    StartCoroutine(mb, routine, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                if (routine != null)
                    Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            c.stack.Push(routine);
            coroutines.Add(c);
            c.Run();
            return c;
        }

        internal static void DestroyLater(Object o, float t)
        {
            doomed.Add(new KeyValuePair<Object, double>(o, Time.now + t));
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed || o.dying || o is Transform)
                return;
            o.dying = true;
            if (o is GameObject g)
            {
                foreach (Transform t in g.transform.children.ToArray())
                    DestroyNow(t.gameObject);
                foreach (Component c in g.components.ToArray())
                    DestroyNow(c);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
                g.transform.destroyed = true;
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.live)
                        Call(mb, "OnDisable");
                    if (mb.awoken)
                        Call(mb, "OnDestroy");
                    mb.live = false;
                    mb.StopAllCoroutines();
                    mb.CancelInvoke();
                    behaviours.Remove(mb);
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        // Instantiate: a copy of the GameObject tree with new components of the same types
        internal static T Clone<T>(T original, Transform parent, Tuple<Vector3, Quaternion> at, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An original that is neither a GameObject nor a component becomes a fresh
                // instance of its type with no field values copied in this stub, unlike Unity,
                // which copies the serialized data into the clone.
                var copy = (T)Activator.CreateInstance(original.GetType(), true);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            suspend++;
            GameObject clone;
            try
            {
                clone = CloneTree(source);
            }
            finally
            {
                suspend--;
            }
            clone.name = source.name + "(Clone)";
            if (at != null)
            {
                clone.transform.position = at.Item1;
                clone.transform.rotation = at.Item2;
            }
            if (parent != null)
                clone.transform.SetParent(parent, worldPositionStays);
            clone.Refresh();
            if (original is GameObject)
                return clone as T;
            return (T)(object)clone.GetComponent(original.GetType());
        }

        static GameObject CloneTree(GameObject source)
        {
            var g = new GameObject(source.name);
            g.tag = source.tag;
            g.layer = source.layer;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
                if (!(c is Transform))
                {
                    Component n = g.AddComponent(c.GetType());
                    if (c is Behaviour b)
                        ((Behaviour)n).enabled = b.enabled;
                    // Field values are copied only when the source is a prefab, and only for
                    // colliders or components outside this assembly; a clone of a scene object
                    // gets default field values, unlike Unity, which copies serialized fields from
                    // any original.
                    if (source.asset && (c is Collider || c.GetType().Assembly != typeof(Engine).Assembly))
                        CopyValues(c, n);
                }
            foreach (Transform t in source.transform.children)
                CloneTree(t.gameObject).transform.SetParent(g.transform, false);
            g.SetActive(source.activeSelf);
            return g;
        }

        // what a prefab's collider or game component holds goes with each copy (a plain class member copied, not shared)
        static void CopyValues(Component from, Component to)
        {
            MethodInfo copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(from);
                    if (value != null && !f.FieldType.IsValueType && !(value is string) && !(value is Object) && !(value is Delegate) && !(value is IEnumerable))
                        value = copy.Invoke(value, null);
                    f.SetValue(to, value);
                }
        }

        internal static void RequestScene(string name) { nextScene = name; }

        static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null && !g.keep)
                    DestroyNow(g);
            SceneManager.active = name;
            if (scenes.TryGetValue(name, out Action build))
                Guard(build);
            else
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been registered.");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// This stub's Scene carries only a name, unlike Unity's, which also reports build index, path,
    /// loaded state and more.
    /// </summary>
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string active = "";

        // the scene is built at the end of the current frame
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = active }; }
    }
}
