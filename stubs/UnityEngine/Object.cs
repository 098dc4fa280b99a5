// Stand-in for the game engine's object model (UnityEngine.Object and GameObject): names, tags,
// activation, components, find, instantiate and destroy, as the scripts call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        public static Object Instantiate(Object original)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.CloneTree(source, null, map);
            copy.name = source.name + "(Clone)";
            // Each copy is logged with a [new] line, which Unity does not do.
            Debug.Log("[new] " + copy.name);
            Engine.Remap(map);
            Engine.Awaken(copy);
            return map[original];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.Schedule(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            // The stub marks the root of whatever object is given. Unity keeps only root objects,
            // or components on them, and warns otherwise.
            g.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject g in Engine.Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T found) return found;
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;
        internal Transform transformComponent;

        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transformComponent = new Transform();
            Attach(transformComponent);
            Engine.objects.Add(this);
        }

        internal void Attach(Component c) { c.owner = this; components.Add(c); }

        public Transform transform { get { return transformComponent; } }
        public GameObject gameObject { get { return this; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            // Changes made outside a build are logged as [shown] or [hidden] lines, which Unity
            // does not do.
            if (!Engine.building) Debug.Log("[" + (value ? "shown" : "hidden") + "] " + name);
            var before = Engine.ActiveBehaviours(this);
            activeSelf = value;
            if (value) Engine.Awaken(this);
            else foreach (Behaviour b in before) Engine.Disabled(b);
        }

        public bool CompareTag(string t) { return tag == t; }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (activeInHierarchy && !Engine.building) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components) if (c is T found && !c.destroyed) return found;
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            if (!activeInHierarchy) return null;
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (Component c in components.ToArray())
                {
                    if (!(c is MonoBehaviour m)) continue;
                    MethodInfo method = Engine.FindMethod(c.GetType(), methodName, value == null ? 0 : 1) ?? Engine.FindMethod(c.GetType(), methodName, 0);
                    if (method == null) continue;
                    received = true;
                    object result = method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { value });
                    if (result is System.Collections.IEnumerator routine) m.StartCoroutine(routine);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name + "!");
        }

        public static GameObject Find(string name)
        {
            // Only the exact name is matched here. Unity's Find also reads a slash as a path
            // through the hierarchy.
            foreach (GameObject g in Engine.Live()) if (g.name == name && g.activeInHierarchy) return g;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] all = FindGameObjectsWithTag(tag);
            return all.Length > 0 ? all[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just finds nothing here, unlike Unity, which throws.
            return Engine.Live().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
