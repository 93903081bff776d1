// Stand-ins for the four ad networks that Player calls (Unity Ads, AdMob, Heyzap, StartApp). No ad
// network is reachable here: none is ready unless a test sets it, and each call that would show,
// load or remove an ad prints one line naming the network and the call.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static bool IsReady() => ready;
        public static void Show() => Console.WriteLine("Unity Ads: Show");
    }
}

namespace admob
{
    public enum AdPosition { BOTTOM_LEFT }

    public record AdSize(int width, int height);

    public class Admob
    {
        static readonly Admob instance = new();
        public bool interstitialReady;

        public static Admob Instance() => instance;
        public bool isInterstitialReady() => interstitialReady;
        public void showInterstitial() => Console.WriteLine("AdMob: showInterstitial");
        public void loadInterstitial() => Console.WriteLine("AdMob: loadInterstitial");

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string adUnitId, string name) =>
            Console.WriteLine($"AdMob: showNativeBannerRelative {size.width}x{size.height} {position} {name}");

        public void removeBanner(string name) => Console.WriteLine($"AdMob: removeBanner {name}");
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;
        public static bool IsAvailable() => available;
        public static void fetch() => Console.WriteLine("Heyzap: fetch");
        public static void show() => Console.WriteLine("Heyzap: show");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => Console.WriteLine("StartApp: loadAd");
        public static void showAd() => Console.WriteLine("StartApp: showAd");
    }
}
