// A stand-in for Unity's API (the engine is not on this machine): objects, components and the
// transform hierarchy, only the members that the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type type) { }
    }

    public class Object {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            GameObject copy = original.clone();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// The copy keeps the original's local pose under the new parent.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) {
            GameObject copy = original.clone();
            copy.transform.SetParent(parent, false);
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame that is t seconds on.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0f) => Engine.destroyLater(obj, t);
    }

    public class GameObject : Object {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        /// <summary>
        /// A new object belongs to the scene; Engine.Asset takes a prefab out of it.
        /// </summary>
        public GameObject(string name = "GameObject") {
            this.name = name;
            transform = add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new() => add(new T());

        T add<T>(T component) where T : Component {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>
        /// A new scene object with copies of the components and children; a script copies only
        /// its serialized fields, and references to other objects are shared.
        /// </summary>
        internal GameObject clone() {
            GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
                if (!(c is Transform))
                    copy.add(c.clone());
            foreach (Transform child in transform.children)
                child.gameObject.clone().transform.SetParent(copy.transform, false);
            return copy;
        }

        internal void destroyNow() {
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.destroyNow();
            transform.parent?.children.Remove(transform);
            foreach (Component c in components)
                c.destroyed = true;
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>
        /// Depth first from this object, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component {
            T found = gameObject.activeInHierarchy ? GetComponent<T>() : null;
            foreach (Transform child in transform.children)
                if (found is null)
                    found = child.GetComponentInChildren<T>();
            return found;
        }

        internal Component clone() {
            Component copy = (Component)Activator.CreateInstance(GetType());
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!(this is MonoBehaviour) || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(copy, f.GetValue(this));
            return copy;
        }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent => parentTransform;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 lossyScale {
            get {
                if (parent is null)
                    return localScale;
                Vector3 s = parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Quaternion rotation {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 position {
            get => parent is null ? localPosition : parent.point(localPosition);
            set {
                if (parent is null) {
                    localPosition = value;
                    return;
                }
                Vector3 s = parent.lossyScale;
                Vector3 p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
                localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
            }
        }

        /// <summary>
        /// A point of this object's local space in the world.
        /// </summary>
        internal Vector3 point(Vector3 local) {
            Vector3 s = lossyScale;
            return position + rotation * new Vector3(local.x * s.x, local.y * s.y, local.z * s.z);
        }

        public Vector3 localEulerAngles {
            get => localRotation.eulerAngles;
            set => localRotation = Quaternion.Euler(value);
        }

        public Vector3 up => rotation * Vector3.up;

        public void SetParent(Transform newParent, bool worldPositionStays = true) {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) {
                position = p;
                rotation = r;
            }
        }

        public void DetachChildren() {
            foreach (Transform child in children.ToArray())
                child.SetParent(null);
        }

        /// <summary>
        /// Turns the forward (Z) axis to the target, keeping the up axis on the world's up side.
        /// </summary>
        public void LookAt(Vector3 target) {
            Vector3 f = target - position;
            double pitch = Math.Atan2(-f.y, Math.Sqrt(f.x * f.x + f.z * f.z)), yaw = Math.Atan2(f.x, f.z);
            rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }
    }
}
