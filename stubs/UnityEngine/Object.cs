// Stand-in for the Unity engine (not the engine): objects, game objects, components and the hierarchy.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // As in Unity, a destroyed object equals null.
        private static bool Gone(Object o) => (object)o == null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType() + ")";

        /// <summary>
        /// Destruction happens at once here, whereas Unity delays it until after the current Update
        /// loop, so in Unity the object still exists for the rest of that frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray()) Destroy(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                Host.Objects.Remove(g);
                foreach (Component c in g.components) { c.destroyed = true; c.Refresh(); c.End(); }
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.Refresh();
                c.End();
            }
        }

        // The stand-in loads no other scene: Host.Clear ends every object.
        public static void DontDestroyOnLoad(Object o) { }

        /// <summary>
        /// Only a GameObject can be copied here, whereas Unity also accepts a component, copying
        /// its whole object and returning the copy's matching component.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject, copy = source.Copy(null);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return copy as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name) => Host.Objects.Find(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            component.Refresh();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Awake, OnEnable and OnDisable for this object and those below it, as their state asks.
        internal void Wake()
        {
            foreach (Component c in components.ToArray()) c.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
        }

        // An inactive deep copy: the caller activates it, and it wakes like any new object.
        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { active = false };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1)) copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform).active = child.gameObject.active;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Active(transform).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = gameObject.activeInHierarchy ? transform : null; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        // Inactive objects are skipped, with all below them.
        private static IEnumerable<Transform> Active(Transform t) =>
            t.gameObject.activeInHierarchy ? t.children.SelectMany(Active).Prepend(t) : Enumerable.Empty<Transform>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.Fresh();
            return copy;
        }

        internal virtual void Fresh() { }

        // Only behaviours have a lifecycle to follow.
        internal virtual void Refresh() { }
        internal virtual void End() { }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
                gameObject.Wake();
            }
        }

        public Vector3 position
        {
            // Parent scale is left out here, whereas Unity also scales the local position by the
            // parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>
        /// Set-only here, whereas Unity also lets it be read back as Euler angles.
        /// </summary>
        public Vector3 localEulerAngles { set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
    }
}
