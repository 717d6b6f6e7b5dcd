// Stand-in for the Appodeal ad SDK (AppodealAds.Unity.Api): an ad service is not rebuilt; this one
// prints and records which ad types are on show, nothing more.
using System;
using System.Collections.Generic;

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        public const int BANNER_TOP = 16;
        /// <summary>The ad types on show now.</summary>
        public static readonly HashSet<int> OnShow = new HashSet<int>();

        public static void show(int adTypes)
        {
            OnShow.Add(adTypes);
            Console.WriteLine("Appodeal: ad type " + adTypes + " on show");
        }

        public static void hide(int adTypes)
        {
            OnShow.Remove(adTypes);
            Console.WriteLine("Appodeal: ad type " + adTypes + " hidden");
        }
    }
}
