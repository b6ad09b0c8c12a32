using UnityEngine;

/// <summary>
/// Dieses Script stellt sicher, dass eine TextMehs mittels eines Keys Übersetzt wird.
/// </summary>
[RequireComponent(typeof(TextMesh))]
public class LocalizedTextMesh : MonoBehaviour
{

    public string keyValue;

    /// <summary>
    /// Translating in Awake sets the text before any Start runs. RequireComponent guarantees the
    /// TextMesh that LocalizeTextMesh fetches.
    /// </summary>
    public void Awake()
    {
        LocalizeTextMesh(keyValue);
    }
    public void LocalizeTextMesh(string keyValue)
    {
        if (keyValue == null)
        {
            Debug.LogError("Please set the KeyValue that should be used for this TextMesh (" + name + ")");
            return;
        }

        TextMesh tm = gameObject.GetComponent<TextMesh>();
        tm.text = Language.Get(keyValue);
    }
   
}
