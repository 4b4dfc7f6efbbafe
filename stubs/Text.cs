// Stands in for the Unity engine: a UI text; the screen shows it in quotes.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text { get; set; } = string.Empty;

        internal override string Describe()
        {
            return "\"" + text + "\"";
        }
    }
}
