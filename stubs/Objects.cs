// Stand-in for the engine's object model (not the engine): game objects, components, behaviours and
// transforms, with only the members that the scripts of src/ call, plus what the host needs to build a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A component passed as original throws an invalid cast in this stub, while Unity clones
        /// the component's whole object and returns the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject go = ((GameObject)(Object)original).Copy();
            go.transform.position = position;
            go.transform.rotation = rotation;
            if (go.activeInHierarchy) Engine.Activate(go, true);
            return (T)(Object)go;
        }

        /// <summary>
        /// A component passed here is ignored in this stub, while Unity's Destroy removes that
        /// component from its object.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.Destroy(go);
        }

        /// <summary>
        /// Unity's ToString adds the type in parentheses after the name; this stub gives the name
        /// alone.
        /// </summary>
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool destroyed, inScene = true;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type t in types.Where(t => t != typeof(RectTransform))) Attach((Component)Activator.CreateInstance(t));
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        internal GameObject Copy()
        {
            var go = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = tag, active = active };
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform))) go.Attach(c.Clone());
            foreach (Transform child in transform) child.gameObject.Copy().transform.SetParent(go.transform, false);
            return go;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform) child.gameObject.Collect(found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && Engine.loaded && gameObject.inScene && gameObject.activeInHierarchy)
                {
                    if (value) Engine.Wake(mb);
                    else Engine.Send(mb, "OnDisable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).Invoke(this, null));

        public static void print(object message) => Engine.Log("" + message);

        internal override Component Clone()
        {
            var mb = (MonoBehaviour)base.Clone();
            mb.awake = mb.started = false;
            return mb;
        }
    }

    public class Transform : Component, IEnumerable
    {
        List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Rotation is kept per transform and never combined with the parent's, while Unity's
        /// rotation is the world rotation.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 eulerAngles => rotation.eulerAngles;
        public int childCount => children.Count;

        /// <summary>
        /// Only the parents' positions are added here, without their rotation or scale, both of
        /// which Unity applies to the world position.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public void Rotate(Vector3 eulers)
        {
            Vector3 e = eulerAngles;
            rotation = Quaternion.Euler(e.x + eulers.x, e.y + eulers.y, e.z + eulers.z);
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    /// <summary>A UI element's transform: its anchored position is its local position.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
