// A plain stand-in for the Unity engine: objects, their components and the lookups between them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of all that the scene holds: a name, and the lookups over the whole scene.
    /// </summary>
    public class Object
    {
        private string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// The first component of type T on an active object, in the order the objects were made;
        /// null when there is none.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject o in Engine.objects)
            {
                if (o.activeInHierarchy)
                {
                    foreach (Component c in o.components)
                    {
                        if (c is T t)
                        {
                            found.Add(t);
                        }
                    }
                }
            }
            return found.ToArray();
        }
    }

    /// <summary>
    /// An object of the scene: a name, a Transform and the components added to it. An inactive
    /// object hides its children.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Showing an object wakes the scripts below it that have not been awake yet.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            Engine.awake(transform.GetComponentsInChildren<MonoBehaviour>());
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return transform.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return transform.GetComponentInParent<T>();
        }
    }

    /// <summary>
    /// A part of a GameObject. The lookups start at its own object.
    /// </summary>
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in gameObject.components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Its own object first, then each parent up to the root.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// Its own object first, then the children depth first in their order; active objects only.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            transform.collect(found);
            return found.ToArray();
        }
    }

    /// <summary>
    /// Where an object stands, and its place among its parent's children. Positions are the
    /// scene's own: moving a parent leaves its children where they are.
    /// </summary>
    public sealed class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 position { get; set; }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform = value;
                value.children.Add(this);
            }
        }

        /// <summary>
        /// The direct child of that name, or null.
        /// </summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        internal void collect<T>(List<T> found)
        {
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in gameObject.components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in children)
            {
                child.collect(found);
            }
        }
    }

    /// <summary>
    /// Base of the game's scripts. The engine calls their messages (Awake, Start, Update, OnMouseDown
    /// and the others) by name, private or not; a script that throws is logged and the game goes on.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;

        internal void send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(GetType().Name + "." + message + ": " + e);
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
