// Stand-in for the Unity engine's player loop: fixed frames of game time that run Awake, Start,
// Update, coroutines and Invoke timers. The player (stubs/Player) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives Unity-like frames on a fixed 0.02-second step. Each Step runs Start for behaviours
    /// not yet started, then Update, then coroutines that are due, then due Invoke calls, then
    /// coroutines waiting for the end of the frame. Run turns seconds into a frame count, so Run(1)
    /// gives 50 frames, and it stops early once Application.Quit is called. Methods are found by
    /// name through reflection and cached. Exceptions from scripts are added to Errors, and the
    /// frame goes on.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        static int frame;

        /// <summary>Errors that scripts threw; Unity logs them and goes on, and so does the stand-in.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IEnumerable<GameObject> Roots { get { return roots.ToList(); } }

        public static void Reset()
        {
            foreach (GameObject root in roots.ToList()) Object.Destroy(root);
            routines.Clear();
            invokes.Clear();
            Errors.Clear();
            time = 0;
            Resources.Clear();
            PlayerPrefs.Reload();
            Input.Reset();
            Application.platform = RuntimePlatform.Android;
            Application.isQuitting = false;
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !Application.isQuitting; frames--) Step();
        }

        public static void Step()
        {
            frame++;
            time += FrameTime;
            Input.BeginFrame();
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject root in roots.ToList()) Collect(root, behaviours);
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs).Where(b => !b.started))
            {
                behaviour.started = true;
                CallByName(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(Runs)) CallByName(behaviour, "Update");
            foreach (Coroutine routine in routines.ToList().Where(r => !r.endOfFrame && r.waitFrame < frame && time + 1e-6 >= r.wakeAt)) Advance(routine);
            foreach (var due in invokes.Where(i => time + 1e-6 >= i.at).ToList())
            {
                invokes.Remove(due);
                if (due.owner != null) CallByName(due.owner, due.method);
            }
            foreach (Coroutine routine in routines.ToList().Where(r => r.endOfFrame)) Advance(routine);
            routines.RemoveAll(r => r.done);
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Collect(GameObject go, List<MonoBehaviour> behaviours)
        {
            if (!go.activeSelf || go.isAsset) return;
            behaviours.AddRange(go.components.OfType<MonoBehaviour>());
            foreach (Transform child in go.transform.children.ToList()) Collect(child.gameObject, behaviours);
        }

        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                behaviour.awoken = true;
                CallByName(behaviour, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Activate(child.gameObject);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                coroutine.done = true;
                return coroutine;
            }
            coroutine.stack.Push(routine);
            routines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        static void Advance(Coroutine routine)
        {
            routine.endOfFrame = false;
            while (!routine.done)
            {
                IEnumerator top = routine.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    routine.done = true;
                    return;
                }
                if (!more)
                {
                    routine.stack.Pop();
                    routine.done = routine.stack.Count == 0;
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    routine.stack.Push(nested);
                    continue;
                }
                routine.waitFrame = frame;
                // Waits are measured in this fixed game time, so WaitForSeconds(0.5f) resumes on
                // the 25th frame after the yield.
                routine.wakeAt = current is WaitForSeconds wait ? time + wait.seconds : 0;
                routine.endOfFrame = current is WaitForEndOfFrame;
                return;
            }
        }

        internal static void StopInactiveRoutines()
        {
            foreach (Coroutine routine in routines.Where(r => r.owner == null || !r.owner.gameObject.activeInHierarchy)) routine.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, time + delay));
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            return method;
        }

        internal static void CallByName(object target, string name)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method != null) Call(target, method, null);
        }

        internal static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int waitFrame;
        internal double wakeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}
