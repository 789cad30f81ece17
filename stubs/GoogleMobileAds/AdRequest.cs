// Stand-in for Google Mobile Ads' AdRequest (GoogleMobileAds.Api): the targeting that
// GoogleMobileAds.iOS.Utils hands to the native side. No ad service is reached.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public class AdRequest
    {
        public List<string> Keywords = new List<string>();
        public List<string> TestDevices = new List<string>();
        public DateTime? Birthday;
        public Gender? Gender;
        public bool? TagForChildDirectedTreatment;
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
    }
}
