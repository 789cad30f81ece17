// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): hierarchy, components, activation and Unity's null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";

        [NonSerialized] internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Equality is by reference only, so a destroyed object's Equals(null) is false, while
        /// Unity's Equals treats a destroyed object as equal to null, just as its == does.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only the name is returned, while Unity's ToString also appends the type name in
        /// parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            return Engine.Instantiate(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Engine.Instantiate(original, null);
            Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>Takes effect at the end of the frame, or after delay seconds of scaled time.</summary>
        public static void Destroy(Object obj, float delay = 0f)
        {
            Engine.ScheduleDestroy(obj, delay);
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            Transform t = new Transform();
            t.owner = this;
            components.Add(t);
            if (inScene)
            {
                Engine.AddRoot(this);
            }
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return active; } }

        /// <summary>Active, under active parents, and in the scene (a prefab never is).</summary>
        public bool activeInHierarchy
        {
            get
            {
                Transform t = transform;
                while (t.parentTransform != null)
                {
                    if (!t.owner.active)
                    {
                        return false;
                    }
                    t = t.parentTransform;
                }
                return t.owner.active && Engine.IsRoot(t.owner);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            Engine.ActivationChanged(this, was);
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
            {
                T found = c as T;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Engine.Attach(this, c);
            return c;
        }

        /// <summary>The first active object in the scene with that name, or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                // The whole name is compared, so a name that contains '/' matches no path in this
                // stub, unlike Unity, which walks the hierarchy along such a path.
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public string tag { get { return owner.tag; } }

        public T GetComponent<T>() where T : class
        {
            return owner.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field in this stub, so changing it calls no OnEnable or OnDisable, which Unity
        /// sends to a MonoBehaviour whenever enabled changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken;
        [NonSerialized] internal bool started;

        /// <summary>Runs to the first yield at once; ends when this object is deactivated or destroyed.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        [NonSerialized] internal Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>The parent's world position plus the parent's world rotation applied to the
        /// local position; scale is left out.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (ReferenceEquals(newParent, parentTransform))
            {
                return;
            }
            bool was = owner.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                Engine.RemoveRoot(owner);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            else
            {
                Engine.AddRoot(owner);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            Engine.ActivationChanged(owner, was);
        }

        /// <summary>The direct child with that name, active or not.</summary>
        public Transform FindChild(string childName)
        {
            foreach (Transform child in children)
            {
                if (child.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>Moves along this transform's own axes.</summary>
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }
    }
}
