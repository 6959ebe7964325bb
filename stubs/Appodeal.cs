// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api, AppodealAds.Unity.Common).
// No ad network here: nothing is ever loaded, and show prints one line the first time each ad type
// is asked for after initialize (so once a scene), never a line a frame.
using System;
using System.Collections.Generic;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int INTERSTITIAL = 2;
        public const int BANNER_BOTTOM = 8;
        static string appKey;
        static readonly HashSet<int> shown = new HashSet<int>();

        public static void initialize(string appKey)
        {
            Appodeal.appKey = appKey;
            shown.Clear();
        }

        public static bool isLoaded(int adTypes) => false;

        public static void show(int adTypes)
        {
            if (shown.Add(adTypes)) Console.WriteLine($"ad {AdTypes.Name(adTypes)} for app {appKey}: no ad network here");
        }
    }
}

namespace AppodealAds.Unity.Common
{
    public static class AdTypes
    {
        public static string Name(int adTypes) => adTypes == 2 ? "INTERSTITIAL" : adTypes == 8 ? "BANNER_BOTTOM" : adTypes.ToString();
    }
}
