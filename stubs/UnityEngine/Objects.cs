// Stand-in for the Unity engine, which cannot run here: scene objects, components and the
// messages that scripts receive by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Scene objects keep their components in a list and register with Host when built. A
    /// component's name, transform and renderer all read through its GameObject.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Host.Notify(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
        public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }
        public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Finds the class by name among the engine's and then every loaded assembly's.</summary>
        public Component AddComponent(string className)
        {
            Type type = typeof(Component).Assembly.GetType("UnityEngine." + className);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? assembly.GetType(className);
            }
            return AddComponent(type);
        }

        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.go = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= component is MonoBehaviour && ((MonoBehaviour)component).Send(methodName);
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that no object uses gives an empty array here, while Unity throws for a tag
            // that is not defined in its tag list.
            return Host.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public Renderer renderer { get { return go.renderer; } }
        public Collider collider { get { return go.GetComponent<Collider>(); } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it calls no OnEnable or OnDisable, unlike Unity's enabled
        /// property, which sends them to a MonoBehaviour.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        /// <summary>
        /// Calls the parameterless method of that name, private ones and those of base classes too;
        /// an IEnumerator that it returns runs as a coroutine. False when there is none.
        /// </summary>
        internal bool Send(string message)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    try
                    {
                        IEnumerator routine = method.Invoke(this, null) as IEnumerator;
                        if (routine != null)
                        {
                            Host.StartCoroutine(this, routine);
                        }
                    }
                    catch (TargetInvocationException e)
                    {
                        Host.Report(e.InnerException);
                    }
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A child's world position and rotation follow its parent's; the parent's scale is not applied,
    /// and setting parent keeps the local values.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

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

        public Transform root { get { return parent == null ? this : parent.root; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }
    }
}
