// Stands in for the Unity engine: the immediate-mode GUI's state.
namespace UnityEngine
{
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }

        /// <summary>
        /// A control drawn while this is false can't be pressed.
        /// </summary>
        public static bool enabled { get; set; } = true;
    }
}
