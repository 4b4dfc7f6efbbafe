// Stands in for the Unity engine: a material; only its texture offset is kept.
namespace UnityEngine
{
    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
    }
}
