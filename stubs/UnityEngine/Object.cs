// Stand-in for the Unity engine (UnityEngine): the scene of GameObjects, their Transform hierarchy and
// components, and the script lifecycle that the game's scripts rely on. Unity itself is not on these
// machines and is not rebuilt; Host drives this stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        /// <summary>An Object tests true while it exists; a destroyed one equals null.</summary>
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>A copy of the object with its children and components, named "name(Clone)".</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject is copied here; a component or an asset such as a Material throws
            // the null message, unlike Unity, which clones any Object.
            if (!(original is GameObject source) || !source)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var copy = source.Copy();
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Activated();
            return copy as T;
        }

        /// <summary>Destroys a GameObject at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            // Destroying a component does nothing in this stub, unlike Unity, which removes that
            // component from its object.
            if (obj is GameObject go)
                Host.doomed.Add((go, Time.time + t));
        }

        /// <summary>Nothing to do: no scene is ever unloaded here.</summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.scene.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool InScene => !destroyed && !transform.root.gameObject.isAsset;
        internal bool Running => InScene && activeInHierarchy;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour b && Running)
                b.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Deactivating clears the coroutines but calls no OnDisable here, unlike Unity, which
            // calls OnDisable on each enabled script.
            if (!was && activeInHierarchy)
                Activated();
            else if (was && !activeInHierarchy)
                foreach (var b in Tree().SelectMany(g => g.components.OfType<MonoBehaviour>()))
                    b.routines.Clear();
        }

        /// <summary>Awake (once) and OnEnable for every script now running in this object's tree.</summary>
        internal void Activated()
        {
            foreach (var go in Tree().Where(g => g.Running))
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    b.Wake();
        }

        internal IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.Tree()));

        /// <summary>Calls the method on every script of this object, with arg where it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                b.Call(methodName, value);
        }

        /// <summary>
        /// Matches a bare name only; a path with slashes finds nothing here, unlike Unity, which
        /// walks the hierarchy along the path.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.scene.FirstOrDefault(g => g.Running && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Host.scene.Where(g => g.Running && g.tag == tag).ToArray();

        internal GameObject Copy()
        {
            var go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            go.transform.Place(transform);
            foreach (var c in components.Where(c => !(c is Transform)))
                go.components.Add(c.Copy(go));
            foreach (var child in transform.children)
            {
                var copy = child.gameObject.Copy();
                copy.transform.parent = go.transform;
                copy.transform.Place(child);
            }
            return go;
        }

        internal void Kill()
        {
            // Scripts get no OnDisable or OnDestroy call when their object is destroyed here,
            // unlike Unity, which calls both.
            foreach (var go in Tree().ToList())
            {
                go.destroyed = true;
                foreach (var c in go.components)
                    c.destroyed = true;
                Host.scene.Remove(go);
            }
            transform.parent = null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);

        /// <summary>A copy for another object: its field values, its arrays copied, its run state fresh.</summary>
        internal Component Copy(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            for (var t = GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Array a)
                        f.SetValue(c, a.Clone());
            c.Fresh();
            return c;
        }

        internal virtual void Fresh() { }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        Transform parentTransform;

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string n) => children.FirstOrDefault(c => c.gameObject.name == n);

        public Vector3 position
        {
            // Parent scale is ignored in this stub, unlike Unity, where a parent's scale
            // multiplies the local position.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 eulerAngles { set => rotation = Quaternion.Euler(value); }

        /// <summary>Moves in the object's own axes.</summary>
        public void Translate(Vector3 translation) => position = position + rotation * translation;

        /// <summary>Rotates about the object's own axes, in degrees.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);

        internal void Place(Transform from)
        {
            localPosition = from.localPosition;
            localRotation = from.localRotation;
            localScale = from.localScale;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                // Only enabling calls a method; disabling calls no OnDisable here, unlike Unity.
                if (!was && value && this is MonoBehaviour b && b.awoken && gameObject.Running)
                    b.Call("OnEnable", null);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> routines = new List<Coroutine>();

        internal override void Fresh()
        {
            awoken = started = false;
            routines = new List<Coroutine>();
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake", null);
            }
            if (enabled)
                Call("OnEnable", null);
        }

        /// <summary>As the engine runs a script's own method: an exception is logged, and the frame goes on.</summary>
        internal void Run(string method)
        {
            try
            {
                Call(method, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        internal object Call(string method, object arg)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing method is silently skipped, so SendMessage with no receiver gives no error
            // here, unlike Unity, which logs one by default.
            if (m == null)
                return null;
            try
            {
                return m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Runs the named IEnumerator method up to its first yield, then once a frame as it waits.</summary>
        public Coroutine StartCoroutine(string methodName) => Begin(methodName, (IEnumerator)Call(methodName, null));

        Coroutine Begin(string methodName, IEnumerator body)
        {
            var r = new Coroutine { owner = this, name = methodName, body = body };
            routines.Add(r);
            r.Advance();
            return r;
        }

        /// <summary>Stops every coroutine of this script started under that name.</summary>
        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Begin(null, Repeat(methodName, time, repeatRate));

        /// <summary>Calls due at time, time + repeatRate… of game time, each on the first frame at or after it.</summary>
        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            for (float due = Time.time + time; ; due += repeatRate)
            {
                yield return new WaitForSeconds(due - Time.time);
                Call(methodName, null);
            }
        }

        public void CancelInvoke() => routines.RemoveAll(r => r.name == null);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator body;
        int wakeFrame;
        float wakeTime;

        internal bool Ready => Time.frameCount >= wakeFrame && Time.time >= wakeTime;

        /// <summary>Runs to the next yield; a coroutine that ends or throws (logged) is removed.</summary>
        internal void Advance()
        {
            bool more = false;
            try
            {
                more = body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (!more)
            {
                owner.routines.Remove(this);
                return;
            }
            wakeFrame = Time.frameCount + 1;
            wakeTime = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
    }

    /// <summary>Waits in scaled game time.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
