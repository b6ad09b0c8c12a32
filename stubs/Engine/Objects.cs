// Stand-in for UnityEngine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour,
// coroutines and the script attributes. Plain own code; the frame loop that drives it is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;
        internal float destroyAt = -1f;

        // A component's name is its object's name.
        public string name
        {
            get => this is Component c && !(c.go is null) ? c.go.name : objectName;
            set { if (this is Component c && !(c.go is null)) c.go.name = value; else objectName = value ?? ""; }
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && destroyed;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Instantiate(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Instantiate(original, position, rotation, null);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            obj.destroyAt = Time.time + Math.Max(t, 0f);
            Engine.destroyQueue.Add(obj);
        }
        /// <summary>
        /// The root of a child object is marked persistent here, while Unity warns that
        /// DontDestroyOnLoad works only for root objects or components on them.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        internal virtual Object CloneShallow() => (Object)MemberwiseClone();
    }

    /// <summary>Marks script fields as settable in the editor; nothing to do here.</summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    /// <summary>
    /// The constructor arguments are dropped, unlike Unity, whose HeaderAttribute keeps a header
    /// field and whose RangeAttribute keeps min and max fields.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool persistent;
        /// <summary>
        /// Any string is taken as a tag here, and CompareTag just compares strings, while Unity
        /// rejects tags not defined in its tag manager.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.creatingAssets;
            components_Add(new Transform());
            if (!isAsset) Engine.objects.Add(this);
            foreach (Type t in components) AddComponent(t);
        }
        void components_Add(Component c) { c.go = this; components.Add(c); }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public bool GetActive() => activeSelfFlag;
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (value == activeSelfFlag) return;
            bool wasActive = activeInHierarchy;
            if (!value) { if (wasActive) Engine.Deactivate(this); activeSelfFlag = false; }
            else { activeSelfFlag = true; if (!wasActive && activeInHierarchy) Engine.Activate(this); }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null && r.m_Type0 != typeof(Transform)) AddComponent(r.m_Type0);
            if (type == typeof(RectTransform) || typeof(UI.Graphic).IsAssignableFrom(type)) Engine.MakeRect(this);
            if (type == typeof(RectTransform)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            components_Add(c);
            if (activeInHierarchy && !Engine.building && !isAsset) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Engine.Walk(transform, t => includeInactive || t.gameObject.activeInHierarchy, t => list.AddRange(t.gameObject.GetComponents<T>()));
            return list.ToArray();
        }

        /// <summary>Finds an active object by name, or by a path "a/b" from a root.</summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject g in Engine.objects.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (name.Contains('/'))
                {
                    if (g.transform.parent is null && !(Engine.FindPath(g.transform, name.TrimStart('/'), true) is null))
                        return Engine.FindPath(g.transform, name.TrimStart('/'), true).gameObject;
                }
                else if (g.name == name) return g;
            }
            return null;
        }

        internal override Object CloneShallow() => throw new InvalidOperationException();
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public bool CompareTag(string t) => go.tag == t;
        /// <summary>What an engine component does when it comes alive (scripts get Awake instead).</summary>
        internal virtual void EngineAwake() { }
        /// <summary>Called on the copy Instantiate makes, before references are remapped.</summary>
        internal virtual void OnCloned() { }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (awoken && go != null && go.activeInHierarchy && !destroyed)
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabledFlag && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.FindMessage(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[1]), methodName);
        }
        public void StopCoroutine(IEnumerator routine) => Engine.coroutines.RemoveAll(c => c.owner == this && c.root == routine);
        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
        public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
        public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);
        public static void print(object message) => Debug.Log(message);
        internal override void OnCloned() { started = false; }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// The instance is only constructed here, while Unity's CreateInstance also calls the
        /// object's Awake and OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitingOn;
        internal float waitUntil;
        internal int yieldedFrame;
        internal bool done;
    }
}
