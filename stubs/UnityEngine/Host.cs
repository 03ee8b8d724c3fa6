// Stand-in for the Unity 4 engine (UnityEngine): Host does what the Unity editor and player do around the scripts
// (scenes, prefabs, the frame loop, device input) and records what the game logs, draws, opens and plays.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public class Drawing { public string kind, text; public Rect rect; public override string ToString() { return kind + " " + rect + " " + text; } }
        internal class Invocation { public MonoBehaviour target; public string method; public float at, repeat; }

        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        public static Dictionary<string, Object> Prefabs = new Dictionary<string, Object>();
        public static List<string> Loaded = new List<string>(), Log = new List<string>(), Errors = new List<string>(), OpenedUrls = new List<string>(), Played = new List<string>();
        public static List<Drawing> Drawn = new List<Drawing>();
        public static bool Echo;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();
        internal static bool building, buildingAsset;
        internal static string pendingLevel;
        static GameObject pressed;

        public static void Reset()
        {
            foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
            objects.Clear(); pendingDestroy.Clear(); invokes.Clear(); delayed.Clear();
            Scenes.Clear(); Prefabs.Clear(); Loaded.Clear(); Log.Clear(); Errors.Clear(); OpenedUrls.Clear(); Played.Clear(); Drawn.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            Input.Clear();
            GUI.matrix = Matrix4x4.identity; GUI.skin = null; GUI.color = Color.white;
            AudioListener.volume = 1;
            Application.loadedLevelName = "";
            GoogleIABManager.Reset(); UnityEngine.Advertisements.Advertisement.isInitialized = false;
            pendingLevel = null; building = buildingAsset = false; pressed = null;
        }

        /// A prefab (under a Resources path, if any): the objects that build makes stay out of the scene until Instantiate clones them.
        public static GameObject Prefab(string path, Func<GameObject> build)
        {
            buildingAsset = true;
            try { GameObject go = build(); if (path != null) Prefabs[path] = go; return go; }
            finally { buildingAsset = false; }
        }

        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.Where(g => !g.transform.root.gameObject.keep).ToList()) DestroyNow(g);
            Action build;
            building = true;
            int first = objects.Count;
            try
            {
                if (Scenes.TryGetValue(name, out build))
                {
                    Application.loadedLevelName = Scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
                    build();
                }
                else
                {
                    // An unknown level loads an empty scene and only logs a message, whereas Unity
                    // logs an error for a level missing from the build settings and loads nothing.
                    Application.loadedLevelName = name;
                    Debug.Log("Level '" + name + "' has no scene data: an empty scene is loaded");
                }
            }
            finally { building = false; }
            Loaded.Add(Application.loadedLevelName);
            if (Echo) Console.WriteLine("== scene " + Application.loadedLevelName);
            foreach (GameObject g in objects.Skip(first).ToList())
                if (g.activeInHierarchy)
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Awaken(b);
        }

        public static void Frame(float seconds = 0.02f)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            LoadPending();
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
                if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start", null, false);
                }
            // FixedUpdate runs exactly once per frame, however long the frame is. Unity runs it as
            // many times as its fixed timestep fits into the frame, so Frame(0.1f) gives one call
            // here against about five in Unity with the default 0.02 s step.
            if (Time.timeScale > 0) foreach (MonoBehaviour b in Live().ToList()) if (Runs(b)) Call(b, "FixedUpdate", null, false);
            MouseEvents();
            foreach (MonoBehaviour b in Live().ToList()) if (Runs(b)) Call(b, "Update", null, false);
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).ToList())
            {
                if (i.target.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                if (!Call(i.target, i.method, null, false)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (var d in delayed.Where(d => d.Key <= Time.time).ToList()) { delayed.Remove(d); d.Value(); }
            foreach (MonoBehaviour b in Live().ToList())
                foreach (Coroutine c in b.coroutines.ToList())
                    if (!c.done && b.gameObject.activeInHierarchy && Ready(c)) Step(c);
            Drawn.Clear();
            // OnGUI is called once per frame, only to record drawing. Unity calls it several times
            // per frame: once for layout and once for each event, repaint included.
            foreach (MonoBehaviour b in Live().ToList()) if (Runs(b)) Call(b, "OnGUI", null, false);
            foreach (Object o in pendingDestroy.Where(o => o.destroyAt <= Time.time).ToList())
            {
                pendingDestroy.Remove(o);
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o is Component && !o.destroyed) DestroyComponent((Component)o);
            }
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingLevel == null) return;
            string level = pendingLevel;
            pendingLevel = null;
            LoadScene(level);
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += 0.02f) Frame(0.02f);
        }

        public static void Click(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.held.Add(KeyCode.Mouse0);
            Frame();
            Input.held.Remove(KeyCode.Mouse0);
            Frame();
        }
        public static void Hold(KeyCode key) { Input.held.Add(key); }
        public static void Release(KeyCode key) { Input.held.Remove(key); }
        public static void MoveMouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        /// A touch for the next frame.
        public static void Touch(int fingerId, TouchPhase phase, Vector2 position)
        {
            Input.nextTouches.Add(new Touch { fingerId = fingerId, phase = phase, position = position });
        }

        public static void Trigger(GameObject mover, GameObject zone)
        {
            Send(zone, "OnTriggerEnter", mover.collider);
            Send(mover, "OnTriggerEnter", zone.collider);
        }
        public static void Collide(GameObject a, GameObject b, Vector3 relativeVelocity)
        {
            Send(a, "OnCollisionEnter", new Collision(b, a, relativeVelocity));
            Send(b, "OnCollisionEnter", new Collision(a, b, relativeVelocity));
        }
        public static void Uncollide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionExit", new Collision(b, a, Vector3.zero));
            Send(b, "OnCollisionExit", new Collision(a, b, Vector3.zero));
        }

        public static List<string> Texts() { return Drawn.Where(d => !string.IsNullOrEmpty(d.text)).Select(d => d.text).ToList(); }

        static void Send(GameObject g, string message, object arg)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                if (b.enabled) Call(b, message, arg, true);
        }

        static IEnumerable<MonoBehaviour> Live() { return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()); }
        static bool Runs(MonoBehaviour b) { return !b.destroyed && b.started && b.enabled && b.gameObject.activeInHierarchy; }

        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                pressed = ObjectUnderMouse();
                if (pressed != null) Send(pressed, "OnMouseDown", null);
            }
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                Send(pressed, "OnMouseUp", null);
                pressed = null;
            }
        }

        static GameObject ObjectUnderMouse()
        {
            GUITexture top = objects.Where(g => g.activeInHierarchy).Select(g => g.guiTexture)
                .Where(t => t != null && t.enabled && t.HitTest(Input.mousePosition)).OrderByDescending(t => t.transform.position.z).FirstOrDefault();
            if (top != null) return top.gameObject;
            Camera cam = Camera.main;
            RaycastHit hit;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit)) return hit.collider.gameObject;
            return null;
        }

        internal static void Delay(Component owner, float seconds, Action action)
        {
            delayed.Add(new KeyValuePair<float, Action>(Time.time + seconds, () => { if (owner) action(); }));
        }

        internal static IEnumerable<GameObject> Hierarchy(GameObject g)
        {
            yield return g;
            foreach (Transform c in g.transform.children.ToList())
                foreach (GameObject d in Hierarchy(c.gameObject)) yield return d;
        }

        internal static void Awaken(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Awake", null, false);
            if (b.enabled) Call(b, "OnEnable", null, false);
        }

        internal static void Activated(GameObject g)
        {
            if (building || g.asset) return;
            foreach (GameObject d in Hierarchy(g).Where(d => d.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>().ToList())
                    if (!b.awoken) Awaken(b);
                    else if (b.enabled) Call(b, "OnEnable", null, false);
        }

        internal static void Deactivated(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                foreach (Coroutine c in b.coroutines) c.done = true;
                b.coroutines.Clear();
                if (b.enabled && b.awoken) Call(b, "OnDisable", null, false);
            }
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            foreach (GameObject d in Hierarchy(g).ToList())
            {
                if (d.activeInHierarchy) Deactivated(d);
                foreach (Component c in d.components) { c.destroyed = true; if (c is MonoBehaviour) ((MonoBehaviour)c).coroutines.Clear(); }
                d.destroyed = true;
                objects.Remove(d);
            }
            invokes.RemoveAll(i => i.target.destroyed);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
        }

        static void DestroyComponent(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null)
            {
                b.coroutines.Clear();
                if (b.enabled && b.awoken && b.gameObject.activeInHierarchy) Call(b, "OnDisable", null, false);
                invokes.RemoveAll(i => i.target == b);
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<object, object>();
            bool wasAsset = buildingAsset;
            buildingAsset = false;
            GameObject clone = Copy(original, null, map);
            buildingAsset = wasAsset;
            clone.name = original.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform))
                    foreach (FieldInfo f in Fields(pair.Key.GetType())) f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
            if (!building)
                foreach (GameObject g in Hierarchy(clone).Where(g => g.activeInHierarchy).ToList())
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Awaken(b);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map)
        {
            var g = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = g;
            map[original.transform] = g.transform;
            if (parent != null) g.transform.parent = parent;
            g.transform.localPosition = original.transform.localPosition;
            g.transform.localRotation = original.transform.localRotation;
            g.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in original.transform.children) Copy(child.gameObject, g.transform, map);
            return g;
        }

        // A field's value in the clone: references into the original point into the clone; arrays and serializable
        // classes are copied as Unity serializes them.
        static object CopyValue(object v, Dictionary<object, object> map)
        {
            object m;
            if (v == null) return null;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            var array = v as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            Type t = v.GetType();
            // Types from the core library, such as List<T>, come back as the same reference, so a
            // clone shares such a list with its original. Unity's Instantiate serializes lists and
            // gives the clone its own copy.
            if (!t.IsClass || !t.IsSerializable || t.Assembly == typeof(string).Assembly) return v;
            object o = Activator.CreateInstance(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(o, CopyValue(f.GetValue(v), map));
            return o;
        }

        // What Instantiate copies: a script's public fields, an engine component's own state.
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            // For a script type from another assembly, only public fields are copied. A private
            // field marked for serialization stays at its default in the clone, and a public field
            // marked NonSerialized is still copied; both differ from Unity.
            for (; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.IsPublic || t.Assembly == typeof(Host).Assembly) yield return f;
        }

        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return methods[key] = m;
        }

        /// Calls a script message by name; true when the script has it.
        internal static bool Call(MonoBehaviour b, string name, object arg, bool withArg)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            if (withArg && arg != null && ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(arg)) return false;
            try
            {
                object r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
                var e = r as IEnumerator;
                if (e != null) Start(b, e, name);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return true;
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, name = name };
            c.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                c.done = true;
                return c;
            }
            owner.coroutines.Add(c);
            Step(c);
            return c;
        }

        class Until { public float time; }
        class NextFrame { public int frame; }

        static bool Ready(Coroutine c)
        {
            object w = c.waitFor;
            if (w is NextFrame) return Time.frameCount > ((NextFrame)w).frame;
            if (w is Until) return Time.time >= ((Until)w).time - 1e-5f;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            return true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; break; }
                IEnumerator e = c.stack.Peek();
                bool moved;
                try { moved = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.done = true; break; }
                if (!moved) { c.stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) c.waitFor = new Until { time = Time.time + ((WaitForSeconds)y).seconds };
                else if (y is WWW || y is Coroutine) c.waitFor = y;
                else c.waitFor = new NextFrame { frame = Time.frameCount };
                return;
            }
            c.owner.coroutines.Remove(c);
        }
    }
}
