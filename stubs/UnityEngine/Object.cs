// Stand-in for the Unity engine, which can't be had here: the scene objects and components that the
// scripts in src/ call, written from those callers. Not Unity's own code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its components and child objects into the running scene; the
        /// original, such as a prefab from Resources, is left as it was.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            return ((GameObject)original).Copy();
        }

        /// <summary>The GameObject and its children leave the scene at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Joins the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Attach(new T());
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Itself first, then its children in the order they were added.</summary>
        public T GetComponentInChildren<T>() where T : Component
        {
            return GetComponent<T>() ?? transform.children
                .Select(child => child.gameObject.GetComponentInChildren<T>())
                .FirstOrDefault(found => found != null);
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy()
        {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.position = transform.position;
            foreach (var component in components.Skip(1))
            {
                copy.Attach(component.Clone());
            }
            foreach (var child in transform.children)
            {
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        /// <summary>Takes it and its children out of the running scene.</summary>
        internal void Leave()
        {
            Engine.objects.Remove(this);
            foreach (var child in transform.children)
            {
                child.gameObject.Leave();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Makes it a child of parent, after the children added before.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine at once up to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }
}
