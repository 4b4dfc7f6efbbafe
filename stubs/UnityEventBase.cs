// Stands in for the Unity engine: the listener list behind every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public abstract class UnityEventBase
    {
        private readonly List<Delegate> m_listeners = new List<Delegate>();

        protected void Add(Delegate call)
        {
            m_listeners.Add(call);
        }

        protected void Remove(Delegate call)
        {
            m_listeners.Remove(call);
        }

        /// <summary>
        /// A copy, so a listener may add or remove listeners while the event runs.
        /// </summary>
        protected List<Delegate> Listeners()
        {
            return new List<Delegate>(m_listeners);
        }
    }
}
