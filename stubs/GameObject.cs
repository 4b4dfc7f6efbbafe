// Stands in for the Unity engine: an object in a scene, holding its components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool m_keptOnLoad;
        private bool m_activeSelf = true;
        private readonly Transform m_transform;

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                return m_activeSelf && !m_destroyed &&
                    (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Activation runs Awake on first activation, then OnEnable; deactivation runs OnDisable and
        /// stops the object's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (value == m_activeSelf)
            {
                return;
            }
            if (!value && activeInHierarchy)
            {
                Engine.Deactivate(this);
            }
            m_activeSelf = value;
            if (value && activeInHierarchy)
            {
                Engine.Activate(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Adds what [RequireComponent] names first. At run time an active object's new script gets
        /// Awake and OnEnable at once; while a scene is built they wait until it is built.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Engine.InitSerializedFields(component);
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && !Engine.building && activeInHierarchy)
            {
                Engine.Wake(script);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Searches this object and then its children, depth first, on active objects only.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            T found = GetComponent<T>();
            foreach (Transform child in m_transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>
        /// The first active object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject obj in Engine.objects)
            {
                if (obj.name == name && obj.activeInHierarchy)
                {
                    return obj;
                }
            }
            return null;
        }

        /// <summary>
        /// Calls the method on every script of this object that has it with 0 or 1 parameter; an
        /// error goes to the console when none has.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && Engine.FindMethod(script.GetType(), methodName) != null)
                {
                    received = true;
                    Engine.Message(script, methodName, value);
                }
            }
            if (!received)
            {
                Debug.LogErrorFormat("SendMessage {0} has no receiver on {1}!", methodName, name);
            }
        }

        private Component GetComponent(Type type)
        {
            return components.Find(component => type.IsInstanceOfType(component));
        }
    }
}
