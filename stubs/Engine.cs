// Stand-in for the game engine (UnityEngine): the host's part, not the engine's API. The frame loop,
// the scene registry and loading, object lifetimes, coroutines and trigger checks, and what the host
// (example/) and the tests set and read. A plain stand-in; see ../shared/ENGINE.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Object> doomed = new List<Object>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly Dictionary<Rigidbody, HashSet<Collider>> inside = new Dictionary<Rigidbody, HashSet<Collider>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static float fixedTime;
        private static int frame;

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void RegisterResource(string name, Object asset) { Resources.assets[name] = asset; }
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetTouches(params Touch[] touches) { Input.touchArray = touches; }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        public static void SetKey(KeyCode key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
        public static bool QuitRequested { get { return Application.quitRequested; } }
        public static IEnumerable<KeyValuePair<string, string>> Preferences { get { return PlayerPrefs.All; } }
        public static IEnumerable<GameObject> ActiveObjects { get { return objects.FindAll(go => go.activeInHierarchy); } }

        public static void LoadScene(string name)
        {
            Application.pendingLevel = null;
            Load(name);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / 0.02f); i++) Frame();
        }

        // One frame of 0.02 s of real time.
        public static void Frame()
        {
            frame++;
            float dt = 0.02f * Time.timeScale;
            Time.realtimeSinceStartup += 0.02f;
            Time.time += dt;
            StartPending();
            fixedTime += dt;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                CallAll("FixedUpdate");
                CheckTriggers();
                StartPending();
            }
            Time.deltaTime = dt;
            CallAll("Update");
            RunCoroutines();
            CallAll("LateUpdate");
            DestroyDoomed();
            if (Application.pendingLevel != null) LoadScene(Application.pendingLevel);
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationPause", true, paused);
        }

        // The game ends (every object is destroyed, with its callbacks) and the engine is as new.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) DestroyNow(go);
            DestroyDoomed();
            objects.Clear();
            scenes.Clear();
            doomed.Clear();
            coroutines.Clear();
            inside.Clear();
            Resources.assets.Clear();
            Input.touchArray = new Touch[0];
            Input.axes.Clear();
            Input.keys.Clear();
            Input.acceleration = Vector3.zero;
            Time.timeScale = 1;
            Time.time = Time.levelLoadTime = Time.realtimeSinceStartup = Time.deltaTime = fixedTime = 0;
            SetScreen(1280, 720);
            Application.loadedLevelName = "";
            Application.pendingLevel = null;
            Application.quitRequested = false;
            PlayerPrefs.Forget();
            AudioListener.pause = false;
            RenderSettings.Reset();
        }

        private static void Load(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            DestroyDoomed();
            Application.loadedLevelName = name;
            Time.levelLoadTime = Time.time;
            RenderSettings.Reset();
            // A name with no registered scene still clears the current scene and leaves an empty
            // one named after it, whereas Unity logs an error for a level it cannot load and keeps
            // the scene it has.
            if (scenes.TryGetValue(name, out Action build))
            {
                building = true;
                try { build(); }
                finally { building = false; }
            }
            foreach (GameObject go in objects.ToArray()) WakeObject(go);
            DestroyDoomed();
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        private static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.started && mb.enabled && mb.gameObject.activeInHierarchy; }

        private static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (Running(mb)) Call(mb, name, false, null);
        }

        private static void StartPending()
        {
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour mb in Behaviours())
                    if (!mb.started && mb.live && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                    {
                        mb.started = any = true;
                        Call(mb, "Start", false, null);
                    }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, bool withValue)
        {
            string key = type.FullName + ":" + name + ":" + withValue;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == (withValue ? 1 : 0)))
                        found = m;
            return methods[key] = found;
        }

        // Calls the method if the behaviour has it; one that returns IEnumerator runs as a coroutine.
        internal static bool Call(MonoBehaviour mb, string name, bool withValue, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, withValue);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                string at = (inner.StackTrace ?? "").Split('\n')[0].Trim();
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + at + ")");
            }
            return true;
        }

        internal static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", false, null);
                Call(mb, "Main", false, null);
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            mb.live = true;
            Call(mb, "OnEnable", false, null);
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable", false, null);
        }

        private static List<GameObject> Hierarchy(GameObject root)
        {
            List<GameObject> list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform child in list[i].transform.children) list.Add(child.gameObject);
            return list;
        }

        // Called after an object is switched on: its newly active part gets Awake and OnEnable.
        internal static void Activate(GameObject go)
        {
            if (building) return;
            foreach (GameObject o in Hierarchy(go)) WakeObject(o);
        }

        // Called before an object is switched off: its active part gets OnDisable.
        internal static void Deactivate(GameObject go)
        {
            if (building) return;
            foreach (GameObject o in Hierarchy(go))
                if (o.activeInHierarchy)
                    foreach (Component c in o.components.ToArray())
                        if (c is MonoBehaviour mb) Disable(mb);
        }

        internal static void Destroy(Object obj)
        {
            if (obj && !doomed.Contains(obj)) doomed.Add(obj);
        }

        private static void DestroyDoomed()
        {
            while (doomed.Count > 0)
            {
                Object[] now = doomed.ToArray();
                doomed.Clear();
                foreach (Object obj in now) DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component component && !(obj is Transform))
            {
                if (component is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Call(mb, "OnDestroy", false, null);
                }
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject go = obj as GameObject ?? (obj as Transform)?.gameObject;
            if (go == null)
            {
                obj.destroyed = true;
                return;
            }
            List<GameObject> all = Hierarchy(go);
            Deactivate(go);
            foreach (GameObject o in all)
                foreach (Component c in o.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy", false, null);
            foreach (GameObject o in all)
            {
                o.destroyed = true;
                foreach (Component c in o.components) c.destroyed = true;
                objects.Remove(o);
            }
            go.transform.parent?.children.Remove(go.transform);
        }

        internal static Object Clone(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!(original is GameObject) && !(original is Component))
            {
                Object copy = original.Copy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(source, null, map);
            root.name = source.name + "(Clone)";
            root.transform.localPosition = placed ? position : source.transform.position;
            root.transform.localRotation = placed ? rotation : source.transform.rotation;
            foreach (Object copy in map.Values)
            {
                if (!(copy is Component) || copy is Transform) continue;
                for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(copy) is Object v && map.TryGetValue(v, out Object mapped))
                            f.SetValue(copy, mapped);
            }
            if (root.activeInHierarchy) Activate(root);
            return original is GameObject ? root : map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, activeFlag = source.activeFlag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.Attach(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component cc = (Component)c.Copy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) mb.awoken = mb.started = mb.live = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            if (Step(co)) coroutines.Add(co);
            return co;
        }

        // Runs the routine to its next yield; false when it has ended.
        private static bool Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) return false;
            co.resumeFrame = frame + 1;
            // Any yield other than WaitForSeconds, including a nested coroutine or
            // WaitForFixedUpdate, resumes on the next frame after Update, whereas Unity waits for
            // a yielded coroutine to finish and resumes WaitForFixedUpdate after the physics step.
            co.resumeAt = co.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds - 1e-4f : 0;
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
                else if (frame >= co.resumeFrame && Time.time >= co.resumeAt && !Step(co)) coroutines.Remove(co);
            }
        }

        /// <summary>
        /// Collisions between solid colliders are never reported in this stub; only a rigidbody
        /// entering or leaving a trigger collider produces a message, and Unity would also send
        /// OnCollisionEnter and its kin.
        /// </summary>
        private static void CheckTriggers()
        {
            List<Collider> triggers = new List<Collider>();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                    {
                        if (c is Collider box && box.isTrigger) triggers.Add(box);
                        if (c is Rigidbody rb) bodies.Add(rb);
                    }
            foreach (Rigidbody rb in bodies)
            {
                if (!inside.TryGetValue(rb, out HashSet<Collider> set)) inside[rb] = set = new HashSet<Collider>();
                foreach (Collider box in triggers)
                {
                    // A handler below may switch the body's object off, and then the remaining
                    // triggers are not checked for it in this step.
                    if (!rb.gameObject.activeInHierarchy) break;
                    // A body counts as inside when its transform's position lies in the trigger, a
                    // single point, whereas Unity tests the overlap of the body's colliders with
                    // the trigger.
                    bool now = box.Contains(rb.transform.position);
                    if (now == set.Contains(box)) continue;
                    if (now) set.Add(box); else set.Remove(box);
                    foreach (Component c in rb.gameObject.components.ToArray())
                        if (c is MonoBehaviour mb) Call(mb, now ? "OnTriggerEnter" : "OnTriggerExit", true, box);
                }
            }
        }
    }
}
