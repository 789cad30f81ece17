// Stand-in for Unity's Input, and for the input module that turns the mouse into OnMouseDown,
// OnMouseUp and the EventSystems pointer messages. The host sets the input for the next frame.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        A = 97,
        Escape = 27
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        /// <summary>Screen coordinates: world units around the main camera's position.</summary>
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];

        static bool _mouseHeld;
        static bool _mouseWasHeld;
        static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> _keysBefore = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

        static GameObject _pressed;
        static bool _dragging;
        static Vector3 _lastWorld;

        /// <summary>
        /// Only button 0 is ever reported held in this stub, while Unity also reports the right and
        /// middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && _mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && _mouseHeld && !_mouseWasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !_mouseHeld && _mouseWasHeld; }
        public static bool GetKey(KeyCode key) { return _keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return _keys.Contains(key) && !_keysBefore.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float value;
            // An axis that was never set gives 0 in this stub, unlike Unity, which throws an
            // ArgumentException for an axis that is not set up.
            return _axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        // ------------------------------------------------------------ set by the host

        public static void SetMouse(Vector3 screenPosition, bool held)
        {
            mousePosition = screenPosition;
            _mouseHeld = held;
        }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held)
            {
                _keys.Add(key);
            }
            else
            {
                _keys.Remove(key);
            }
        }

        public static void SetAxis(string axisName, float value) { _axes[axisName] = value; }

        internal static void Reset()
        {
            mousePosition = Vector3.zero;
            acceleration = Vector3.zero;
            touches = new Touch[0];
            _mouseHeld = false;
            _mouseWasHeld = false;
            _keys.Clear();
            _keysBefore.Clear();
            _axes.Clear();
            ResetPointer();
        }

        internal static void ResetPointer()
        {
            _pressed = null;
            _dragging = false;
        }

        /// <summary>Touches last one frame; the mouse button and keys stay as set.</summary>
        internal static void EndFrame()
        {
            _mouseWasHeld = _mouseHeld;
            _keysBefore.Clear();
            _keysBefore.UnionWith(_keys);
            touches = new Touch[0];
        }

        // ------------------------------------------------------------ pointer messages

        static Vector3 World()
        {
            Camera cam = Camera.main;
            return cam != null ? cam.ScreenToWorldPoint(mousePosition) : mousePosition;
        }

        static GameObject Under(Vector3 world)
        {
            Collider2D hit = Physics2D.Raycast(world, Vector2.zero, Mathf.Infinity).collider;
            return hit != null ? hit.gameObject : null;
        }

        /// <summary>A press over a collider sends OnMouseDown, its release OnMouseUp to the same
        /// object; press and release over one object a click; moving while pressed a drag.</summary>
        internal static void DispatchPointer()
        {
            Vector3 world = World();
            // The event data stays empty, with no position or delta, unlike Unity's input module,
            // which fills them in before sending.
            PointerEventData data = new PointerEventData();
            if (GetMouseButtonDown(0))
            {
                _pressed = Under(world);
                _dragging = false;
                _lastWorld = world;
                if (_pressed != null)
                {
                    Engine.Send(_pressed, "OnMouseDown", null);
                }
            }
            else if (_mouseHeld && _pressed != null && world != _lastWorld)
            {
                _lastWorld = world;
                if (!_dragging)
                {
                    // Any movement while pressed starts a drag in this stub, while Unity waits
                    // until the pointer passes the event system's drag threshold.
                    _dragging = true;
                    foreach (IBeginDragHandler h in Handlers<IBeginDragHandler>(_pressed)) h.OnBeginDrag(data);
                }
                foreach (IDragHandler h in Handlers<IDragHandler>(_pressed)) h.OnDrag(data);
            }
            if (GetMouseButtonUp(0) && _pressed != null)
            {
                GameObject pressed = _pressed;
                _pressed = null;
                Engine.Send(pressed, "OnMouseUp", null);
                if (_dragging)
                {
                    foreach (IEndDragHandler h in Handlers<IEndDragHandler>(pressed)) h.OnEndDrag(data);
                }
                else if (Under(world) == pressed)
                {
                    foreach (IPointerClickHandler h in Handlers<IPointerClickHandler>(pressed)) h.OnPointerClick(data);
                }
                _dragging = false;
            }
        }

        static List<T> Handlers<T>(GameObject go) where T : class
        {
            List<T> list = new List<T>();
            if (go != null && go.activeInHierarchy)
            {
                foreach (Component c in go.components.ToArray())
                {
                    T h = c as T;
                    // Disabled behaviours still get handler calls in this stub, while Unity's
                    // ExecuteEvents skips a Behaviour that is not active and enabled.
                    if (h != null && !c.destroyed)
                    {
                        list.Add(h);
                    }
                }
            }
            return list;
        }
    }
}
