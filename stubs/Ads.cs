// Stand-ins for the ad networks (no ad network here): Unity Ads, Heyzap and the admob plug-in.
// Nothing is ready unless a caller sets it; every show is counted; banners are kept by name.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool ready;
        public static int shown;
        public static bool IsReady() => ready;
        public static void Show() => shown++;
    }
}

namespace Heyzap
{
    public static class HZInterstitialAd
    {
        public static bool available;
        public static int shown;
        public static bool isAvailable() => available;
        public static void show() => shown++;
    }
}

namespace admob
{
    public class Admob
    {
        static readonly Admob instance = new();
        public readonly System.Collections.Generic.HashSet<string> banners = new();
        public static Admob Instance() => instance;
        public void showNativeBannerRelative(AdSize size, int position, int marginY, string unitId, string name) => banners.Add(name);
        public void removeNativeBanner(string name) => banners.Remove(name);
    }

    public class AdSize
    {
        public AdSize(int width, int height) { }
    }

    public static class AdPosition
    {
        public const int BOTTOM_RIGHT = 8;
    }
}
