// Stand-in for the Unity engine (UnityEngine): objects, game objects, components, behaviours and
// transforms, with only the members that the game's scripts and the example call. Not Unity's
// code; the player loop that drives them is in Engine.cs.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        /// <summary>
        /// Gives the bare name. Unity's Object.ToString adds the type in parentheses after the
        /// name.
        /// </summary>
        public override string ToString()
        {
            return name;
        }

        /// <summary>Copies the object's whole hierarchy into the scene; references inside it point
        /// at the copies.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.CopyTree(copies);
            copy.name = source.name + "(Clone)";
            foreach (Component component in copies.Values.OfType<Component>())
                component.Remap(copies);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)copies[original];
        }

        /// <summary>
        /// Takes effect at once: the flag is set and the component leaves its list, or the whole
        /// tree leaves the scene, before the call returns. Unity instead delays destruction until
        /// after the current frame's update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                gameObject.DestroyTree();
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default;
        }

        /// <summary>The first enabled collider, as the raycast and trigger messages see the object.</summary>
        internal Collider EnabledCollider()
        {
            foreach (Component component in components)
                if (component is Collider collider && collider.enabled)
                    return collider;
            return null;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>Active objects of the scene only.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string is accepted, and an unknown one just gives an empty array. Unity
            // throws for a tag that is not defined.
            return Engine.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        internal GameObject CopyTree(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = tag, layer = layer, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                Component clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CopyTree(copies).transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void DestroyTree()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            Engine.scene.Remove(this);
            foreach (Transform child in transform.children.ToList())
                child.gameObject.DestroyTree();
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

        internal void Remap(Dictionary<Object, Object> copies)
        {
            for (System.Type type = GetType(); type != typeof(Object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.GetValue(this) is Object value && copies.TryGetValue(value, out Object copy))
                        field.SetValue(this, copy);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }

        /// <summary>
        /// Returns nothing, whereas Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        /// <summary>Calls the named method, private ones too, after time seconds of game time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }
    }

    /// <summary>World position = parent's world position + localPosition; world angles = parent's +
    /// local. No scale.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localEulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 eulerAngles
        {
            get { return Quaternion.Normalize(parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles); }
            set { localEulerAngles = Quaternion.Normalize(parent == null ? value : value - parent.eulerAngles); }
        }

        public Quaternion localRotation
        {
            get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
            set { localEulerAngles = value.eulerAngles; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
            set { eulerAngles = value.eulerAngles; }
        }

        public Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * System.Math.PI / 180, yaw = eulerAngles.y * System.Math.PI / 180;
                return new Vector3((float)(System.Math.Sin(yaw) * System.Math.Cos(pitch)), (float)-System.Math.Sin(pitch),
                    (float)(System.Math.Cos(yaw) * System.Math.Cos(pitch)));
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position, worldAngles = eulerAngles;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                eulerAngles = worldAngles;
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double flat = System.Math.Sqrt(d.x * d.x + d.z * d.z);
            eulerAngles = new Vector3((float)(-System.Math.Atan2(d.y, flat) * 180 / System.Math.PI),
                (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI), 0);
        }
    }
}
