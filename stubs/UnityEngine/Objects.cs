// Stand-in for the Unity engine: objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        public string name
        {
            get => this is Component c ? c.gameObject.name : _name;
            // Stores the name only in this object's own field, which the getter reads only for
            // non-components, so a name set on a component is lost; in Unity, setting a
            // component's name renames its GameObject.
            set => _name = value;
        }
        internal bool destroying, destroyed;

        internal static bool Alive(Object o) => o is not null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                foreach (var g in go.Tree()) g.destroying = true;
            else if (obj is not null)
                obj.destroying = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is not null) go.transform.Root().gameObject.kept = true;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = Clone(source, null, map);
            // Only fields whose value is itself an Object from the copied hierarchy are remapped,
            // and Copy clones every field, private ones included; Unity copies only serialized
            // fields and also remaps references held in serialized arrays and lists.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var inside))
                            f.SetValue(c, inside);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.AwakeAll(clone.Tree().SelectMany(g => g.components));
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(parent is null ? source.name + "(Clone)" : source.name)
            { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = clone;
            map[source.transform] = clone.transform;
            if (parent is not null) clone.transform.SetParent(parent);
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localRotation = source.transform.localRotation;
            clone.transform.localScale = source.transform.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var copy = c.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children.ToList())
                Clone(child.gameObject, clone.transform, map);
            return clone;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal bool active = true, kept, inWorld;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.Join(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Created(c);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
                if (child.gameObject.active)
                {
                    var found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) return found;
                }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t is not null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        public static GameObject Find(string name)
        {
            var path = name.Split('/');
            return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && OnPath(g.transform, path));
        }

        static bool OnPath(Transform t, string[] path)
        {
            for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
                if (t is null || t.gameObject.name != path[i]) return false;
            return true;
        }

        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws for a tag not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, null, time);

        public void StartCoroutine(string methodName) =>
            Engine.Schedule(this, methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), 0);

        public void StartCoroutine(IEnumerator routine) => Engine.Schedule(this, null, routine, 0);

        public void StopCoroutine(string methodName) => Engine.Unschedule(this, t => t.name == methodName && t.routine != null);

        public void StopCoroutine(IEnumerator routine) => Engine.Unschedule(this, t => t.routine == routine);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        internal override Component Copy() => throw new InvalidOperationException();

        public Transform parent
        {
            get => _parent;
            set => SetParent(value);
        }

        /// <summary>
        /// Keeps world position and rotation but leaves localScale as it is, unlike Unity's
        /// SetParent, which also changes the local scale so that the world scale stays.
        /// </summary>
        public void SetParent(Transform value)
        {
            var p = position;
            var r = rotation;
            _parent?.children.Remove(this);
            _parent = value;
            _parent?.children.Add(this);
            position = p;
            rotation = r;
        }

        internal Transform Root() => _parent is null ? this : _parent.Root();

        public Vector3 position
        {
            // Parent scale plays no part here; Unity scales localPosition by the parent's scale
            // before rotating it, so the two differ under a scaled parent.
            get => _parent is null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent is null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent is null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        /// <summary>Unity's order (around z, then x, then y), each angle within 0..360.</summary>
        public Vector3 localEulerAngles
        {
            get
            {
                Vector3 f = localRotation * Vector3.forward, r = localRotation * Vector3.right, u = localRotation * Vector3.up;
                return new Vector3(Degrees(Math.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
            }
            set => localRotation = Quaternion.Euler(value);
        }

        static float Degrees(double radians) => ((float)(radians * 180 / Math.PI) + 360) % 360;

        public Vector3 forward => rotation * Vector3.forward;

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            var d = worldPosition - position;
            if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
    }
}
