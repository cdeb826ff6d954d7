// Stand-in for Unity's player loop: the part of the engine that calls the scripts. Not the real engine.
// It sends the messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, triggers, OnMouseDown)
// by reflection to the private methods the scripts declare, runs coroutines and Invoke on simulated
// time, and destroys objects at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // ---- host hooks: what Unity itself would do; tests and the example call these ----

        /// <summary>Length of one simulated frame in seconds.</summary>
        public static float FrameTime = 1f / 60f;

        /// <summary>Exceptions the scripts threw; Unity logs them and goes on, and so does the loop.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Runs one frame of the player loop.</summary>
        public static void Frame() => Frame(FrameTime);
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Physics2D.CheckTriggers();
            var behaviours = GameObject.Scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in behaviours.Where(Runs).Where(b => !b.started))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (var b in behaviours.Where(b => b.started && Runs(b))) Send(b, "Update");
            ResumeCoroutines();
            RunInvokes();
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (var b in behaviours.Where(b => b.started && Runs(b))) Send(b, "LateUpdate");
            RunDestroys();
            Input.EndFrame();
            UnityEngine.InputSystem.InputSystem.EndFrame();
        }

        /// <summary>Runs frames until the given simulated time has passed.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 1e-5f;
            do Frame(); while (Time.time < end);
        }

        /// <summary>A mouse click on the object's collider: sends OnMouseDown to its scripts.</summary>
        public static void Click(GameObject target)
        {
            if (target.GetComponent<Collider2D>() == null && target.GetComponent<Collider>() == null) return;
            foreach (var b in target.components.OfType<MonoBehaviour>().Where(Runs).ToArray()) Send(b, "OnMouseDown");
        }

        /// <summary>
        /// Makes a prefab of an object built inactive: an asset outside the scene, active as Unity's
        /// prefabs are, that Instantiate copies into the scene.
        /// </summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var g in root.Subtree().ToArray()) GameObject.Scene.Remove(g);
            root.MakeAsset();
            return root;
        }

        /// <summary>Empties the scene and every stand-in's state, as a new run of the game would.</summary>
        public static void Reset()
        {
            foreach (var g in GameObject.Scene) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
            GameObject.Scene.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            UnityEngine.InputSystem.InputSystem.Reset();
            Physics2D.Reset();
            EventSystems.EventSystem.current = null;
            Application.OpenedURLs.Clear();
            DG.Tweening.DOTween.Clear();
            Naninovel.Engine.Reset();
            Steamworks.SteamUserStats.Reset();
        }

        // ---- the loop's own work ----

        static bool Runs(Behaviour b) => !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;

        static readonly Dictionary<(Type, string, int), MethodInfo> messages = new Dictionary<(Type, string, int), MethodInfo>();

        internal static object Send(Component target, string message, params object[] args)
        {
            var key = (target.GetType(), message, args.Length);
            if (!messages.TryGetValue(key, out var method))
            {
                for (var type = target.GetType(); type != null && method == null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                messages[key] = method;
            }
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); return null; }
        }

        internal static void Log(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        internal static void Wake(Component component)
        {
            if (!(component is Behaviour b)) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void Activate(GameObject root)
        {
            foreach (var g in root.Subtree().Where(g => g.activeInHierarchy).ToArray())
                foreach (var c in g.components.ToArray())
                    if (g.activeInHierarchy) Wake(c);
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var g in ActiveBelow(root).ToArray())
            {
                foreach (var b in g.components.OfType<Behaviour>().Where(b => b.enabled && b.awoken).ToArray()) Send(b, "OnDisable");
                StopCoroutines(c => c.owner.gameObject == g);
            }
        }

        // The objects that were active under an object that has just been switched off.
        static IEnumerable<GameObject> ActiveBelow(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform)
                if (child.gameObject.activeSelf)
                    foreach (var g in ActiveBelow(child.gameObject)) yield return g;
        }

        // Coroutines
        static readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{owner.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the routine to its next yield: WaitForSeconds waits simulated time, anything else a frame.
        static void Step(Coroutine c)
        {
            bool moved;
            try { moved = c.routine.MoveNext(); }
            catch (Exception e) { Log(e); Finish(c); return; }
            if (!moved) { Finish(c); return; }
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
            c.yieldFrame = Time.frameCount;
        }

        static void Finish(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(which).ToArray()) Finish(c);
        }

        static void ResumeCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done || c.yieldFrame >= Time.frameCount) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Finish(c); continue; }
                if (Time.time >= c.resumeAt - 1e-5f) Step(c);
            }
        }

        // Invoke and InvokeRepeating
        class Invocation { public Object owner; public string method; public Action action; public float at, repeat; }
        static readonly List<Invocation> invokes = new List<Invocation>();

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat) =>
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });

        internal static void After(Object owner, float delay, Action action) =>
            invokes.Add(new Invocation { owner = owner, action = action, at = Time.time + delay, repeat = -1f });

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.at - 1e-5f) continue;
                if (i.repeat > 0) i.at += i.repeat;
                else invokes.Remove(i);
                if (i.action != null) i.action();
                else Send((Component)i.owner, i.method);
            }
        }

        // Destroy
        static readonly List<(Object target, float at)> destroys = new List<(Object, float)>();

        internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((target, Time.time + delay));

        static void RunDestroys()
        {
            foreach (var d in destroys.ToArray())
            {
                if (Time.time < d.at - 1e-5f) continue;
                destroys.Remove(d);
                if (d.target.destroyed) continue;
                if (d.target is GameObject g) DestroyNow(g);
                else if (d.target is Component c && !(c is Transform))
                {
                    if (c is Behaviour b && Runs(b)) Send(b, "OnDisable");
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                    StopCoroutines(x => x.owner == (object)c);
                }
            }
        }

        static void DestroyNow(GameObject root)
        {
            if (root.activeInHierarchy) Deactivate(root);
            foreach (var g in root.Subtree().ToArray())
            {
                StopCoroutines(c => c.owner.gameObject == g);
                foreach (var b in g.components.OfType<Behaviour>().Where(b => b.awoken).ToArray()) Send(b, "OnDestroy");
                g.components.ForEach(c => c.destroyed = true);
                g.destroyed = true;
                GameObject.Scene.Remove(g);
            }
            root.transform.parent?.RemoveChild(root.transform);
        }
    }
}
