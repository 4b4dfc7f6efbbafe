// Stands in for the Unity engine: an object's place in the scene's hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform m_parent;

        public Transform parent
        {
            get { return m_parent; }
        }

        public Transform root
        {
            get { return m_parent == null ? this : m_parent.root; }
        }

        /// <summary>
        /// Only the child lists change in this stub. Unity's SetParent also adjusts the local
        /// position so the world position stays the same.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (m_parent != null)
            {
                m_parent.children.Remove(this);
            }
            m_parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }
    }
}
