// Stand-in for the Heyzap SDK, not the real one: there is no ad network; an interstitial shows,
// as a printed line, only after start and a fetch of its tag.
using System;
using System.Collections.Generic;

public static class HeyzapAds
{
    internal static bool started;
    public static void start(string publisherId, int options) { started = true; }
}

public static class HZInterstitialAd
{
    static readonly HashSet<string> fetched = new HashSet<string>();

    public static void fetch(string tag)
    {
        if (HeyzapAds.started) fetched.Add(tag);
    }

    public static void show(string tag)
    {
        if (fetched.Remove(tag)) Console.WriteLine("Heyzap: the interstitial '" + tag + "' would show");
    }
}
