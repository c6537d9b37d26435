// Stand-in for the AdMob plug-in, not the real SDK: there is no ad network; it prints which
// interstitial would show.
using System;

public static class AdMob
{
    public static void showInterstitial() { Console.WriteLine("AdMob: the interstitial would show"); }
}
