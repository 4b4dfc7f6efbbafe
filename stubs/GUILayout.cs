// Stands in for the Unity engine: immediate-mode GUI controls. Each OnGUI pass numbers the controls
// it draws; the host's part presses control N, or types text into it, for the next pass.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public static class GUILayout
    {
        private static List<string> ms_drawing = new List<string>();
        private static List<string> ms_lastPass = new List<string>();
        private static int ms_depth;
        private static int ms_pressed = -1;
        private static string ms_typed;

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption(width);
        }

        public static void BeginVertical(string style = null, params GUILayoutOption[] options)
        {
            ms_depth++;
        }

        public static void BeginHorizontal(string style = null, params GUILayoutOption[] options)
        {
            ms_depth++;
        }

        /// <summary>
        /// Closes the last group opened, of either kind.
        /// </summary>
        public static void EndVertical()
        {
            ms_depth--;
        }

        public static void EndHorizontal()
        {
            ms_depth--;
        }

        /// <summary>
        /// The body is empty and the call takes no control number, whereas Unity's FlexibleSpace
        /// takes up the spare room of the group being laid out.
        /// </summary>
        public static void FlexibleSpace()
        {
        }

        public static void Label(string text)
        {
            Draw("Label " + text);
        }

        public static bool Button(string text)
        {
            return Draw("Button " + text) && ms_typed == null;
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            bool typedInto = Draw("TextField " + text) && ms_typed != null;
            return typedInto ? ms_typed : text;
        }

        public static bool Toggle(bool value, string text)
        {
            return Draw("Toggle " + text + ": " + value) ? !value : value;
        }

        /// <summary>
        /// Numbers the control and tells whether the host's part pressed it.
        /// </summary>
        private static bool Draw(string control)
        {
            int number = ms_drawing.Count;
            ms_drawing.Add(new string(' ', ms_depth * 2) + "[" + number + "] " + control +
                (GUI.enabled ? string.Empty : " (disabled)"));
            return number == ms_pressed && GUI.enabled;
        }

        internal static void Press(int number, string text)
        {
            ms_pressed = number;
            ms_typed = text;
        }

        internal static void BeginPass()
        {
            ms_drawing = new List<string>();
            ms_depth = 0;
        }

        internal static void EndPass()
        {
            ms_lastPass = ms_drawing;
            Press(-1, null);
        }

        internal static void Render(StringBuilder output)
        {
            if (ms_lastPass.Count > 0)
            {
                output.AppendLine("GUI:");
            }
            foreach (string control in ms_lastPass)
            {
                output.Append("  ").AppendLine(control);
            }
        }

        internal static void Reset()
        {
            BeginPass();
            EndPass();
        }
    }
}
