// Plain stand-in for the Unity engine: the frame loop. This class is the stand-in's own, not
// Unity's: the host calls Frame, and reads the live objects through Objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        internal static readonly List<(float due, Object target)> destroys = new List<(float, Object)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();

        public static IReadOnlyList<GameObject> Objects => GameObject.live;

        /// <summary>
        /// One frame, as Unity runs it: Start on scripts that have not started, Update on every live
        /// script, the invokes and delayed destroys that fall due, then the coroutines and the scene
        /// being loaded.
        /// </summary>
        public static void Frame()
        {
            Time.frame++;
            scripts.RemoveAll(s => !s);
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s && !s.started)
                {
                    s.started = true;
                    Call(s, "Start");
                }
            foreach (MonoBehaviour s in scripts.ToArray())
                if (s && s.started)
                    Call(s, "Update");
            var due = invokes.FindAll(i => i.due <= Time.time);
            invokes.RemoveAll(i => i.due <= Time.time);
            foreach (var i in due)
                if (i.target)
                    Call(i.target, i.method);
            foreach (var d in destroys.FindAll(d => d.due <= Time.time))
                Object.Destroy(d.target);
            destroys.RemoveAll(d => d.due <= Time.time);
            foreach (var c in coroutines.ToArray())
                if (!c.owner || !c.routine.MoveNext())
                    coroutines.Remove(c);
            SceneManagement.SceneManager.Step();
        }

        static void Call(MonoBehaviour target, string method)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity, a script's exception is logged and the frame goes on.
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
