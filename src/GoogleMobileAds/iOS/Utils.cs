/*
 * Converts a managed AdRequest into a native iOS request handle. It creates an empty native
 * request, then copies each keyword, test device, optional targeting value and extra into it
 * through Externs calls. Finally it sets a request agent string and returns the raw pointer.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;


namespace GoogleMobileAds.iOS
{
    internal class Utils
    {
        public Utils() {}

        public static IntPtr BuildAdRequest(AdRequest request)
        {
            IntPtr _request = Externs.GADUCreateRequest();

            foreach (string keyword in request.Keywords)
            {
                Externs.GADUAddKeyword(_request, keyword);
            }

            foreach (string deviceId in request.TestDevices)
            {
                Externs.GADUAddTestDevice(_request, deviceId);
            }

            // Birthday, gender and the child-directed flag are forwarded only when set, leaving
            // the native request untouched otherwise; the birthday goes across as separate year,
            // month and day numbers.
            if (request.Birthday != null)
            {
                DateTime birthday = request.Birthday.GetValueOrDefault();
                Externs.GADUSetBirthday(_request, birthday.Year, birthday.Month, birthday.Day);
            }

            if (request.Gender != null)
            {
                Externs.GADUSetGender(_request, (int)request.Gender.GetValueOrDefault());
            }

            if (request.TagForChildDirectedTreatment != null)
            {
                Externs.GADUTagForChildDirectedTreatment(_request, request.TagForChildDirectedTreatment.GetValueOrDefault());
            }

            foreach (KeyValuePair<string, string> extra in request.Extras)
            {
                Externs.GADUSetExtra(_request, extra.Key, extra.Value);
            }

            Externs.GADUSetRequestAgent(_request, "unity-3.0.3");

            return _request;
        }
    }
}
