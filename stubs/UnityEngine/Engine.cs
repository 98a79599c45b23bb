// Stand-in for the Unity engine's player loop: holds the scene's objects and runs them one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static List<Routine> routines = new List<Routine>();
        internal static List<Routine> repeats = new List<Routine>();
        internal static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
        static int frame;

        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public int frame;
            public float due;
            public float rate;
        }

        public static void RunFrame(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            List<Component> live = new List<Component>();
            foreach (GameObject gameObject in objects)
            {
                live.AddRange(gameObject.components);
            }
            foreach (Component component in live)
            {
                if (!component.started && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    Call(component, "Start");
                }
            }
            foreach (Component component in live)
            {
                if (component.started && component.gameObject.activeInHierarchy)
                {
                    Call(component, "Update");
                }
            }
            foreach (Routine routine in routines.ToArray())
            {
                // Whatever the coroutine yields is ignored, and it resumes on every frame after
                // the one it started in; Unity would honour a yielded WaitForSeconds or similar
                // instruction.
                if (routine.frame < frame && !routine.body.MoveNext())
                {
                    routines.Remove(routine);
                }
            }
            foreach (Routine repeat in repeats.ToArray())
            {
                if (repeat.due <= Time.time)
                {
                    repeat.due += repeat.rate;
                    Call(repeat.owner, repeat.name);
                }
            }
            foreach (KeyValuePair<GameObject, float> pending in new List<KeyValuePair<GameObject, float>>(destroys))
            {
                if (pending.Value <= Time.time)
                {
                    Remove(pending.Key);
                }
            }
        }

        // Finds a method by name, public or not, as the engine does, and calls it if the component has it.
        internal static object Call(Component component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return info == null ? null : info.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Awake(Component component)
        {
            if (!component.awoken && component.gameObject.activeInHierarchy)
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        /// <summary>
        /// A name with no matching method leaves the body null, so MoveNext throws here, where
        /// Unity logs that the coroutine could not be started.
        /// </summary>
        internal static void StartCoroutine(MonoBehaviour owner, string name)
        {
            Routine routine = new Routine { owner = owner, name = name, frame = frame };
            routine.body = (IEnumerator)Call(owner, name);
            if (routine.body.MoveNext())
            {
                routines.Add(routine);
            }
        }

        /// <summary>
        /// Removal calls no OnDisable or OnDestroy on the object's components, which Unity does.
        /// </summary>
        internal static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            destroys.Remove(gameObject);
            if (gameObject.transform.parent != null)
            {
                gameObject.transform.parent.children.Remove(gameObject.transform);
            }
            foreach (Transform child in gameObject.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
        }

        internal static void Load(string name)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            repeats.Clear();
            destroys.Clear();
            scenes[name]();
        }
    }
}
