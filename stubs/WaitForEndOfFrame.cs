// Stands in for the Unity engine: a coroutine that yields this resumes at the end of the frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
