// A stand-in for the Unity engine (not Unity itself): objects, their copies and their removal.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // A destroyed object compares equal to null and tests false, as in Unity.
        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = Copy(original);
            copy.transform.position = position;
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = Copy(original);
            copy.transform.parent = parent;
            return copy;
        }

        // Takes effect at the end of the frame once t seconds of game time have passed.
        public static void Destroy(GameObject obj, float t = 0)
        {
            if (obj)
                Engine.destroys.Add((obj, Engine.gameTime + t));
        }

        public static void DontDestroyOnLoad(GameObject target) => target.keep = true;

        static GameObject Copy(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, map);
            // Public fields are copied; one that points inside the original points at its copy.
            foreach (var pair in map)
            {
                if (pair.Key is Component)
                {
                    foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    {
                        var value = field.GetValue(pair.Key);
                        field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                    }
                }
            }
            Engine.Awake(copy.GetComponentsInChildren<MonoBehaviour>());
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var component in original.components)
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            foreach (var child in original.transform.children)
                Clone(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }
    }
}
