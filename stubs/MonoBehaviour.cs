// Stands in for the Unity engine: the base of every script. The engine finds its messages (Awake,
// OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy, ...) by reflection.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool m_awoken;
        internal bool m_enabled;
        internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }
    }
}
