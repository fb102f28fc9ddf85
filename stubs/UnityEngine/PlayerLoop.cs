// Stand-in for the Unity player's frame loop: Start, Update, coroutines, animators, destroys and scene loads, in that order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only: the host runs the frames through this.</summary>
    public static class PlayerLoop
    {
        /// <summary>
        /// This loop, as in Unity, runs Start, OnMouseDown, Update and OnDestroy, but it never
        /// calls LateUpdate or FixedUpdate, which Unity calls.
        /// </summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroying = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int frameCount;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
        }

        /// <summary>Every live object of the loaded scene and the kept ones, inactive ones included.</summary>
        public static IEnumerable<GameObject> World()
        {
            foreach (GameObject go in objects.ToArray()) {
                if (go.inWorld) { yield return go; }
            }
        }

        /// <summary>Objects named so, or at that path ("a/b": b a child of an object named a).</summary>
        public static IEnumerable<GameObject> Lookup(string path)
        {
            int slash = path.IndexOf('/');
            string first = slash < 0 ? path : path.Substring(0, slash);
            foreach (GameObject go in World()) {
                if (go.name != first) { continue; }
                Transform t = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
                if (t != null) { yield return t.gameObject; }
            }
        }

        internal static MethodInfo method(Type type, string name, int args)
        {
            if (!methods.TryGetValue((type, name, args), out MethodInfo found)) {
                for (Type t = type; t != null && found == null; t = t.BaseType) {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
                    }
                }
                methods[(type, name, args)] = found;
            }
            return found;
        }

        internal static object call(object target, MethodInfo m, object[] args)
        {
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void run(Component c, string name)
        {
            var m = method(c.GetType(), name, 0);
            if (m != null) { call(c, m, null); }
        }

        internal static void awake(Component c)
        {
            if (c.awoken) { return; }
            c.awoken = true;
            if (c is MonoBehaviour) { run(c, "Awake"); }
        }

        internal static Coroutine startRoutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext()) {
                routines.Add(new Routine { owner = owner, body = body, frame = frameCount });
            }
            return new Coroutine();
        }

        static bool live(Behaviour b)
        {
            return !b.destroyed && b.gameObject.inWorld && b.gameObject.activeInHierarchy && b.enabled;
        }

        static List<T> all<T>() where T : Component
        {
            var list = new List<T>();
            foreach (GameObject go in World()) { list.AddRange(go.GetComponents<T>()); }
            return list;
        }

        /// <summary>One frame of 1/60 s; <paramref name="events"/> (a UI click) runs after the Starts, as the event system does.</summary>
        public static void Frame(Action events = null)
        {
            // Each frame adds a fixed 1/60 s to the time, unlike Unity, where Time.deltaTime
            // follows the real length of each frame.
            frameCount++;
            Time.time += Time.deltaTime;
            Input.beginFrame();
            bool more = true;
            while (more) {
                more = false;
                foreach (MonoBehaviour b in all<MonoBehaviour>()) {
                    if (!b.started && live(b)) {
                        b.started = true;
                        more = true;
                        run(b, "Start");
                    }
                }
            }
            if (Input.GetMouseButtonDown(0) && Camera.main != null) {
                Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                if (hit != null) {
                    foreach (MonoBehaviour b in hit.gameObject.GetComponents<MonoBehaviour>()) {
                        if (live(b)) { run(b, "OnMouseDown"); }
                    }
                }
            }
            events?.Invoke();
            foreach (MonoBehaviour b in all<MonoBehaviour>()) {
                if (b.started && live(b)) { run(b, "Update"); }
            }
            // Every coroutine resumes once a frame whatever it yielded, so a WaitForSeconds lasts
            // one frame here, unlike Unity, which waits out the time. A routine whose object is
            // inactive is only skipped and resumes later, while Unity stops coroutines when their
            // object is deactivated.
            foreach (Routine r in routines.ToArray()) {
                if (r.owner.destroyed || !r.owner.gameObject.inWorld) {
                    routines.Remove(r);
                } else if (r.frame < frameCount && r.owner.gameObject.activeInHierarchy) {
                    r.frame = frameCount;
                    if (!r.body.MoveNext()) { routines.Remove(r); }
                }
            }
            foreach (Animator a in all<Animator>()) {
                if (live(a)) { a.advance(Time.deltaTime); }
            }
            endFrame();
            UnityEngine.SceneManagement.SceneManager.loadPending();
        }

        static void endFrame()
        {
            while (destroying.Count > 0) {
                Object o = destroying[0];
                destroying.RemoveAt(0);
                if (!o.destroyed) { destroy(o); }
            }
        }

        static void destroy(Object o)
        {
            if (o is GameObject go) {
                foreach (GameObject part in go.tree()) {
                    foreach (Component c in part.components.ToArray()) { destroy(c); }
                    part.destroyed = true;
                    objects.Remove(part);
                }
                go.transform.SetParent(null, false);
            } else if (o is Component c) {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour && c.awoken) { run(c, "OnDestroy"); }
            }
        }

        /// <summary>Destroys at once every object of the scene (and the kept ones too when <paramref name="all"/>).</summary>
        internal static void clear(bool all)
        {
            foreach (GameObject go in objects.ToArray()) {
                if (!go.destroyed && go.transform.parent == null && (all || !go.kept)) { destroy(go); }
            }
            routines.RemoveAll(r => r.owner.destroyed);
        }

        /// <summary>A fresh start of the app: no objects, time 0, no input.</summary>
        public static void Reset()
        {
            destroying.Clear();
            clear(true);
            objects.Clear();
            routines.Clear();
            frameCount = 0;
            Time.time = 0;
            Input.reset();
            Screen.width = 750;
            Screen.height = 1334;
        }
    }
}
