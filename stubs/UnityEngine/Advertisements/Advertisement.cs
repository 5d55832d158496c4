// Stand-in of the Unity Ads SDK: no ad network is reachable, so an ad is only written out.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static bool isSupported { get { return true; } }

        public static void Initialize(string appId)
        {
            gameId = appId;
            Console.WriteLine("Unity Ads: initialized for game " + appId);
        }

        public static bool IsReady()
        {
            return !string.IsNullOrEmpty(gameId);
        }

        public static void Show()
        {
            Console.WriteLine("Unity Ads: showing an ad for game " + gameId);
        }
    }
}
