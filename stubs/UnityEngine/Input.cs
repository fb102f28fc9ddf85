// Stand-in for the Unity engine's input, camera and 2D colliders: mouse only, an orthographic camera of size 5.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool held, down, up, pressing, releasing;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Always 0 in this stub, unlike Unity, which counts the touches now on the screen.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch(); }
        /// <summary>
        /// Only button 0 ever reads as pressed here; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }

        /// <summary>Stand-in only: the pointer goes down at (x, y) on the next frame.</summary>
        public static void Press(float x, float y) { mousePosition = new Vector3(x, y, 0); pressing = true; }
        /// <summary>Stand-in only.</summary>
        public static void Move(float x, float y) { mousePosition = new Vector3(x, y, 0); }
        /// <summary>Stand-in only: the pointer goes up on the next frame.</summary>
        public static void Release() { releasing = true; }

        internal static void beginFrame()
        {
            down = pressing;
            up = releasing && held;
            held = (held || down) && !up;
            pressing = releasing = false;
        }

        internal static void reset()
        {
            held = down = up = pressing = releasing = false;
            mousePosition = new Vector3();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in PlayerLoop.World()) {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && go.tag == "MainCamera" && go.activeInHierarchy) { return c; }
                }
                return null;
            }
        }

        float unit { get { return orthographicSize * 2 / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width / 2f, (p.y - c.y) / unit + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool contains(Vector2 point) { return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool contains(Vector2 point)
        {
            Vector3 c = transform.position;
            // The box ignores the transform's scale and rotation, unlike Unity, where a
            // BoxCollider2D's area follows its transform.
            return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point)
        {
            foreach (GameObject go in PlayerLoop.World()) {
                if (!go.activeInHierarchy) { continue; }
                foreach (Collider2D c in go.GetComponents<Collider2D>()) {
                    if (c.enabled && c.contains(point)) { return c; }
                }
            }
            return null;
        }
    }
}
