// Stand-in for the Unity engine (not rebuilt): objects, components and behaviours. Only what the
// game's scripts call, with the behaviour they rely on (../shared/DESIGN.md, "The stand-in engine").
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object o)
        {
            return this == o as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal virtual void Kill()
        {
            destroyed = true;
        }

        /// <summary>
        /// Destroy takes effect at once here, whereas Unity delays destruction until after the
        /// current Update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o != null)
            {
                o.Kill();
            }
        }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public string tag = "Untagged";

        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // A RectTransform among the types becomes the object's transform, as for UI objects.
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            activeSelf = true;
            // Only a RectTransform is taken from the listed types; any other type is not added,
            // unlike Unity, which adds each listed component.
            transform = (Transform)AddComponent(types.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            SceneManager.objects.Add(this);
        }

        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject o in SceneManager.objects)
            {
                if (o.name != names[0] || !o.activeInHierarchy || (names.Length > 1 && o.transform.parent != null))
                {
                    continue;
                }
                Transform t = o.transform;
                for (int i = 1; i < names.Length && t != null; i++)
                {
                    t = t.children.FirstOrDefault(c => c.name == names[i] && c.gameObject.activeSelf);
                }
                if (t != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return SceneManager.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }

        public void SetActive(bool value)
        {
            // Activating calls only Awake, once per behaviour. This stub never calls OnEnable or
            // OnDisable by itself, whereas Unity calls them on each activation and deactivation.
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy)
            {
                SceneManager.Wake(this);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy)
            {
                SceneManager.Wake(this);
            }
            return c;
        }

        // Calls the method on every behaviour of this object, as physics messages do.
        public void SendMessage(string method, object value)
        {
            // A method that no behaviour has is skipped silently, whereas Unity's SendMessage logs
            // an error by default.
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                b.Call(method, value);
            }
        }

        internal override void Kill()
        {
            base.Kill();
            SceneManager.objects.Remove(this);
            if (transform.parent != null)
            {
                transform.parent.children.Remove(transform);
            }
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Kill();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        // The object itself comes first, then its active descendants.
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform t, List<T> found) where T : Component
        {
            found.AddRange(t.gameObject.components.OfType<T>());
            foreach (Transform child in t.children.Where(c => c.gameObject.activeSelf))
            {
                Collect(child, found);
            }
        }

        internal override void Kill()
        {
            base.Kill();
            gameObject.components.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation;

        // These scenes hold no rotated parents, so the local rotation is the rotation.
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            // Set once, when the scene is built.
            set
            {
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Vector2 offsetMin;
        public Vector2 offsetMax;

        public Rect rect
        {
            // This rectangle sits at 0,0 with the size of sizeDelta; Unity's rect also follows the
            // anchors and is placed by the pivot.
            get { return new Rect { width = sizeDelta.x, height = sizeDelta.y }; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal object Call(string method, params object[] args)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }

        // Runs the named method at once up to its first yield; the rest runs frame by frame.
        public void StartCoroutine(string methodName)
        {
            StartCoroutine(methodName, null);
        }

        public void StartCoroutine(string methodName, object value)
        {
            SceneManager.Step(new Routine { owner = this, name = methodName, steps = (IEnumerator)Call(methodName, value) });
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Routine r in SceneManager.routines.Where(r => r.owner == this && r.name == methodName).ToArray())
            {
                r.stopped = true;
                SceneManager.routines.Remove(r);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
