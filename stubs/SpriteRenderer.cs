// Stands in for the Unity engine: draws a sprite. Nothing is drawn; the screen shows its name.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        internal override string Describe()
        {
            return sprite != null ? "sprite " + sprite.name : null;
        }
    }
}
