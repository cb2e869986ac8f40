// Stand-in for the Heyzap ads SDK: there is no ad network here. Fetch makes an ad ready, IsAvailable says whether
// one is, Show uses it up; each ad shown prints one line, and nothing is drawn.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherId, int options) { }
    }

    public static class HZIncentivizedAd
    {
        static bool ready;
        public static void Fetch() => ready = true;
        public static bool IsAvailable() => ready;

        public static void Show()
        {
            if (ready) Console.WriteLine("Heyzap: rewarded ad shown");
            ready = false;
        }
    }

    public static class HZVideoAd
    {
        public static void Fetch() { }
    }

    public static class HZInterstitialAd
    {
        public static void Show() => Console.WriteLine("Heyzap: interstitial ad shown");
    }
}
