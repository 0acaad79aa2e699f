// Stand-in for the Unity engine (not the engine): objects, components and transforms, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var clone = Clone(source, null, map);
            foreach (var part in map.Values)
                if (part is Component component)
                    for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            if (field.GetValue(component) is Object value && map.TryGetValue(value, out var own))
                                field.SetValue(component, own);
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeSelf) Engine.changed.TryAdd(clone, false);
            Engine.Added(clone);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copy.components = new List<Component>();
            copy.awoken = false;
            copy.scene = Engine.Scene(source);
            map[source] = copy;
            foreach (var component in source.components)
            {
                var part = (Component)component.MemberwiseClone();
                part.gameObject = copy;
                if (part is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(part);
                map[component] = part;
            }
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = parent;
            parent?.children.Add(copy.transform);
            Engine.objects.Add(copy);
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        /// <summary>
        /// Destroying a component here removes its whole GameObject at the end of the frame; Unity
        /// removes only that component.
        /// </summary>
        public static void Destroy(Object obj) => Engine.doomed.Add(obj as GameObject ?? ((Component)obj).gameObject);

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var found in Engine.Live<T>()) return found;
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object => new List<T>(Engine.Live<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool active = true, awoken;
        internal int scene;

        public GameObject(string name)
        {
            this.name = name;
            scene = Engine.loading;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            if (Engine.loading < 0) Engine.changed.TryAdd(this, active);
            active = value;
            if (value) Engine.Added(this);
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found && !component.destroyed) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake is sent here, while Unity calls Awake at once on an active object; here a
            // component gets Awake only through Engine.Added on an object not yet awoken.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Matches the whole name only; Unity also accepts a path such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: changing it sends no OnEnable or OnDisable, as setting Unity's property
        /// does, though Engine still skips the loop methods of disabled behaviours.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, steps = routine });
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            // Adds only the parent's position and ignores the parent's rotation and scale, which
            // Unity applies.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }
}
