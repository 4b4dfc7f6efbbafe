// Stands in for the Unity engine: the base of every engine object. A destroyed object compares
// equal to null, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_name = string.Empty;
        internal bool m_destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Only components on active objects are found.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject obj in Engine.objects)
            {
                if (!obj.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component component in obj.components)
                {
                    T match = component as T;
                    if (match != null)
                    {
                        found.Add(match);
                    }
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Anything that is neither a GameObject nor a Component throws InvalidCastException here,
        /// unlike Unity, which destroys assets such as a Material.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = obj as GameObject;
            if (gameObject != null)
            {
                Engine.DestroyObject(gameObject);
            }
            else
            {
                Engine.DestroyComponent((Component)obj);
            }
        }

        /// <summary>
        /// Keeps the object's root across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Component component = target as Component;
            GameObject obj = component != null ? component.gameObject : (GameObject)target;
            obj.transform.root.gameObject.m_keptOnLoad = true;
        }

        public static bool operator ==(Object left, Object right)
        {
            bool leftNull = (object)left == null || left.m_destroyed;
            bool rightNull = (object)right == null || right.m_destroyed;
            if (leftNull || rightNull)
            {
                return leftNull && rightNull;
            }
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(Object left, Object right)
        {
            return !(left == right);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
