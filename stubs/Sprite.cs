// Stands in for the Unity engine: a picture. Art is a blank placeholder: a sprite has a name only.
namespace UnityEngine
{
    public class Sprite : Object
    {
    }
}
