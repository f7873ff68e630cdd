// Stand-in for the Unity engine (UnityEngine), which can't be had here: objects, components and
// the scene graph, only as far as the game's scripts use them. No rendering, physics or input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Gone(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Copies the whole hierarchy of original, components with their field values; references
        /// that point inside the copied hierarchy point at the copies. The copy wakes at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = Copy(original, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(c);
                        if (v != null && map.TryGetValue(v, out object m)) f.SetValue(c, m);
                        else if (v is UnityEvent e) f.SetValue(c, e.Copy(map));
                    }
            copy.transform.position = position;
            Engine.Awaken();
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<object, object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = go;
            map[original.transform] = go.transform;
            go.transform.localScale = original.transform.localScale;
            go.transform.eulerAngles = original.transform.eulerAngles;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.MemberwiseClone();
                k.go = go;
                k.awoken = k.started = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in original.transform)
                Copy(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        /// <summary>
        /// Destroys at once, unlike Unity, whose Destroy waits until the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) => DestroyImmediate(obj);

        public static void DestroyImmediate(Object obj)
        {
            // Only a GameObject can be passed here, and a component fails the cast; Unity would
            // remove just that component.
            var go = (GameObject)obj;
            if (go.destroyed) return;
            foreach (Transform child in go.transform) DestroyImmediate(child.gameObject);
            go.destroyed = true;
            foreach (var c in go.components)
            {
                if (c.awoken) c.Send("OnDestroy");
                c.destroyed = true;
            }
            go.transform.SetParent(null, false);
            GameObject.all.Remove(go);
        }

        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        /// <summary>The active components of type T in the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept;
        /// <summary>Marks an asset made outside the scene: it and its children never wake or update.</summary>
        public bool prefab;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            all.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !destroyed && activeInHierarchy && !Root().prefab;
        GameObject Root() => transform.parent == null ? this : transform.parent.gameObject.Root();

        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Awaken();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Awake does not run here. It waits for the next Awaken (a frame, SetActive(true),
        /// Instantiate or a load), unlike Unity, which wakes the component of an active object
        /// during AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { go = this, name = name };
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Matches the name only, while Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.live && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.live && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken, started;

        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public T GetComponent<T>() => go.GetComponent<T>();

        // Calls a message such as Awake or Update, private or not, as the engine does.
        internal void Send(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value, true);
        }

        /// <summary>
        /// worldPositionStays is ignored, and position is not relative to the parent, unlike in
        /// Unity.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public int childCount => children.Count;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);

        // Turns about z only, the one axis of a flat game; eulerAngles.z stays in [0, 360).
        public void Rotate(float xAngle, float yAngle, float zAngle) =>
            eulerAngles = new Vector3(eulerAngles.x, eulerAngles.y, ((eulerAngles.z + zAngle) % 360 + 360) % 360);
    }
}
