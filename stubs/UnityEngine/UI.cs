// Stand-in for the Unity engine's UI components and events; data only, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) { call(); }
        }

        /// <summary>A listener whose target is a component of a copied tree is pointed at the copy's component.</summary>
        internal void copyTo(UnityEvent copy, Dictionary<object, object> map)
        {
            foreach (UnityAction call in listeners) {
                copy.AddListener(call.Target != null && map.TryGetValue(call.Target, out object target)
                    ? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                    : call);
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Component
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class RawImage : Component
    {
        public Texture texture;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        internal override void repoint(Dictionary<object, object> map)
        {
            UnityEvent original = onClick;
            onClick = new UnityEvent();
            original.copyTo(onClick, map);
        }
    }

    public class CanvasScaler : Component
    {
        public float matchWidthOrHeight;
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize;
    }
}

// Stage.cs names this namespace; nothing in it is called, and an empty one would not reach the assembly.
namespace UnityEngine.Networking
{
    class Unused { }
}
