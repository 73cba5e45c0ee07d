// Stand-in for the Unity engine (not Unity's code): objects, components and the transform
// hierarchy, with only the members that the game scripts and the example call.
// Positions and rotations are world values; a parent only decides whether a child is active.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Only a null reference tests false in this stub, whereas Unity also treats a destroyed
        /// object as false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            EngineLoop.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// SetActive only sets the flag in this stub, whereas Unity calls Awake the first time an
        /// object becomes active, so a behaviour inactive at load never gets Awake here.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T found) return found;
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity throws for a tag not defined
        /// in the project.
        /// </summary>
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>The object's own components first, then its descendants', depth first.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            void Walk(Transform t)
            {
                foreach (var c in t.gameObject.components)
                    if (c is T match) found.Add(match);
                foreach (var child in t.children) Walk(child);
            }
            Walk(transform);
            return found.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => EngineLoop.StartCoroutine(routine);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public int childCount => children.Count;

        /// <summary>
        /// A slash in the name is not read as a path in this stub, unlike Unity.
        /// </summary>
        public Transform Find(string childName) => children.Find(c => c.name == childName);
    }
}
