using UnityEngine;
using System;

[System.Serializable]
public class LocalizationSettings : ScriptableObject
{

    public string[] sheetTitles;

    //Soll bei dem start spiel das System language benutzt werden oder eine hardcoded language?
    public bool useSystemLanguagePerDefault = true;

    /// <summary>
    /// Code der Hardgecoded language wie EN oder DE
    /// </summary>
    public string defaultLangCode = "EN";

    /// <summary>
    /// Compares each enum name with the upper-cased code, so "en" matches EN. An unknown code logs
    /// an error and falls back to EN instead of failing.
    /// </summary>
    public static LanguageCode GetLanguageEnum(string langCode)
    {
        langCode = langCode.ToUpper();

        foreach (LanguageCode langEnum in Enum.GetValues(typeof(LanguageCode)))
        {
            if (langEnum + string.Empty == langCode)
            {
                return langEnum;
            }
        }

        Debug.LogError("ERORR: There is no language: [" + langCode + "]");
        return LanguageCode.EN;
    }

}
