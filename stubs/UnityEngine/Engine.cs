// Stand-in for the game engine's player loop: lifecycle calls, frames, Invoke, coroutines, end of
// frame destruction and scene loading, plus Host, the few calls a host program uses to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // The build list: scene names by index, and the host's hook that builds a scene by name.
        public static string[] scenes = new string[0];
        public static Action<string> buildScene;
        public static bool quit;

        // Objects made inside build get their fields set before Awake, as a loaded scene's do.
        public static void Build(Action build)
        {
            int first = Engine.objects.Count;
            Engine.building = true;
            try { build(); }
            finally { Engine.building = false; }
            var made = Engine.objects.GetRange(first, Engine.objects.Count - first);
            foreach (GameObject g in made)
                if (!g.destroyed && (g.transform.parent == null || !made.Contains(g.transform.parent.gameObject))) Engine.Awaken(g);
        }

        // A registered prefab is an asset: Resources.Load hands it out and it is not in the scene.
        public static void AddPrefab(string path, GameObject prefab)
        {
            Engine.RemoveTree(prefab);
            Resources.assets[path] = prefab;
        }

        /// <summary>
        /// No FixedUpdate, LateUpdate or physics step runs, and OnGUI is called once per frame,
        /// where the engine may call it more than once a frame for its layout and repaint events.
        /// </summary>
        public static void Step(float dt = 1f / 30f)
        {
            Input.BeginFrame();
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Engine.frame++;
            Engine.RunStarts();
            foreach (Behaviour b in Engine.Running()) if (b.started) Engine.Call(b, "Update");
            Engine.RunInvokes();
            Engine.RunCoroutines();
            foreach (Behaviour b in Engine.Running()) if (b is NavMeshAgent agent) agent.Move(Time.deltaTime);
            foreach (Behaviour b in Engine.Running()) Engine.Call(b, "OnGUI");
            Engine.EndOfFrame();
        }

        public static void Run(float seconds)
        {
            const float dt = 1f / 30f;
            for (float t = 0f; t < seconds - dt / 2f && !quit; t += dt) Step(dt);
        }

        public static void Reset()
        {
            foreach (GameObject g in Engine.objects.ToArray()) if (g.transform.parent == null) Engine.Kill(g);
            Engine.objects.Clear();
            Engine.invokes.Clear();
            Engine.coroutines.Clear();
            Engine.doomed.Clear();
            Engine.frame = 0;
            Engine.levelToLoad = null;
            Resources.assets.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.Reset();
            Random.generator = new System.Random(1);
            Application.loadedLevel = -1;
            Application.loadedLevelName = "";
            Social.Active = null;
            GUI.shown = null;
            GooglePlayGames.PlayGamesPlatform.Reset();
            OpenIABEventManager.Reset();
            scenes = new string[0];
            buildScene = null;
            quit = false;
        }
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static bool building;
        internal static int frame;
        internal static object levelToLoad;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        internal sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        internal static List<GameObject> Live() { return objects.FindAll(g => !g.destroyed); }

        static void Walk(GameObject g, Action<GameObject> action)
        {
            action(g);
            foreach (Transform child in g.transform.children.ToArray()) Walk(child.gameObject, action);
        }

        internal static List<Behaviour> Running()
        {
            var list = new List<Behaviour>();
            foreach (GameObject g in Live())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.enabled && b.awoken && !b.destroyed) list.Add(b);
            return list;
        }

        internal static List<Behaviour> ActiveBehaviours(GameObject root)
        {
            var list = new List<Behaviour>();
            if (root.activeInHierarchy) Walk(root, g => { if (g.activeInHierarchy) list.AddRange(Enabled(g)); });
            return list;
        }

        static IEnumerable<Behaviour> Enabled(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (c is Behaviour b && b.enabled && b.awoken) yield return b;
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            methods[key] = found;
            return found;
        }

        // Calls a message such as Start or Update if the script has it; a returned IEnumerator runs as a coroutine.
        internal static void Call(Component c, string message)
        {
            MethodInfo m = FindMethod(c.GetType(), message, 0);
            if (m == null) return;
            // An exception thrown by a message is rethrown with its own stack and ends the step,
            // where the engine logs it and goes on with the other scripts.
            try
            {
                if (m.Invoke(c, null) is IEnumerator routine) ((MonoBehaviour)c).StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.owner.activeInHierarchy) Call(b, "OnEnable");
        }

        // Awake and OnEnable for what just became active under root.
        internal static void Awaken(GameObject root)
        {
            if (!root.activeInHierarchy || building) return;
            var woken = new List<Behaviour>();
            Walk(root, g =>
            {
                if (!g.activeInHierarchy) return;
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && !b.awoken) Wake(b);
                    else if (c is Behaviour e && e.enabled && !woken.Contains(e)) woken.Add(e);
            });
            foreach (Behaviour b in woken) Call(b, "OnEnable");
        }

        internal static void Disabled(Behaviour b)
        {
            Call(b, "OnDisable");
            coroutines.RemoveAll(c => c.owner == b);
        }

        internal static void RunStarts()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (Behaviour b in Running())
                    if (!b.started && !b.destroyed && b.enabled && b.owner.activeInHierarchy)
                    {
                        b.started = any = true;
                        Call(b, "Start");
                    }
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void RunInvokes()
        {
            var due = invokes.FindAll(i => i.due <= Time.time + 1e-5f);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Invocation i in due)
            {
                if (!invokes.Contains(i)) continue;
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat >= 0f) i.due += Math.Max(i.repeat, 1e-4f);
                else invokes.Remove(i);
                MethodInfo m = FindMethod(i.target.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.target, i.method);
            }
        }

        // Runs a coroutine to its next yield and notes what it waits for.
        internal static void Advance(Coroutine c)
        {
            c.frame = frame;
            if (!c.routine.MoveNext())
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            c.waitingFor = c.routine.Current;
            if (c.waitingFor is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        internal static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.frame == frame || !coroutines.Contains(c)) continue;
                if (c.owner.destroyed || !c.owner.owner.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.waitingFor is WaitForSeconds && Time.time + 1e-5f < c.resumeAt) continue;
                if (c.waitingFor is Coroutine inner && !inner.done) continue;
                Advance(c);
            }
        }

        internal static void Schedule(Object obj, float t) { doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        internal static void EndOfFrame()
        {
            foreach (var pair in doomed.ToArray())
                if (pair.Value <= Time.time + 1e-5f)
                {
                    doomed.Remove(pair);
                    if (pair.Key is GameObject g) Kill(g);
                    else if (pair.Key is Component c && !c.destroyed)
                    {
                        // A removed component gets OnDisable but no OnDestroy.
                        if (c is Behaviour b && b.enabled && b.awoken && c.owner.activeInHierarchy) Disabled(b);
                        Forget(c);
                        c.owner.components.Remove(c);
                    }
                }
            if (levelToLoad != null) Load();
        }

        static void Forget(Component c)
        {
            c.destroyed = true;
            invokes.RemoveAll(i => i.target == c);
            coroutines.RemoveAll(r => r.owner == c);
        }

        internal static void Kill(GameObject root)
        {
            if (root.destroyed) return;
            // Only OnDisable is called on the way out; OnDestroy, which the engine sends to each
            // awoken script it destroys, is never called here.
            foreach (Behaviour b in ActiveBehaviours(root)) Disabled(b);
            if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
            Walk(root, g =>
            {
                g.destroyed = true;
                foreach (Component c in g.components) Forget(c);
            });
            RemoveTree(root);
        }

        internal static void RemoveTree(GameObject root) { Walk(root, g => objects.Remove(g)); }

        static void Load()
        {
            object level = levelToLoad;
            levelToLoad = null;
            int index = level is int i ? i : Array.IndexOf(Host.scenes, (string)level);
            if (index < 0 || index >= Host.scenes.Length) { Debug.LogError("Level '" + level + "' couldn't be loaded because it is not in the build list."); return; }
            foreach (GameObject g in Live().ToArray()) if (g.transform.parent == null && !g.kept) Kill(g);
            Application.loadedLevel = index;
            Application.loadedLevelName = Host.scenes[index];
            Debug.Log("== scene " + index + " \"" + Host.scenes[index] + "\" loaded");
            // No OnLevelWasLoaded message follows, where the engine sends one to the scripts after
            // a level loads.
            if (Host.buildScene != null) Host.Build(() => Host.buildScene(Host.scenes[index]));
        }

        // Instantiate: the copy of a whole hierarchy, references inside it pointing at the copies.
        internal static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, where Instantiate appends "(Clone)" to it.
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            Transform t = copy.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent != null) { parent.children.Add(t); t.parentTransform = parent; }
            map[source] = copy;
            map[source.transform] = t;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var clone = (Component)c.Copy();
                if (clone is Behaviour b) { b.awoken = false; b.started = false; }
                clone.Cloned();
                copy.Attach(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, t, map);
            return copy;
        }

        internal static void Remap(Dictionary<Object, Object> map)
        {
            foreach (Object o in new List<Object>(map.Values))
            {
                if (!(o is Component c) || o is Transform) continue;
                // Every instance field is remapped here, private and non-serialized ones too,
                // where Instantiate copies and remaps only serialized fields; a field holding a
                // List keeps pointing at the originals.
                for (Type type = c.GetType(); type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        if (value is Object inner && map.TryGetValue(inner, out Object mapped)) f.SetValue(c, mapped);
                        else if (value is Object[] array)
                        {
                            var fresh = (Object[])array.Clone();
                            for (int k = 0; k < fresh.Length; k++)
                                if (fresh[k] is Object e && map.TryGetValue(e, out Object m)) fresh[k] = m;
                            f.SetValue(c, fresh);
                        }
                    }
            }
        }
    }
}
