// Stand-in for Unity's UnityEngine scene graph (Object, GameObject, Component, Behaviour, MonoBehaviour).
// Not the real engine: it keeps the objects of one scene in memory and calls the script messages the
// way Unity orders them, so that the game's scripts run on .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        static int nextId;
        readonly int id = ++nextId;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => id;
        /// <summary>
        /// Gives the bare name; Unity's ToString adds the type in brackets after the name.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Host.ScheduleDestroy(obj, t);
        }

        /// <summary>
        /// Has an empty body in this stub because there is only one scene and no scene loading;
        /// Unity moves the object to a scene that survives loading a new one.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            GameObject.Clone(source, parent, out var map);
            return (T)map[original];
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Instantiate(original, parent);
            var t = copy as Transform ?? (copy as GameObject)?.transform ?? (copy as Component).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public Transform transform { get; private set; }
        public string tag { get; set; } = "Untagged";
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            Scene.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform) && t != typeof(Transform))) AddComponent(type);
        }

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before == activeInHierarchy) return;
            if (value) Host.Activate(this);
            else Host.Deactivate(this);
        }

        internal void MakeAsset() => active = true;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) Host.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal IEnumerable<GameObject> Subtree()
        {
            yield return this;
            foreach (Transform child in transform)
                foreach (var g in child.gameObject.Subtree()) yield return g;
        }

        /// <summary>
        /// Matches the whole name only; Unity also accepts a path with slashes and follows it down
        /// the hierarchy, which this stub treats as a plain name.
        /// </summary>
        public static GameObject Find(string name) => Scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// An unknown tag gives an empty array in this stub; Unity throws an exception for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        internal static GameObject Clone(GameObject source, Transform parent, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            var copy = CloneTree(source, parent, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.Where(p => p.Value is Component && !(p.Value is Transform)).ToList())
                Remap((Component)pair.Value, map);
            if (copy.activeInHierarchy) Host.Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform.GetType()) { tag = source.tag, active = source.active };
            copy.transform.CopyFrom(source.transform);
            copy.transform.SetParent(parent, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var component in source.components.Skip(1))
            {
                var clone = component.CloneComponent();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map);
            return copy;
        }

        // Unity copies a prefab's serialized fields, pointing references inside the copied hierarchy
        // at their copies.
        static void Remap(Component component, Dictionary<Object, Object> map)
        {
            for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(component);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) field.SetValue(component, mapped);
                    else if (value is IList list && value.GetType().IsGenericType && !field.IsInitOnly)
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (var item in list) copy.Add(item is Object io && map.TryGetValue(io, out var m) ? m : item);
                        field.SetValue(component, copy);
                    }
                    else if (value is Array array && array.Rank == 1)
                    {
                        var copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object io && map.TryGetValue(io, out var m)) copy.SetValue(m, i);
                        field.SetValue(component, copy);
                    }
                }
        }
    }

    public class Component : Object
    {
        GameObject owner;
        public GameObject gameObject { get => owner; internal set => owner = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }
        public override string name { get => owner.name; set => owner.name = value; }

        internal virtual Component CloneComponent()
        {
            // MemberwiseClone copies every field, private and non-serialized ones included, and
            // the copy shares any reference-type value that Remap does not replace; Unity's
            // Instantiate copies only serialized fields and leaves the others at their initial
            // values.
            var clone = (Component)MemberwiseClone();
            clone.Reassign();
            return clone;
        }
        internal virtual void Reassign() { }

        public bool CompareTag(string tag) => owner.CompareTag(tag);
        public T GetComponent<T>() => owner.GetComponent<T>();
        public T[] GetComponents<T>() => owner.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => owner.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => owner.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Host.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;

        internal override void Reassign() { awoken = started = false; }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Host.StopCoroutines(c => c.owner == this);
        public void StopCoroutine(Coroutine routine) => Host.StopCoroutines(c => c == routine);

        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.Invoke(this, methodName, time, repeatRate);

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Only WaitForSeconds waits for simulated time in this stub; yielding anything else, a
    /// Coroutine or a nested IEnumerator included, waits one frame, whereas Unity waits until the
    /// yielded coroutine has finished.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;
        internal int yieldFrame;
        internal bool done;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}
