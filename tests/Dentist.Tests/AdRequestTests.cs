/*
 * Checks that Utils.BuildAdRequest carries every field set on an AdRequest through to the
 * NativeRequest that Externs.Request reads back. It also checks that a bare AdRequest leaves the
 * lists empty and the birthday, gender and child-directed flag null. The assembly attribute below
 * stops xUnit from running test classes in parallel, since the other classes here change static
 * game state such as GameStatic and PlayerPrefs.
 */
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.iOS;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Dentist.Tests
{
    public class AdRequestTests
    {
        [Fact]
        public void BuildAdRequestHandsEverySetFieldToTheNativeSideAndSkipsNulls()
        {
            AdRequest request = new AdRequest();
            request.Keywords.Add("dentist");
            request.Keywords.Add("kids");
            request.TestDevices.Add("device-1");
            request.Birthday = new DateTime(2010, 4, 23, 17, 30, 0);
            request.Gender = Gender.Female;
            request.TagForChildDirectedTreatment = true;
            request.Extras["color_bg"] = "9B30FF";

            NativeRequest native = Externs.Request(Utils.BuildAdRequest(request));

            Assert.Equal(new[] { "dentist", "kids" }, native.Keywords);
            Assert.Equal(new[] { "device-1" }, native.TestDevices);
            // Only the year, month and day of the birthday reach the native side; the 17:30 time
            // of day is dropped.
            Assert.Equal(new[] { 2010, 4, 23 }, native.Birthday);
            Assert.Equal((int)Gender.Female, native.Gender);
            Assert.True(native.ChildDirected);
            Assert.Equal("9B30FF", native.Extras["color_bg"]);
            // The request agent is the same fixed string for a filled request and for an empty
            // one.
            Assert.Equal("unity-3.0.3", native.RequestAgent);

            NativeRequest empty = Externs.Request(Utils.BuildAdRequest(new AdRequest()));

            Assert.Empty(empty.Keywords);
            Assert.Empty(empty.TestDevices);
            Assert.Null(empty.Birthday);
            Assert.Null(empty.Gender);
            Assert.Null(empty.ChildDirected);
            Assert.Empty(empty.Extras);
            Assert.Equal("unity-3.0.3", empty.RequestAgent);
        }
    }
}
