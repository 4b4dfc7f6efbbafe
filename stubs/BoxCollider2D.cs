// Stands in for the Unity engine: the area that takes taps. No physics runs.
namespace UnityEngine
{
    public class BoxCollider2D : Component
    {
        public bool enabled { get; set; } = true;

        internal override string Describe()
        {
            return enabled ? null : "collider off";
        }
    }
}
