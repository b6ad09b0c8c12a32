
/// <summary>
/// The languages there are texts for: EN and DE.
/// </summary>
public enum LanguageCode
{
    EN,
    DE
}
