// Stands in for the Unity engine: a UI button; the host's part presses it.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        private readonly UnityEvent m_onClick = new UnityEvent();

        public UnityEvent onClick
        {
            get { return m_onClick; }
        }

        internal override string Describe()
        {
            return "[button]";
        }
    }
}
