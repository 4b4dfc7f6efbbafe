// Stands in for the Unity engine: the languages that a LANG setting may give.
namespace UnityEngine
{
    public enum SystemLanguage
    {
        Dutch,
        English,
        French,
        German,
        Italian,
        Portuguese,
        Spanish,
        Unknown,
    }
}
