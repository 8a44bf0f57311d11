// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform):
// a plain replacement that lets the game's scripts run on PlayerLoop; not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        internal virtual bool Dead => destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.Dead;

        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = GameObject.Copy(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position;
            copy.transform.rotation = rotation;
            foreach (var component in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                component.Remap(map);
            PlayerLoop.roots.Add(copy);
            return (T)map[original];
        }

        public static void Destroy(Object o) => PlayerLoop.destroying.Add(o as GameObject ?? (o as Component).gameObject);

        public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? (o as Component).gameObject).kept = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) PlayerLoop.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform replaced)
            {
                if (transform != null)
                {
                    components.Remove(transform);
                    replaced.CopyFrom(transform);
                }
                transform = replaced;
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            bool rootOnly = name.StartsWith("/");
            name = name.TrimStart('/');
            return PlayerLoop.ActiveObjects().FirstOrDefault(g => g.name == name && (!rootOnly || g.transform.parent == null));
        }

        internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag, active = source.active };
            copy.components.Clear();
            map[source] = copy;
            foreach (var component in source.components)
            {
                var clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
                if (clone is Transform t)
                {
                    copy.transform = t;
                    t.children = new List<Transform>();
                    t.parentTransform = null;
                }
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = Copy(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Dead => destroyed || gameObject == null;

        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();

        internal virtual Component Clone() => (Component)MemberwiseClone();

        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(this);
                    if (value is Object o && map.TryGetValue(o, out var copy))
                        field.SetValue(this, copy);
                    else if (value is Object[] array)
                        field.SetValue(this, array.Select(e => e != null && map.TryGetValue(e, out var c) ? c : e).ToArray().CastArray(field.FieldType));
                }
        }
    }

    static class ArrayExtensions
    {
        public static object CastArray(this Object[] items, Type arrayType)
        {
            var array = Array.CreateInstance(arrayType.GetElementType(), items.Length);
            Array.Copy(items, array, items.Length);
            return array;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal override Component Clone()
        {
            var copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = false;
            return copy;
        }

        public void Invoke(string methodName, float time) =>
            PlayerLoop.invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        internal void CopyFrom(Transform other)
        {
            localPosition = other.localPosition;
            rotation = other.rotation;
            localScale = other.localScale;
            parentTransform = other.parentTransform;
            children = other.children;
        }

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                else PlayerLoop.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else PlayerLoop.roots.Add(gameObject);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 right => rotation * Vector3.right;

        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            rotation = rotation * Quaternion.AngleAxis(zAngle, Vector3.forward);
    }

    public class RectTransform : Transform { }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> waiting;
        internal bool done;

        internal void Step()
        {
            if (waiting != null && !waiting()) return;
            waiting = null;
            if (!PlayerLoop.Run(owner, () => routine.MoveNext()))
            {
                done = true;
                return;
            }
            switch (routine.Current)
            {
                case WaitForSeconds wait:
                    float until = Time.time + wait.seconds;
                    waiting = () => Time.time >= until - PlayerLoop.FixedStep / 2;
                    break;
                case AsyncOperation operation:
                    waiting = () => operation.isDone;
                    break;
                case WWW www:
                    waiting = () => www.isDone;
                    break;
                default:
                    float frame = Time.frameCount;
                    waiting = () => Time.frameCount > frame;
                    break;
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress => isDone ? 1 : 0;
    }
}
