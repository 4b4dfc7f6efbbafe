/*
 * Handles localization. It loads per-language assets from Resources under Localized/<language>/,
 * falling back to English, and resolves text keys against a list of dictionaries that other
 * components register and remove. From Start onward it persists across scene loads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

public class LocalizationManager : SingletonBehaviour<LocalizationManager> {
  private const string LocalizedResourceFormat = "Localized/{0}/{1}";
  private const string FallbackLanguage = "English";

  /// <summary>
  /// Dictionaries are searched in order of registration, so for a duplicate key the earliest-added
  /// dictionary wins.
  /// </summary>
  private List<Dictionary<string, string>> m_textDictionaries =
      new List<Dictionary<string, string>>();

  public T LoadLocalizedResource<T>(string subpath) where T : UnityEngine.Object {
    // The folder is the SystemLanguage member name, so a French device loads
    // Localized/French/<subpath>.
    string language = Enum.GetName(typeof(SystemLanguage), Application.systemLanguage);
    string formattedPath = string.Format(LocalizedResourceFormat, language, subpath);
    T resource = Resources.Load<T>(formattedPath);
    // The English path is tried only when the device language misses, and null is returned if both
    // miss.
    if (resource == null && language != FallbackLanguage) {
      string fallbackPath = string.Format(LocalizedResourceFormat, FallbackLanguage, subpath);
      resource = Resources.Load<T>(fallbackPath);
    }
    return resource;
  }

  public void AddTextDictionary(Dictionary<string, string> dictionary) {
    m_textDictionaries.Add(dictionary);
  }

  public void RemoveTextDictionary(Dictionary<string, string> dictionary) {
    // Removes only the first entry that matches this reference.
    m_textDictionaries.Remove(dictionary);
  }

  public bool TryGetTextForKey(string key, out string text) {
    foreach (Dictionary<string, string> dictionary in m_textDictionaries) {
      if (dictionary.TryGetValue(key, out text)) {
        return true;
      }
    }
    text = null;
    return false;
  }

  public string GetTextForKey(string key) {
    string text;
    if (TryGetTextForKey(key, out text)) {
      return text;
    }
    // A missing key returns the key itself instead of null.
    return key;
  }

  /// <summary>
  /// The call is removed from builds without DEBUG. The text it builds goes to the console.
  /// </summary>
  [Conditional("DEBUG")]
  public void LogTextEntries() {
    StringBuilder output = new StringBuilder();
    int dictionaryCount = m_textDictionaries.Count;
    for (int dictionaryIndex = 0; dictionaryIndex < dictionaryCount; dictionaryIndex += 1) {
      output.AppendFormat("Dictionary: {0}\n", dictionaryIndex);
      Dictionary<string, string> dictionary = m_textDictionaries[dictionaryIndex];
      foreach (KeyValuePair<string, string> pair in dictionary) {
        output.AppendFormat("    {0}\n        {1}\n", pair.Key, pair.Value);
      }
    }
    UnityEngine.Debug.Log(output.ToString());
  }

  private void Start() {
    DontDestroyOnLoad(gameObject);
  }
}
