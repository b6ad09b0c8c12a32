using UnityEngine;

/// <summary>
/// Texts by key for the current language: LocalizationSettings' defaultLangCode, read from the
/// language file Resources/Languages/&lt;code&gt; with one "key=text" per line.
/// </summary>
public static class Language
{
    public static string Get(string key)
    {
        LocalizationSettings settings = Resources.Load<LocalizationSettings>("LocalizationSettings");
        string code = settings ? settings.defaultLangCode : ScriptableObject.CreateInstance<LocalizationSettings>().defaultLangCode;
        TextAsset file = Resources.Load<TextAsset>("Languages/" + LocalizationSettings.GetLanguageEnum(code));
        foreach (string line in file.text.Split('\n'))
        {
            string[] pair = line.Split(new[] { '=' }, 2);
            if (pair.Length == 2 && pair[0].Trim() == key)
            {
                return pair[1].Trim();
            }
        }
        return key;
    }
}
