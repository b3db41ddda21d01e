// Stand-in for the Unity engine's player loop, not Unity itself: the host side. The host registers
// the build's scenes (AddScene), loads one (SceneManager.LoadScene), moves and presses the mouse
// (Input.Move, Press, Release) and runs frames (Frame, Run).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int activeScene, pendingScene = -1;
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>An empty world, with no scenes, saved prefs or mouse state.</summary>
        public static void Reset()
        {
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            scenes.Clear();
            touching.Clear();
            PlayerPrefs.values.Clear();
            Input.Reset();
            activeScene = 0;
            pendingScene = -1;
        }

        /// <summary>Registers the next build index: its name and the code that makes its objects.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Run(float seconds)
        {
            for (float time = 0; time < seconds; time += Time.deltaTime) Frame();
        }

        public static void Frame()
        {
            Input.NextFrame();
            foreach (MonoBehaviour b in Behaviours())
            {
                Awake(b);
                if (!b.started && Send(b, "Start")) b.started = true;
            }
            Physics();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, "Update");
            foreach (Coroutine c in coroutines.ToList())
                if (c.owner == null || (c.wait -= Time.deltaTime) <= 0 && !c.Step()) coroutines.Remove(c);
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) Send(b, "LateUpdate");
            foreach (Object o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            if (pendingScene >= 0) Load();
        }

        static void Load()
        {
            foreach (GameObject root in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) Kill(root);
            activeScene = pendingScene;
            pendingScene = -1;
            scenes[activeScene].build();
            foreach (MonoBehaviour b in Behaviours()) Awake(b);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.InScene).ToList();

        internal static List<T> Live<T>() =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static List<MonoBehaviour> Behaviours() => Live<MonoBehaviour>();

        internal static void Awaken(GameObject root)
        {
            foreach (MonoBehaviour b in root.components.OfType<MonoBehaviour>()) Awake(b);
            foreach (Transform child in root.transform.children) Awaken(child.gameObject);
        }

        static void Awake(MonoBehaviour b)
        {
            if (!b.awoken && Send(b, "Awake")) b.awoken = true;
        }

        /// <summary>Sends a message to a live, enabled behaviour; false when it got none.</summary>
        static bool Send(MonoBehaviour b, string message, params object[] args)
        {
            // Disabled behaviours get no message of any kind here, trigger and collision messages
            // included, whereas Unity still sends those physics messages to disabled
            // MonoBehaviours.
            if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy || !b.gameObject.InScene) return false;
            MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }

        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = CloneTree(original);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        static GameObject CloneTree(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components)
            {
                var component = (Component)c.Copy();
                component.gameObject = copy;
                copy.components.Add(component);
            }
            foreach (Transform child in original.transform.children) CloneTree(child.gameObject).transform.parent = copy.transform;
            return copy;
        }

        static void Kill(Object o)
        {
            if (o is null || o.destroyed) return;
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            var g = (GameObject)o;
            objects.Remove(g);
            g.components.ForEach(k => k.destroyed = true);
            g.transform.parent = null;
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
        }

        /// <summary>
        /// Bodies move by velocity and gravity; overlapping colliders get the trigger messages where
        /// either is a trigger, else OnCollisionEnter2D where one has a Rigidbody2D.
        /// </summary>
        static void Physics()
        {
            // Bodies move once per frame by deltaTime, not on Unity's separate fixed physics step.
            foreach (Rigidbody2D body in Live<Rigidbody2D>())
            {
                body.velocity += new Vector2(0, -9.81f * body.gravityScale * Time.deltaTime);
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            }
            List<BoxCollider2D> colliders = Live<BoxCollider2D>().Where(c => c.enabled).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger, entered = !touching.Contains((a, b));
                // Trigger messages go out here even when neither object has a Rigidbody2D; Unity
                // sends them only when at least one of the two has one.
                if (trigger && entered) Both(a, b, "OnTriggerEnter2D");
                if (trigger) Both(a, b, "OnTriggerStay2D");
                else if (entered && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null))
                {
                    // Solid contacts get only the enter message, and the Collision2D carries only
                    // the other object; OnCollisionStay2D and OnCollisionExit2D, which Unity
                    // sends, are never sent here.
                    Tell(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                    Tell(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                }
            }
            foreach (var (a, b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger)) Both(a, b, "OnTriggerExit2D");
            touching = now;
        }

        static void Both(BoxCollider2D a, BoxCollider2D b, string message)
        {
            Tell(a.gameObject, message, b);
            Tell(b.gameObject, message, a);
        }

        static void Tell(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour s in g.components.OfType<MonoBehaviour>().ToList()) Send(s, message, arg);
        }
    }
}
