// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, MonoBehaviour and Animator.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// The rotation argument is ignored, where Unity applies it to the clone; the cast also
        /// means only GameObjects can be cloned here.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Copy((GameObject)original);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            return clone;
        }

        static GameObject Copy(GameObject original)
        {
            GameObject clone = new GameObject(original.name);
            clone.activeSelf = original.activeSelf;
            clone.transform.position = original.transform.position;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    // MemberwiseClone copies fields shallowly, so a copied component still refers
                    // to the original's objects; Unity deep-copies serialized fields and points
                    // references inside the hierarchy at the clone.
                    Component copy = (Component)component.MemberwiseClone();
                    copy.gameObject = clone;
                    copy.awoken = false;
                    copy.started = false;
                    clone.components.Add(copy);
                    Engine.Awake(copy);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject).transform.parent = clone.transform;
            }
            return clone;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// A component fails the cast to GameObject, so only whole objects can be destroyed here;
        /// Unity also destroys single components.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Engine.destroys[(GameObject)obj] = Time.time + t;
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.Remove((GameObject)obj);
        }
    }

    public class GameObject : Object
    {
        public Transform transform;
        public List<Component> components = new List<Component>();
        public bool activeSelf = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)component;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null && child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Wake();
        }

        void Wake()
        {
            foreach (Component component in components)
            {
                Engine.Awake(component);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Wake();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }

        /// <summary>
        /// Matches only a direct child's name; Unity's Find also follows paths such as a/b.
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(child => child.gameObject.name == name);
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(string methodName)
        {
            Engine.StartCoroutine(this, methodName);
        }

        public void StopCoroutine(string methodName)
        {
            Engine.routines.RemoveAll(routine => routine.owner == this && routine.name == methodName);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.repeats.Add(new Engine.Routine { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
        }
    }

    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.ContainsKey(name) && bools[name];
        }
    }
}
