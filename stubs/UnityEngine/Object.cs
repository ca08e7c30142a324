// Stand-in for the Unity engine's object model (not the engine): game objects, components, the
// parent/child hierarchy and the MonoBehaviour messages that EngineHost sends.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Object defines no == operator here, so a destroyed object still compares unequal to
        /// null, unlike Unity, where a destroyed object compares equal to null.
        /// </summary>
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj != null && !EngineHost.pendingDestroys.Contains(obj))
            {
                EngineHost.pendingDestroys.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Clone(parent);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineHost.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType<Component>().FirstOrDefault(c => type.IsInstanceOfType(c));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public static GameObject Find(string name)
        {
            return EngineHost.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            List<GameObject> tree = Tree(true).ToList();
            List<bool> before = tree.Select(go => go.activeInHierarchy).ToList();
            active = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == before[i])
                {
                    continue;
                }
                foreach (Behaviour b in tree[i].components.OfType<Behaviour>().ToList())
                {
                    if (value)
                    {
                        EngineHost.Wake(b);
                    }
                    else if (b.enabled)
                    {
                        EngineHost.Send(b, "OnDisable");
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b)
            {
                EngineHost.Wake(b);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return Tree(includeInactive).SelectMany(go => go.components).OfType<T>().ToArray();
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                foreach (GameObject go in child.gameObject.Tree(includeInactive))
                {
                    yield return go;
                }
            }
        }

        internal GameObject Clone(Transform parent)
        {
            // Each child in the copied hierarchy also gets "(Clone)" added to its name, unlike
            // Unity, which adds it only to the root of the copy.
            GameObject copy = new GameObject(name + "(Clone)");
            copy.active = active;
            copy.transform.SetParent(parent);
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                copy.components.Add(c.CloneFor(copy));
            }
            foreach (Transform child in transform.children.ToList())
            {
                child.gameObject.Clone(copy.transform);
            }
            if (copy.activeInHierarchy)
            {
                copy.components.OfType<Behaviour>().ToList().ForEach(EngineHost.Wake);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        internal virtual Component CloneFor(GameObject owner)
        {
            // The field-by-field copy leaves references to objects inside the source hierarchy
            // pointing at the source, unlike Unity's Instantiate, which points them at the
            // matching objects in the copy.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    EngineHost.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            Behaviour copy = (Behaviour)base.CloneFor(owner);
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; } = Vector3.zero;
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform root { get { return parent == null ? this : parent.root; } }
        public int childCount { get { return children.Count; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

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

        /// <summary>
        /// This property has no getter here, unlike Unity, where localEulerAngles can also be read.
        /// </summary>
        public Vector3 localEulerAngles
        {
            set { localRotation = Quaternion.Euler(value); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Only the local position, rotation and scale are kept, so the world position can change,
        /// unlike Unity's SetParent(parent), which keeps the world position by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }
    }
}
