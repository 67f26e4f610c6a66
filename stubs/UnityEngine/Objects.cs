// Stand-in for the Unity engine: objects, components and the transform hierarchy, as the game's scripts use them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Removal happens at once in this stub, whereas Unity destroys at the end of the frame.
        /// Destroying a Transform is silently ignored here, whereas Unity refuses it with an error.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.Remove();
            if (obj is Component c && !(c is Transform)) c.gameObject.components.Remove(c);
        }

        // Copies the object, its children and its components with their field values.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<object, object>();
            // Only GameObject originals work in this stub: a component original gives a null
            // reference, whereas Unity clones the component's object and returns the copied
            // component.
            GameObject copy = (original as GameObject).Copy(null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component src) Engine.CopyFields(src, (Component)pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active_self = true;

        /// <summary>
        /// A new object's tag is null in this stub, whereas Unity gives "Untagged".
        /// </summary>
        public string tag;
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform();
            t.go = this;
            components.Add(t);
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;

        public Transform transform => (Transform)components[0];

        internal bool activeInHierarchy => active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool active
        {
            get => activeInHierarchy;
            set => SetActive(value);
        }

        public void SetActive(bool value)
        {
            if (active_self == value) return;
            active_self = value;
            Engine.Print($"active {Engine.Path(this)} {(value ? "true" : "false")}");
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.go = this;
            components.Add(c);
            if (!Engine.building && activeInHierarchy) Engine.Awake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(System.Type type) => components.Find(c => type.IsInstanceOfType(c));

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public static GameObject Find(string path) => Engine.Find(path, false);

        internal void Remove()
        {
            if (transform.parent_t != null) transform.parent_t.children.Remove(transform);
            transform.parent_t = null;
            Engine.roots.Remove(this);
            destroyed = true;
        }

        internal bool destroyed;

        internal GameObject Copy(Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, active_self = active_self };
            map[this] = copy;
            if (parent != null) copy.transform.parent = parent;
            Transform t = transform, ct = copy.transform;
            ct.local_position = t.local_position;
            ct.local_rotation = t.local_rotation;
            ct.local_scale = t.local_scale;
            map[t] = ct;
            foreach (Component c in components)
            {
                if (c is Transform) continue;
                var cc = (Component)System.Activator.CreateInstance(c.GetType());
                cc.go = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in t.children) child.gameObject.Copy(ct, map);
            return copy;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;

        // A component's name is its object's.
        public override string name { get => go.name; set => go.name = value; }

        public Transform transform => go.transform;

        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        public Component GetComponent(System.Type type) => go.GetComponent(type);


        // What a copy must not share with its original.
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 local_position;
        internal Quaternion local_rotation = Quaternion.identity;
        internal Vector3 local_scale = new Vector3(1, 1, 1);
        internal Transform parent_t;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => local_position; set => local_position = value; }

        // Kept as the scripts write it; normalised only where the rotation is applied.
        public Quaternion localRotation { get => local_rotation; set => local_rotation = value; }

        public Vector3 localScale { get => local_scale; set => local_scale = value; }

        internal Vector3 lossyScale => parent_t == null ? local_scale : Vector3.Scale(parent_t.lossyScale, local_scale);

        public Vector3 position
        {
            get => parent_t == null ? local_position : parent_t.position + parent_t.rotation * Vector3.Scale(parent_t.lossyScale, local_position);
            set => local_position = parent_t == null ? value : Vector3.Divide(Quaternion.Inverse(parent_t.rotation) * (value - parent_t.position), parent_t.lossyScale);
        }

        public Quaternion rotation
        {
            get => parent_t == null ? local_rotation.normalized : (parent_t.rotation * local_rotation.normalized).normalized;
            set => local_rotation = parent_t == null ? value : (Quaternion.Inverse(parent_t.rotation) * value.normalized).normalized;
        }

        public Vector3 up => rotation * Vector3.up;

        // Setting the parent keeps the world pose.
        public Transform parent
        {
            get => parent_t;
            set
            {
                Vector3 p = position, s = lossyScale;
                Quaternion r = rotation;
                if (parent_t != null) parent_t.children.Remove(this);
                else Engine.roots.Remove(gameObject);
                parent_t = value;
                if (value != null) value.children.Add(this);
                else if (!gameObject.destroyed) Engine.roots.Add(gameObject);
                position = p;
                rotation = r;
                local_scale = value == null ? s : Vector3.Divide(s, value.lossyScale);
            }
        }

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            rotation = relativeTo == Space.World ? q * rotation : rotation * q;
        }

        // The old form: about a world axis, by an angle in radians.
        public void RotateAround(Vector3 axis, float angle)
        {
            rotation = Quaternion.AngleAxis(angle * 180f / (float)System.Math.PI, axis) * rotation;
        }

        public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
    }
}
