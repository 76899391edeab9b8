// Stand-in for Unity Ads (UnityEngine.Advertisements), whose ad service is not reached here: a video prints as a line.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show() => Console.WriteLine("Unity Ads video shown");
    }
}
