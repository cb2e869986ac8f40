// Stand-in for the StartApp ads SDK: there is no ad network here; loading an ad prints one line.
namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() => System.Console.WriteLine("StartApp: ad loaded");
    }
}
