// Stand-in for the Unity engine's player loop: scenes, Awake/OnEnable/Start/Update/LateUpdate,
// Invoke and coroutines on scaled time, LoadLevel at the end of the frame, and messages found by
// name. The host fills `scenes` with a builder for each scene, in build order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        class Timer { public MonoBehaviour owner; public string method; public IEnumerator routine; public double due; public float repeat; public int frame; }

        public static readonly List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        /// <summary>
        /// Every frame advances a fixed 1/30 s times Time.timeScale, unlike Unity, where deltaTime
        /// is the measured length of the last frame.
        /// </summary>
        public const float frameTime = 1f / 30;
        public static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static int building, frame, pending = -1;
        internal static double time;
        internal static int loadedLevel = -1;

        /// <summary>A fresh engine: every object destroyed, time and input cleared, no scene loaded.</summary>
        public static void Reset()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            timers.Clear();
            time = 0;
            frame = 0;
            pending = -1;
            loadedLevel = -1;
            Time.timeScale = 1;
            Application.quit = false;
            Input.Clear();
            Input.mousePosition = Vector3.zero;
        }

        /// <summary>Builds the objects that `build` makes, then wakes them all at once.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            foreach (var o in objects.ToList()) Wake(o);
        }

        internal static void Wake(GameObject go)
        {
            if (building > 0 || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<Behaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Send(b, "Awake");
                // This stub sends OnEnable to every newly awoken behaviour, even a disabled one,
                // unlike Unity, which calls OnEnable only on enabled components.
                Send(b, "OnEnable");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>Loads a scene at once: the first scene, or the one that LoadLevel asked for.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects.Where(o => !o.kept && o.transform.parent is null).ToList()) Object.Destroy(o);
            loadedLevel = index;
            Build(scenes[index].build);
            if (frame > 0)
                foreach (var b in Live()) Send(b, "OnLevelWasLoaded", index);
        }

        internal static void Request(int index) { pending = index; }

        internal static void Request(string name)
        {
            var index = scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else pending = index;
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList();
        }

        /// <summary>One frame: Start, Update, invokes and coroutines, LateUpdate, then a requested load; true when it loaded one.</summary>
        public static bool Frame()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Live().Where(b => !b.started && b.awoken))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Live().Where(b => b.started && b.enabled && b.gameObject.activeInHierarchy)) Send(b, "Update");
            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t)) continue;
                if (t.owner.destroyed || (t.routine != null && !t.owner.gameObject.activeInHierarchy)) timers.Remove(t);
                else if (t.frame < frame && t.due <= time)
                {
                    if (t.routine != null) Step(t);
                    else
                    {
                        if (t.repeat > 0) t.due += t.repeat; else timers.Remove(t);
                        Send(t.owner, t.method);
                    }
                }
            }
            foreach (var b in Live().Where(b => b.started)) Send(b, "LateUpdate");
            Input.Clear();
            if (pending >= 0)
            {
                var index = pending;
                pending = -1;
                Load(index);
                return true;
            }
            return false;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, due = time + delay, repeat = repeat, frame = -1 });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            var t = new Timer { owner = owner, routine = routine };
            timers.Add(t);
            Step(t);
        }

        static void Step(Timer t)
        {
            try
            {
                if (!t.routine.MoveNext()) { timers.Remove(t); return; }
            }
            catch (Exception e)
            {
                timers.Remove(t);
                Debug.LogError(e.GetType().Name + ": " + e.Message);
                return;
            }
            // Here any yielded value other than WaitForSeconds, a nested coroutine included,
            // resumes on the next frame, whereas Unity waits for a yielded coroutine to finish.
            var wait = t.routine.Current as WaitForSeconds;
            t.due = time + (wait != null ? wait.seconds : 0);
            t.frame = wait != null ? -1 : frame;
        }

        /// <summary>Calls the named method, private or public, that takes these arguments, as Unity's messages do.</summary>
        public static bool Send(Component target, string method, params object[] args)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try { m.Invoke(target, args); }
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
                return true;
            }
            return false;
        }
    }
}
