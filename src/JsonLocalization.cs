/*
 * Looks up localized text by key from a JSON resource that is parsed once on first use and then
 * cached. The language comes from PlayerPrefs, English by default, and is read on every call.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/* 多语言文本: Resources/Localization.json中每个key有English和Chinese两种文本 */
public class JsonLocalization {

  private static Dictionary<string, Dictionary<string, string>> _texts;

  public static void SetUseLan(string lan) {
    PlayerPrefs.SetString("UseLanguage", lan);
  }

  /* 没有这个key或这种语言时返回key本身 */
  public static string GetLanText(string key) {
    if (_texts == null) {
      // The first lookup parses Resources/Localization. SetUseLan needs no reload, because the
      // language is read again on each lookup.
      _texts = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("Localization").text);
    }

    Dictionary<string, string> lanTexts;
    string text;
    if (_texts.TryGetValue(key, out lanTexts) && lanTexts.TryGetValue(PlayerPrefs.GetString("UseLanguage", "English"), out text)) {
      return text;
    }
    return key;
  }

  /* {0}, {1}...依次填入args */
  public static string GetLanText(string key, string[] args) {
    // A missing key returns the key itself, and string.Format then uses that key as the format.
    return string.Format(GetLanText(key), args);
  }
}
