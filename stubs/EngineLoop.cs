// Stand-in for Unity's player loop: runs one frame of a fixed step at a time, calling Awake, Start
// before the first Update, and Update on active components, then due Invokes, coroutines, DOTween's
// tweens and the layout groups. The host and the tests drive it; Reset empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        public static float Step = 0.01f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double now;

        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToList(); }
        }

        /// <summary>
        /// Destroys every object and forgets every pending call, so that a new scene can be built.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject root in roots.ToList())
            {
                Object.Destroy(root);
            }
            invokes.Clear();
            coroutines.Clear();
            DG.Tweening.Tweener.all.Clear();
            now = 0;
        }

        public static void Frame()
        {
            now += Step;
            // deltaTime is the fixed Step each frame, 0.01 unless changed, where Unity gives each
            // frame's real length.
            Time.deltaTime = Step;
            List<MonoBehaviour> behaviours = roots.ToList().SelectMany(r => r.GetComponentsInChildren<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started && Runs(b)))
            {
                Call(b, "Update");
            }
            foreach (Invocation i in invokes.Where(i => i.due <= now + 1e-6).ToList())
            {
                invokes.Remove(i);
                if (!i.target.destroyed)
                {
                    Call(i.target, i.method);
                }
            }
            foreach (Coroutine c in coroutines.Where(c => c.resumeAt <= now + 1e-6).ToList())
            {
                coroutines.Remove(c);
                if (c.owner.gameObject.activeInHierarchy)
                {
                    Resume(c);
                }
            }
            DG.Tweening.Tweener.UpdateAll(Step);
            foreach (UI.LayoutGroup group in roots.ToList().SelectMany(r => r.GetComponentsInChildren<UI.LayoutGroup>()))
            {
                group.Layout();
            }
            Input.keysDown.Clear();
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// Calls Awake once on each component of an object that has become active.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        static void Call(MonoBehaviour b, string name)
        {
            MethodInfo m;
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                {
                    m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = m;
            }
            try
            {
                // A Start or Update that returns IEnumerator is called but its enumerator is
                // dropped, so its body never runs; Unity runs such a Start as a coroutine.
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                return;
            }
            var wait = c.routine.Current as WaitForSeconds;
            // Every yield other than WaitForSeconds resumes one Step later, a yielded coroutine
            // included; Unity waits for a yielded coroutine to finish.
            c.resumeAt = now + (wait != null ? wait.seconds : Step);
            coroutines.Add(c);
        }
    }
}
