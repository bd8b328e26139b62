// Stand-in for the Unity engine, not a rebuild of it: a plain scene of GameObjects with their
// components and children, Instantiate, DestroyImmediate, and Start run to its end as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // copies a GameObject with its children and components
        public static GameObject Instantiate(GameObject original)
        {
            return Copy(original, original.name + "(Clone)");
        }

        static GameObject Copy(GameObject original, string name)
        {
            GameObject copy = new GameObject(name);
            foreach (Component component in original.components)
            {
                // MemberwiseClone makes shallow copies, so a copied component's fields still point
                // at the original's objects; Unity's Instantiate instead remaps references inside
                // the copied hierarchy to the clones.
                copy.Add(component.Copy());
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, child.gameObject.name).transform.SetParent(copy.transform);
            }
            return copy;
        }

        // takes the object and its children out of the scene and from their parent
        public static void DestroyImmediate(GameObject obj)
        {
            obj.transform.SetParent(null);
            Unload(obj);
        }

        static void Unload(GameObject obj)
        {
            GameObject.scene.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Unload(child.gameObject);
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.scene.Select(obj => obj.GetComponent<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            // Inactive objects are found here too, unlike Unity, whose GameObject.Find returns
            // only active ones.
            return scene.Find(obj => obj.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            return Add((Component)Activator.CreateInstance(type));
        }

        // a Transform added (a RectTransform) takes the place of the one there
        internal Component Add(Component component)
        {
            component.gameObject = this;
            if (component is Transform added)
            {
                components.Remove(transform);
                transform = added;
            }
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }

        // calls the method of that name, private or not, on each component of the GameObject;
        // one that returns IEnumerator runs as a coroutine to its end
        public void SendMessage(string methodName)
        {
            foreach (Component component in gameObject.components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // A missing method is passed over silently, unlike Unity, which by default logs an
                // error when nothing receives the message.
                if (method != null && method.Invoke(component, null) is IEnumerator routine)
                {
                    while (routine.MoveNext())
                    {
                        while (routine.Current is CustomYieldInstruction wait && wait.keepWaiting)
                        {
                            Thread.Sleep(10);
                        }
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parent;

        public Vector3 localScale = Vector3.one;

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // takes the child from its old parent
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            parent?.children.Add(this);
        }

        public void SetSiblingIndex(int index)
        {
            parent.children.Remove(this);
            parent.children.Insert(index, this);
        }

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.parent = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Camera : Behaviour
    {
        // the scene's camera
        public static Camera main
        {
            // Any camera is returned here, unlike Unity, which gives the first enabled camera
            // tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }
    }

    // a device: it plays nothing here
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }
}
