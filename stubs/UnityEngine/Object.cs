// Stand-in for the Unity engine, which can't run here: a plain world of GameObjects kept in statics,
// with the messages, frames and scene loads that Unity gives its scripts. It holds only what the
// game's scripts, the example host and the tests use; it is not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only the original's own components are copied, each as a shallow MemberwiseClone
            // whose Awake and Start will run again, and its children are left behind. Unity's
            // Instantiate also copies the whole hierarchy below the original.
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(false);
            copy.transform.position = position;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.awoken = clone.started = false;
                copy.Attach(clone);
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Live<Component>().Where(c => type.IsInstanceOfType(c) && c.Enabled).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy) component.Wake();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls OnEnable or OnDisable on each object below this one whose activeInHierarchy changes.</summary>
        public void SetActive(bool value)
        {
            var was = Tree().Where(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            foreach (var changed in Tree().Where(o => o.activeInHierarchy != was.Contains(o)).ToList())
            {
                foreach (var component in changed.components.ToArray())
                {
                    if (value) component.Wake(); else component.Sleep();
                }
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return transform.children.ToArray().SelectMany(t => t.gameObject.Tree()).Prepend(this);
        }

        public void SendMessage(string methodName)
        {
            Deliver(methodName, new object[0]);
        }

        public void SendMessage(string methodName, object value)
        {
            Deliver(methodName, new[] { value });
        }

        void Deliver(string methodName, object[] args)
        {
            bool received = false;
            foreach (var component in components.ToArray())
            {
                foreach (var method in component.GetType().GetMethods(Engine.Any).Where(m => m.Name == methodName))
                {
                    var parameters = method.GetParameters();
                    bool fits = parameters.Length == 0 || parameters.Length == 1 && args.Length == 1
                        && (args[0] == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(args[0]));
                    if (!fits) continue;
                    received = true;
                    Engine.Call(component, method, parameters.Length == 0 ? null : args);
                }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        /// <summary>
        /// A tag that is not defined gives an empty array here, and null from
        /// FindGameObjectWithTag; Unity throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        /// <summary>For the host: the object of that name, active or not.</summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find returns active objects only and reads a slash as a path.
            // This stub matches the bare name against every listed object.
            return Engine.objects.FirstOrDefault(o => o.name == name);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal bool Enabled => !(this is Behaviour behaviour) || behaviour.enabled;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }

        internal void Wake()
        {
            if (Engine.loading) return;
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            if (Enabled) Engine.Call(this, "OnEnable");
        }

        internal void Sleep()
        {
            if (awoken && Enabled) Engine.Call(this, "OnDisable");
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(this, routine);
            return new Coroutine();
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>The frame loop, which Unity runs itself and the host calls here, once a frame.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static bool loading;
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float due)> routines = new List<(MonoBehaviour, IEnumerator, int, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        public static void RunFrame()
        {
            Time.frameCount++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            Send(null);
            // FixedUpdate runs exactly once a frame here, and Time.deltaTime stays the frame's
            // 1/60 s times timeScale. Unity runs FixedUpdate on its own fixed step, zero or more
            // times a frame.
            Send("FixedUpdate");
            foreach (var body in Live<Rigidbody>()) body.Step();
            foreach (var load in loads.ToArray()) load.Advance();
            foreach (var invoke in invokes.ToArray().Where(i => i.due <= Time.time))
            {
                invokes.Remove(invoke);
                if (Alive(invoke.owner)) Call(invoke.owner, invoke.method);
            }
            foreach (var routine in routines.ToArray())
            {
                bool gone = !Alive(routine.owner) || !routine.owner.gameObject.activeInHierarchy;
                bool due = routine.frame < Time.frameCount && Time.time >= routine.due;
                if (gone || due) routines.Remove(routine);
                if (!gone && due) Resume(routine.owner, routine.routine);
            }
            Send("Update");
            Send("LateUpdate");
            foreach (var obj in doomed.ToArray())
            {
                if (obj is Component component) component.gameObject.components.Remove(component);
                if (obj is GameObject gameObject)
                {
                    foreach (var gone in gameObject.Tree().ToList()) objects.Remove(gone);
                    gameObject.transform.parent = null;
                }
            }
            doomed.Clear();
        }

        /// <summary>Start once, before a script's first frame message, then the message itself.</summary>
        static void Send(string message)
        {
            foreach (var script in Live<MonoBehaviour>())
            {
                if (!script.awoken || !script.enabled || !script.gameObject.activeInHierarchy) continue;
                if (!script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
                if (message != null) Call(script, message);
            }
        }

        internal static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
        }

        static bool Alive(Component component)
        {
            return objects.Contains(component.gameObject) && component.gameObject.components.Contains(component);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (!routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e);
                return;
            }
            // Only WaitForSeconds delays a routine by time. Any other yielded value, such as
            // another coroutine or a scene load, resumes the routine next frame, where Unity would
            // wait for it to finish.
            float due = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0f;
            routines.Add((owner, routine, Time.frameCount, due));
        }

        internal static void Call(Component component, string name)
        {
            var key = (component.GetType(), name);
            if (!messages.TryGetValue(key, out var method))
            {
                messages[key] = method = component.GetType().GetMethod(name, Any, null, Type.EmptyTypes, null);
            }
            if (method != null) Call(component, method, null);
        }

        /// <summary>As in Unity, an exception in a script is printed and the frame goes on.</summary>
        internal static void Call(Component component, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static void Report(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }
    }
}
