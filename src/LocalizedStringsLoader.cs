/*
 * Registers one localized string table with LocalizationManager for this object's lifetime. Awake
 * loads and parses the text asset and adds the resulting dictionary, and OnDestroy removes that
 * same dictionary instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizedStringsLoader : MonoBehaviour {
  [SerializeField] string m_resourcePath;

  Dictionary<string, string> m_textDictionary;

  private void Awake() {
    LocalizationManager localizationManager = LocalizationManager.instance;
    TextAsset textAsset = localizationManager.LoadLocalizedResource<TextAsset>(m_resourcePath);
    var parser = new LocalizedStringsParser();
    m_textDictionary = parser.ParseToDictionary(textAsset.text);
    localizationManager.AddTextDictionary(m_textDictionary);
  }

  private void OnDestroy() {
    // Removal is skipped when no manager exists at teardown.
    if (SingletonBehaviour<LocalizationManager>.exists) {
      LocalizationManager localizationManager = LocalizationManager.instance;
      localizationManager.RemoveTextDictionary(m_textDictionary);
    }
  }
}
