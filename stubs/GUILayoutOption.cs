// Stands in for the Unity engine: a layout option; nothing is laid out here.
namespace UnityEngine
{
    public class GUILayoutOption
    {
        internal readonly float width;

        internal GUILayoutOption(float width)
        {
            this.width = width;
        }
    }
}
