// Stands in for the Unity engine: a Java class of the host app. Every call goes to AndroidHost, the
// host app's stand-in, whatever the class name.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private readonly string m_className;

        public AndroidJavaClass(string className)
        {
            m_className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            AndroidHost.Call(methodName, args);
        }
    }
}
