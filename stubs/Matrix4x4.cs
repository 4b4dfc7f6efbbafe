// Stands in for the Unity engine: a transform matrix; the stand-in keeps translation and scale.
namespace UnityEngine
{
    public struct Matrix4x4
    {
        public Vector3 translation;
        public Vector3 scale;

        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
        {
            return new Matrix4x4 { translation = position, scale = scale };
        }
    }
}
