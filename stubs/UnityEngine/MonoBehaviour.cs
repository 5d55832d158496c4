// Stand-in of the Unity engine's MonoBehaviour and the frame loop that the engine runs: the host
// calls Engine.RunFrame once a frame, and Engine.PressKey for a key that the player presses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        // Runs the named IEnumerator method up to its first yield, then on in the frames after.
        public void StartCoroutine(string methodName)
        {
            Engine.Resume(new Engine.Routine { owner = this, steps = (IEnumerator)Engine.Call(this, methodName) });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wakeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static int frameCount;

        // Reads as Input.GetKeyDown in the next frame only.
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void RunFrame()
        {
            frameCount++;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            // Awake runs here in the next RunFrame, even on an inactive object; in Unity it runs
            // during AddComponent on an active object and waits for activation on an inactive one.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken)) {
                if (!behaviour.gameObject.destroyed) {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started)) {
                if (Live(behaviour)) {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours()) {
                if (Live(behaviour)) {
                    Call(behaviour, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray()) {
                if (Time.time >= routine.wakeAt) {
                    routines.Remove(routine);
                    if (!routine.owner.gameObject.destroyed) {
                        Resume(routine);
                    }
                }
            }
        }

        internal static void Resume(Routine routine)
        {
            if (routine.steps.MoveNext()) {
                WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
                routine.wakeAt = Time.time + (wait != null ? wait.seconds : 0f);
                routines.Add(routine);
            }
        }

        internal static object Call(MonoBehaviour behaviour, string methodName)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method == null ? null : method.Invoke(behaviour, null);
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return GameObject.all.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second, so time is the frame count over 60; in Unity both
        /// follow real frame timing.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return Engine.frameCount / 60f; } }
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.down.Contains(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
