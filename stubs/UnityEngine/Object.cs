// Stand-in for the Unity engine, which is not rebuilt here: objects, components and the frame loop,
// holding only what src/, the example host and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object exists) { return exists != null && !exists.destroyed; }

        // Copies the original's object with its components and their fields at that pose; references to the
        // original or its components, in arrays too, point at the copy. Returns the copy of what was passed.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            map[source] = copy;
            map[source.transform] = copy.transform;
            // Only this one object's components are copied; Unity's Instantiate also copies every
            // child in the hierarchy below the original.
            foreach (Component component in source.components)
                if (component != source.transform)
                    map[component] = copy.Attach(component.GetType());
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Value is Component && !(pair.Value is Transform))
                    for (Type type = pair.Key.GetType(); type != typeof(Component); type = type.BaseType)
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in copy.components)
                Engine.Send(component, "Awake", null);
            return map[original];
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object reference = value as Object;
            if (reference != null && map.ContainsKey(reference))
                return map[reference];
            Array array = value as Array;
            if (array == null)
                return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
                array.SetValue(Remap(array.GetValue(i), map), i);
            return array;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }

        // Takes effect at the end of the frame that reaches t seconds of game time from now.
        public static void Destroy(Object obj, float t)
        {
            if (obj)
                Engine.due.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject gameObject in Engine.scene)
                found.AddRange(gameObject.GetComponents(type));
            return found.ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;

        public Transform transform { get { return gameObject.transform; } }
        public Renderer renderer { get { return (Renderer)gameObject.GetComponent(typeof(Renderer)); } }
        public Light light { get { return (Light)gameObject.GetComponent(typeof(Light)); } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here: turning it off or on calls no OnDisable or OnEnable, unlike Unity's
        /// property, though the stub loop does skip disabled behaviours.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            Engine.scene.Add(this);
        }

        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

        public Component[] GetComponents(Type type) { return components.FindAll(type.IsInstanceOfType).ToArray(); }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component component = Attach(componentType);
            Engine.Send(component, "Awake", null);
            return component;
        }

        internal Component Attach(Type componentType)
        {
            Component component = (Component)Activator.CreateInstance(componentType);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name on every component that has one.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToArray())
                Engine.Send(component, methodName, value);
        }

        /// <summary>
        /// A tag that no object carries gives null here; Unity also throws for a tag that is not
        /// defined, which this stub never checks.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.scene.Find(gameObject => gameObject.tag == tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.FindAll(gameObject => gameObject.tag == tag).ToArray(); }
    }

    // Keeps the world pose; local values are worked out from the parent's.
    public class Transform : Component
    {
        /// <summary>
        /// Stored as the world position, so moving a parent leaves its children where they are,
        /// unlike Unity, where children follow their parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Quaternion localRotation
        {
            get { return parent ? Quaternion.Inverse(parent.rotation) * rotation : rotation; }
            set { rotation = parent ? parent.rotation * value : value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
    }

    // The engine's player loop, driven by the host: one call runs a frame.
    public static class Engine
    {
        public const float step = 0.02f;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> due = new List<KeyValuePair<Object, float>>();

        // Keeps an object out of the scene, as a prefab: it gets no messages and is not found.
        public static GameObject Prefab(GameObject original)
        {
            scene.Remove(original);
            return original;
        }

        public static void Frame()
        {
            // Each frame lasts a fixed 0.02 seconds of game time times timeScale, where Unity
            // measures the real time of each frame.
            Time.deltaTime = step * Time.timeScale;
            Call("Start");
            Call("Update");
            GUILayout.controls.Clear();
            Graphics.drawn.Clear();
            Call("OnGUI");
            foreach (KeyValuePair<Object, float> destroy in due.ToArray())
                if (destroy.Value <= Time.time)
                {
                    due.Remove(destroy);
                    Kill(destroy.Key);
                }
            Time.time += Time.deltaTime;
            Input.held.Clear();
            GUILayout.acted = -1;
        }

        // Start once on each enabled behaviour not yet started, any other message on those started.
        static void Call(string message)
        {
            foreach (GameObject gameObject in scene.ToArray())
                foreach (Component component in gameObject.components.ToArray())
                {
                    Behaviour behaviour = component as Behaviour;
                    if (behaviour == null || !behaviour.enabled || behaviour.started != (message != "Start"))
                        continue;
                    behaviour.started = true;
                    Send(behaviour, message, null);
                }
        }

        internal static void Send(Component component, string message, object value)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            GameObject gameObject = obj as GameObject;
            if (gameObject == null)
                ((Component)obj).gameObject.components.Remove((Component)obj);
            else
            {
                scene.Remove(gameObject);
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
            }
        }

        // Clears the scene and the engine's state, for a new run.
        public static void Reset()
        {
            scene.Clear();
            due.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            QualitySettings.SetQualityLevel(0, true);
            PlayerPrefs.saved.Clear();
            Application.levelAsked = null;
            Application.quitAsked = false;
        }
    }
}
