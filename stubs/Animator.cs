// Stands in for the Unity engine: an animation controller. Nothing is animated; it keeps the last
// trigger and its bools for the screen.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();
        private string m_lastTrigger;

        /// <summary>
        /// The controller's parameters, which the scene sets.
        /// </summary>
        public AnimatorControllerParameter[] parameters { get; set; } = new AnimatorControllerParameter[0];

        public void SetTrigger(string name)
        {
            m_lastTrigger = name;
        }

        public void SetBool(string name, bool value)
        {
            m_bools[name] = value;
        }

        internal override string Describe()
        {
            var shown = new StringBuilder();
            if (m_lastTrigger != null)
            {
                shown.Append("trigger ").Append(m_lastTrigger);
            }
            foreach (KeyValuePair<string, bool> pair in m_bools)
            {
                if (pair.Value)
                {
                    shown.Append(shown.Length > 0 ? " " : string.Empty).Append(pair.Key);
                }
            }
            return shown.ToString();
        }
    }
}
