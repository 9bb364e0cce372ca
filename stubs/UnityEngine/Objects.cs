// Stand-in for Unity's engine (not Unity itself): objects, components and behaviours, only the members
// that the game's scripts in src/ call, plus AddComponent for the player that builds the scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a GameObject, its children and their components with the values they hold.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject copy = ((GameObject)(Object)original).Copy(null);
            copy.name += "(Clone)";
            return (T)(Object)copy;
        }

        /// <summary>Frees a texture's pixels; textures are the only objects the scripts destroy.</summary>
        public static void Destroy(Object target) => (target as Texture2D)?.bitmap.Dispose();

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        /// <summary>An object of the active scene, or, with inScene false, of a prefab that only copies join.</summary>
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            AddComponent<RectTransform>();
            if (inScene)
                Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(c => c.CopyFor(copy)).ToList();
            Engine.objects.Add(copy);
            copy.transform.parent = parent;
            copy.transform.children = transform.children.Select(c => c.gameObject.Copy(copy.transform).transform).ToList();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component CopyFor(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        internal override Component CopyFor(GameObject owner)
        {
            Behaviour copy = (Behaviour)base.CopyFor(owner);
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => System.Console.WriteLine(message);
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class HideInInspector : System.Attribute
    {
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];
    }

    /// <summary>Every object's transform; its anchored position is its local position here.</summary>
    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector3 anchoredPosition3D
        {
            get => localPosition;
            set => localPosition = value;
        }

        /// <summary>No renderer: a size changes nothing that runs here.</summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
        }
    }
}
