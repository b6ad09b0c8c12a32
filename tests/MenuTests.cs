using UnityEngine;
using Xunit;

/// <summary>J1-J11: the menu and profile (scene 0).</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void J10_LocalizedTextMesh_SetsTheStoredTextOfItsKeyInTheSettingsLanguage()
    {
        var english = Script<LocalizedTextMesh>("Title", t => t.keyValue = "OPTIONS");
        Assert.Equal("Options", english.GetComponent<TextMesh>().text);

        var settings = ScriptableObject.CreateInstance<LocalizationSettings>();
        settings.defaultLangCode = "de";
        Host.Resource("LocalizationSettings", settings);
        var german = Script<LocalizedTextMesh>("Title", t => t.keyValue = "OPTIONS");
        Assert.Equal("Optionen", german.GetComponent<TextMesh>().text);
    }
}
