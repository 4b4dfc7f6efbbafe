// Stands in for the Unity engine: something drawn with a material. Nothing is drawn.
using System.Globalization;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private readonly Material m_material = new Material();

        public Material material
        {
            get { return m_material; }
        }

        internal override string Describe()
        {
            Vector2 offset = m_material.mainTextureOffset;
            return string.Format(CultureInfo.InvariantCulture, "offset ({0:0.##}, {1:0.##})", offset.x, offset.y);
        }
    }
}
