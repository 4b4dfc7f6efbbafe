// Stands in for the Unity engine: a camera. Its aspect is the screen's, set by the host, 16:9
// unless set.
using System.Globalization;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float aspect { get; set; } = 16f / 9f;

        public float orthographicSize { get; set; } = 5f;

        internal override string Describe()
        {
            return "size " + orthographicSize.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
