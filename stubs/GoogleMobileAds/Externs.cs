// Stand-in for Google Mobile Ads' native iOS calls (GoogleMobileAds.iOS.Externs): each call keeps
// what it was handed on the request handle, so that it can be read back. No ad service is reached.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.iOS
{
    public class NativeRequest
    {
        public List<string> Keywords = new List<string>();
        public List<string> TestDevices = new List<string>();
        public int[] Birthday;
        public int? Gender;
        public bool? ChildDirected;
        public Dictionary<string, string> Extras = new Dictionary<string, string>();
        public string RequestAgent;
    }

    public static class Externs
    {
        static readonly Dictionary<IntPtr, NativeRequest> _requests = new Dictionary<IntPtr, NativeRequest>();

        /// <summary>What the native side holds for a request handle.</summary>
        public static NativeRequest Request(IntPtr request) { return _requests[request]; }

        public static IntPtr GADUCreateRequest()
        {
            IntPtr handle = new IntPtr(_requests.Count + 1);
            _requests[handle] = new NativeRequest();
            return handle;
        }

        public static void GADUAddKeyword(IntPtr request, string keyword) { _requests[request].Keywords.Add(keyword); }

        public static void GADUAddTestDevice(IntPtr request, string deviceId) { _requests[request].TestDevices.Add(deviceId); }

        public static void GADUSetBirthday(IntPtr request, int year, int month, int day) { _requests[request].Birthday = new int[] { year, month, day }; }

        public static void GADUSetGender(IntPtr request, int genderCode) { _requests[request].Gender = genderCode; }

        public static void GADUTagForChildDirectedTreatment(IntPtr request, bool childDirectedTreatment) { _requests[request].ChildDirected = childDirectedTreatment; }

        public static void GADUSetExtra(IntPtr request, string key, string value) { _requests[request].Extras[key] = value; }

        public static void GADUSetRequestAgent(IntPtr request, string requestAgent) { _requests[request].RequestAgent = requestAgent; }
    }
}
