// Stand-in for the Unity engine (UnityEngine): objects, game objects, transforms and components, kept plain.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { return (a ? a : null) == (object)(b ? b : null); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return RuntimeHelpers.GetHashCode(this); }

        public static void Destroy(Object obj) { PlayerLoop.destroying.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.root.kept = true;
        }

        /// <summary>
        /// The rotation argument is ignored and the copy keeps the source's eulerAngles, whereas
        /// Unity gives the clone the rotation passed in.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = source.copy(null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            foreach (var pair in map) {
                if (pair.Value is Component c) { c.repoint(map); }
            }
            foreach (GameObject go in copy.tree()) {
                foreach (Component c in go.components.ToArray()) { PlayerLoop.awake(c); }
            }
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        /// <summary>Stand-in only: an object made outside any scene, for Instantiate to copy.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name) { prefab = true };
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal GameObject root { get { return transform.parent == null ? this : transform.parent.gameObject.root; } }
        internal bool inWorld { get { return !destroyed && !root.prefab; } }

        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in components) {
                if (c is T t && !c.destroyed) { return t; }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) {
                if (type.IsInstanceOfType(c) && !c.destroyed) { return c; }
            }
            return null;
        }

        /// <summary>
        /// Internal here and returns a List; Unity's GetComponents&lt;T&gt; is public and returns
        /// an array.
        /// </summary>
        internal List<T> GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) {
                if (c is T t && !c.destroyed) { list.Add(t); }
            }
            return list;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (inWorld) { PlayerLoop.awake(c); }
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in PlayerLoop.Lookup(name)) {
                if (go.activeInHierarchy) { return go; }
            }
            return null;
        }

        /// <summary>
        /// A name that no component has is silently skipped here, while Unity's default
        /// RequireReceiver option logs an error for a message with no receiver.
        /// </summary>
        public void SendMessage(string methodName) { send(methodName, null, false); }
        public void SendMessage(string methodName, object value) { send(methodName, value, true); }

        void send(string methodName, object value, bool withValue)
        {
            foreach (Component c in components.ToArray()) {
                if (c.destroyed) { continue; }
                var m = PlayerLoop.method(c.GetType(), methodName, withValue ? 1 : 0) ?? PlayerLoop.method(c.GetType(), methodName, 0);
                if (m != null) {
                    PlayerLoop.call(c, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
        }

        internal IEnumerable<GameObject> tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray()) {
                foreach (GameObject go in child.gameObject.tree()) { yield return go; }
            }
        }

        internal GameObject copy(Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(name) { tag = tag, active = active };
            map[this] = go;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.eulerAngles = transform.eulerAngles;
            map[transform] = go.transform;
            if (parent != null) { go.transform.SetParent(parent, false); }
            foreach (Component c in components) {
                if (c is Transform) { continue; }
                Component clone = c.clone();
                clone.gameObject = go;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in transform.children) { child.gameObject.copy(go.transform, map); }
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        internal bool awoken;
        internal bool started;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        internal Component clone()
        {
            var c = (Component)MemberwiseClone();
            c.awoken = false;
            c.started = false;
            return c;
        }

        internal virtual void repoint(Dictionary<object, object> map) { }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // Adds only the parent's position, ignoring the parent's rotation and scale, which
            // Unity's position applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) { parent.children.Remove(this); }
            parent = newParent;
            if (parent != null) { parent.children.Add(this); }
            // Only the position is kept here; Unity also keeps the world rotation and scale when
            // worldPositionStays is true.
            if (worldPositionStays) { position = world; }
        }

        public Transform Find(string path)
        {
            Transform at = this;
            foreach (string part in path.Split('/')) {
                at = at.children.Find(t => t.gameObject.name == part && !t.gameObject.destroyed);
                if (at == null) { return null; }
            }
            return at;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(System.Collections.IEnumerator routine)
        {
            return PlayerLoop.startRoutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var m = PlayerLoop.method(GetType(), methodName, 0);
            return PlayerLoop.startRoutine(this, (System.Collections.IEnumerator)PlayerLoop.call(this, m, null));
        }
    }

    public class Coroutine { }
}
