// Stand-in for the Unity engine, not Unity itself: the objects, components and transforms that src/
// uses, with the members it calls. Engine.cs holds the host side that runs them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        internal Object Copy() => (Object)MemberwiseClone();

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Engine.Clone(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awaken(copy);
            return copy;
        }

        /// <summary>The original's position is kept relative to the new parent.</summary>
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Engine.Clone(original);
            copy.transform.parent = parent;
            copy.transform.position = parent.position + original.transform.position;
            Engine.Awaken(copy);
            return copy;
        }

        /// <summary>The object leaves at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);

        /// <summary>
        /// Here the root of any object is kept, while Unity applies DontDestroyOnLoad only to root
        /// objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) =>
            ((target as Component)?.gameObject ?? (GameObject)target).Root.keep = true;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keep, prefab;

        public GameObject(string name)
        {
            this.name = name;
            // The Transform is kept out of components, so GetComponent<Transform>() gives null in
            // this stub, unlike Unity, which returns the object's transform.
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>Host side: a template outside the scene, that Instantiate copies.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal GameObject Root => transform.parent == null ? this : transform.parent.gameObject.Root;
        internal bool InScene => !destroyed && !Root.prefab;

        /// <summary>
        /// Only the flag changes here; Unity would also send OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Like Unity's serializer, it gives each public list field an empty list.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields())
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                    field.SetValue(component, System.Activator.CreateInstance(field.FieldType));
            // Awake does not run when a component is added here, only at the next Frame, whereas
            // Unity calls Awake at once on an active object.
            components.Add(component);
            return component;
        }

        /// <summary>Active objects only, by name or by a "Parent/Child" path.</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Split('/');
            return Engine.Live().FirstOrDefault(g => g.activeInHierarchy && g.Matches(path, path.Length - 1));
        }

        bool Matches(string[] path, int i) =>
            name == path[i] && (i == 0 || transform.parent != null && transform.parent.gameObject.Matches(path, i - 1));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>Its messages (Awake, Start, Update, ...) are found by name, private or public.</summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            if (coroutine.Step()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;

        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            // Only WaitForSeconds delays the routine here; any other yielded value, a Coroutine
            // included, resumes it the next frame, whereas Unity waits for a yielded coroutine to
            // finish.
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Moving a transform moves its children with it.</summary>
    public class Transform : Component, IEnumerable
    {
        Vector3 _position;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => _position;
            set
            {
                Vector3 delta = value - _position;
                _position = value;
                foreach (Transform child in children) child.position += delta;
            }
        }

        public Transform parent
        {
            get => _parent;
            set
            {
                _parent?.children.Remove(this);
                _parent = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
