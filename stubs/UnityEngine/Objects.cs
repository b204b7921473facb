// Stands in for Unity's object model (objects, components, behaviours, coroutines) and its player
// loop, so the game's scripts run without Unity. It is not Unity: only what the game, the host and
// the tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation is ignored; Unity applies it to the copy.
            GameObject copy = Engine.Copy(original, null);
            copy.transform.position = position;
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return Engine.Copy(original, parent);
        }

        /// <summary>
        /// Destroys a game object, with its children, at the end of the frame. Textures and sprites
        /// hold no engine memory here, so there is nothing to free for them.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Unity also destroys a component passed here; this stub ignores anything but a game
            // object.
            if (obj is GameObject gameObject)
            {
                Engine.doomed.Add(gameObject);
            }
        }

        /// <summary>Every component of the type on an active object.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (Component component in Engine.LiveComponents())
            {
                if (type.IsInstanceOfType(component))
                {
                    found.Add(component);
                }
            }
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            // Unity also sends OnEnable or OnDisable here; this only sets the flag.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            // Unity runs Awake inside AddComponent on an active object; here Awake waits for the
            // next Wake, at the next frame or scene load.
            T component = Activator.CreateInstance<T>();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        /// <summary>The first T on this object or, depth first, on its children.</summary>
        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, while Unity's call without arguments skips
            // inactive objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found == null)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        internal bool awoken;
        internal bool started;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        /// <summary>A copy for Instantiate; it gets its own Awake and Start.</summary>
        internal virtual Component Copy()
        {
            // A shallow copy: fields that point at other objects of the original still point
            // there, whereas Unity redirects references inside the copied hierarchy to the copy.
            Component copy = (Component)MemberwiseClone();
            copy.awoken = false;
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain world position that does not follow the parent, unlike Unity, where moving a
        /// parent moves its children.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        /// <summary>
        /// worldPositionStays is ignored; with false, Unity would keep the local position instead.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        /// <summary>The direct child of that name, or null.</summary>
        public Transform Find(string childName)
        {
            // A path with slashes finds nothing here, though Unity's Find follows it down the
            // hierarchy.
            foreach (Transform child in children)
            {
                if (child.gameObject.name == childName)
                {
                    return child;
                }
            }
            return null;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine up to its first yield now, then once a frame.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = this, frame = Engine.frameCount };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>
        /// Stops the routine by its handle if this behaviour started it, as in Unity; a null handle
        /// throws.
        /// </summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (routine.owner == this)
            {
                routine.stopped = true;
            }
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int frame;
        internal bool stopped;

        internal void Step()
        {
            try
            {
                // Whatever the routine yields is ignored, so every yield waits one frame; Unity
                // honours waits such as WaitForSeconds.
                if (!routine.MoveNext())
                {
                    stopped = true;
                }
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                stopped = true;
            }
        }
    }

    /// <summary>
    /// Not part of Unity: the player loop that Unity runs, driven by the host and the tests.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static string activeScene;
        internal static string pendingScene;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        internal static int frameCount;

        /// <summary>Builds a scene's objects by its name; set by the host.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>Destroys every object, builds the scene, then runs Awake and Start.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            activeScene = sceneName;
            sceneBuilder(sceneName);
            Wake();
        }

        /// <summary>
        /// One frame: Awake and Start where due, Update, coroutines, destroys, a scene load, and
        /// then the frame's input is cleared.
        /// </summary>
        public static void Frame()
        {
            Wake();
            foreach (Component component in LiveComponents())
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                {
                    // Only Update is sent; Unity also sends FixedUpdate and LateUpdate each frame.
                    Send(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.stopped && coroutine.frame < frameCount && !coroutine.owner.gameObject.destroyed)
                {
                    coroutine.Step();
                }
            }
            coroutines.RemoveAll(c => c.stopped);
            foreach (GameObject gameObject in doomed)
            {
                gameObject.transform.SetParent(null);
                // No OnDestroy is sent to the buried components, unlike Unity.
                Bury(gameObject);
            }
            doomed.Clear();
            if (pendingScene != null)
            {
                string sceneName = pendingScene;
                pendingScene = null;
                LoadScene(sceneName);
            }
            Input.EndFrame();
            frameCount++;
        }

        static void Wake()
        {
            foreach (Component component in LiveComponents())
            {
                if (!component.awoken)
                {
                    component.awoken = true;
                    Send(component, "Awake");
                }
            }
            foreach (Component component in LiveComponents())
            {
                if (!component.started && component is Behaviour behaviour && behaviour.enabled && component.gameObject.activeInHierarchy)
                {
                    component.started = true;
                    Send(component, "Start");
                }
            }
        }

        static void Bury(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Bury(child.gameObject);
            }
        }

        internal static List<Component> LiveComponents()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    live.AddRange(gameObject.components);
                }
            }
            return live;
        }

        /// <summary>Calls a message method such as Update by name, logging what it throws.</summary>
        static void Send(Component component, string message)
        {
            Type type = component.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>Copies a whole hierarchy with its components, for Instantiate.</summary>
        internal static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.SetParent(parent);
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copy.Attach(component.Copy());
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }
    }
}
