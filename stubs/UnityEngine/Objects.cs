// Stands in for the Unity engine: objects, game objects, components, transforms and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Objects form each device's scene: game objects hold components, Destroy queues objects for
    /// the end of the frame, Instantiate deep-copies a hierarchy and points references at the
    /// copies, and transforms carry their children along when moved.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get => objectName;
            set => objectName = value;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (o != null) Device.Current.pendingDestroy.Add(o);
        }

        internal virtual void DestroyNow() { destroyed = true; }

        public static void DontDestroyOnLoad(Object o)
        {
            if (o is GameObject go) go.keepOnLoad = true;
            else if (o is Component c) c.gameObject.keepOnLoad = true;
        }

        /// <summary>Copies the object with its children and components into the scene, named original.name + "(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var copy = Copy(source, position, rotation);
            return original is Component c ? copy.GetComponent(c.GetType()) : copy;
        }

        static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            var offset = position - source.transform.position;
            var copies = new List<GameObject>();
            foreach (var original in source.Hierarchy())
            {
                var go = new GameObject(original.name, inScene: true) { tag = original.tag };
                map[original] = go;
                copies.Add(go);
                go.transform.position = original.transform.position + offset;
                // Unlike Unity, which turns the whole copy by the given rotation, only the root's
                // angles are set here; children keep their own angles and are shifted by the
                // root's offset, not turned around it.
                go.transform.eulerAngles = original == source ? rotation.euler : original.transform.eulerAngles;
                go.transform.localScale = original.transform.localScale;
                map[original.transform] = go.transform;
                foreach (var component in original.components.Where(x => !(x is Transform)))
                {
                    var clone = (Component)component.MemberwiseCloneComponent();
                    clone.gameObject = go;
                    go.components.Add(clone);
                    map[component] = clone;
                }
            }
            foreach (var original in source.Hierarchy())
                if (original != source)
                {
                    var t = (Transform)map[original.transform];
                    t.parentTransform = (Transform)map[original.transform.parent];
                    t.parentTransform.children.Add(t);
                }
            foreach (var clone in map.Values.OfType<Component>().Where(x => !(x is Transform)))
                clone.Remap(map);
            copies[0].name = source.name + "(Clone)";
            foreach (var go in copies)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) b.Send("Awake");
            return copies[0];
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        internal bool prefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary>A new object in the current device's scene.</summary>
        public GameObject(string name) : this(name, inScene: true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Device.Current.objects.Add(this);
        }

        /// <summary>A prefab: an object kept out of the scene, to be instantiated (host side: the scenes make them).</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name, inScene: false) { prefab = true };
            Device.Current.prefabs.Add(go);
            return go;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (!prefab && c is MonoBehaviour b) b.Send("Awake");
            return c;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        /// <summary>
        /// Matches the full name only: Unity also reads a path of parent and child names joined by
        /// a slash and skips inactive objects, which this stub does not.
        /// </summary>
        public static GameObject Find(string name) =>
            Device.Current.objects.FirstOrDefault(o => !o.destroyed && o.name == name);

        /// <summary>
        /// Any tag with no match gives an empty array here, unlike Unity, which throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Device.Current.objects.Where(o => !o.destroyed && o.tag == tag).ToArray();

        internal IEnumerable<GameObject> Hierarchy() =>
            new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Hierarchy()));

        internal override void DestroyNow()
        {
            foreach (var child in transform.children.ToList()) child.gameObject.DestroyNow();
            foreach (var c in components) c.destroyed = true;
            base.DestroyNow();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal object MemberwiseCloneComponent() => MemberwiseClone();

        /// <summary>After a copy: references into the copied hierarchy point to the copies.</summary>
        internal virtual void Remap(Dictionary<object, object> map)
        {
            for (var t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out var copy)) f.SetValue(this, copy);
        }

        internal override void DestroyNow()
        {
            base.DestroyNow();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void Remap(Dictionary<object, object> map)
        {
            started = false;
            base.Remap(map);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            Device.Current.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Messages.Find(GetType(), methodName).Invoke(this, null));
    }

    public sealed class Transform : Component
    {
        Vector3 world;
        Vector3 euler;
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Scale has no effect in this stub: Unity applies it to children and colliders, while here
        /// it is only copied by Instantiate.
        /// </summary>
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>Moving an object moves its children with it.</summary>
        public Vector3 position
        {
            get => world;
            set
            {
                var delta = value - world;
                world = value;
                foreach (var c in children) c.position += delta;
            }
        }

        /// <summary>Kept in 0..360, as Unity returns them.</summary>
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation => Quaternion.Euler(euler.x, euler.y, euler.z);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                if (value == null) return;
                value.children.Add(this);
                if (value.gameObject.prefab && !gameObject.prefab)
                    foreach (var go in gameObject.Hierarchy())
                    {
                        go.prefab = true;
                        Device.Current.objects.Remove(go);
                    }
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 by) => position += rotation * by;

        static float Wrap(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }
}
