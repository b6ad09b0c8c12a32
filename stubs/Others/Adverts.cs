// Stand-in for the game's advert service (ReklamScript, outside code: the ad network wrapper the scripts
// call). No real adverts: it records that an interstitial was shown, and the host reads the count.
public static class ReklamScript
{
    internal static int interstitials;

    /// <summary>Shows a full-screen advert; here it is counted (Host.InterstitialsShown).</summary>
    public static void InsterstitialGoster() => interstitials++;
}

public static partial class Host
{
    /// <summary>How many interstitial adverts the game has shown.</summary>
    public static int InterstitialsShown => ReklamScript.interstitials;
}
