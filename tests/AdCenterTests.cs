/*
 * Tests the ad event hub reached through AdCenter.inst. Each test boots the example and hooks
 * recorders onto named events with RegisterEvent. It then drives ads through script commands
 * passed to Run, or through direct calls to WatchAd, Init and OnAdAction. Finally it compares the
 * events heard, their data and the printed log.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AdCenterTests : GameTest
{
    static readonly string[] Events = { "OnAdLoaded", "OnVideoCached", "OnAdShown", "OnAdExposured", "OnVideoCompleted", "OnRewarded", "OnAdClosed", "OnError" };

    public AdCenterTests()
    {
        ExampleHost.Boot();
    }

    List<string> Listen()
    {
        List<string> heard = new List<string>();
        foreach (string name in Events)
        {
            // Every event gets a recorder that appends its name, plus a space and the data when
            // the data is a string, so an error becomes a single entry.
            AdCenter.inst.RegisterEvent(name, data => heard.Add(name + (data is string text ? " " + text : "")));
        }
        return heard;
    }

    [Fact]
    public void WatchingAnAdShowsItAndPassesTheRewardData()
    {
        List<string> heard = Listen();
        Dictionary<string, string> reward = null;
        AdCenter.inst.RegisterEvent("OnRewarded", data => reward = (Dictionary<string, string>)data);

        string log = Run("script AdCenter.inst.WatchAd");

        // OnAdLoaded and OnVideoCached are expected after OnAdClosed, so one watch must also fire
        // the load events once the ad closes.
        Assert.Equal(new[] { "OnAdShown", "OnAdExposured", "OnVideoCompleted", "OnRewarded", "OnAdClosed", "OnAdLoaded", "OnVideoCached" }, heard);
        Assert.Equal(Constants.rewardVideoPosId, reward["placementId"]);
        Assert.Contains("GDT_UNITY_LOG: ecpm=", log);
        Assert.Contains("GDT_UNITY_LOG: placementId=" + Constants.rewardVideoPosId, log);
    }

    [Fact]
    public void ALoadErrorReachesHandlersAsCodeAndMessage()
    {
        List<string> heard = Listen();
        AdCenter.inst.Init(Constants.appid, "");
        AdCenter.inst.WatchAd();
        // An empty placement id leaves WatchAd with only OnError, whose string data joins the code
        // and the message with a semicolon.
        Assert.Equal(new[] { "OnError 4002;placement id is empty" }, heard);
    }

    [Fact]
    public void HandlersChainPerEventAndRemoveOneAtATime()
    {
        AdCenter.inst.OnAdAction("OnAdClosed");
        int calls = 0;
        System.Action<object> handler = data => calls++;
        AdCenter.inst.RegisterEvent("OnAdClosed", handler);
        AdCenter.inst.RegisterEvent("OnAdClosed", handler);
        AdCenter.inst.OnAdAction("OnAdClosed");
        Assert.Equal(2, calls);

        // The same delegate registered twice runs twice. Each RemoveEvent drops one registration,
        // so calls go 2, 3, then stay 3, and removing from an event that lacks the handler must
        // not throw.
        AdCenter.inst.RemoveEvent("OnAdClosed", handler);
        AdCenter.inst.OnAdAction("OnAdClosed");
        Assert.Equal(3, calls);
        AdCenter.inst.RemoveEvent("OnAdClosed", handler);
        AdCenter.inst.RemoveEvent("OnAdShown", handler);
        AdCenter.inst.OnAdAction("OnAdClosed");
        Assert.Equal(3, calls);
    }

    [Fact]
    public void EachWatchReplacesThePreviousAdComponent()
    {
        Run("script AdCenter.inst.WatchAd", "script AdCenter.inst.WatchAd", "frames 1");
        Assert.Single(AdCenter.inst.GetComponentsInChildren<RewardVideoAdObject>(true));
    }

    [Fact]
    public void AnAdObjectShowsNothingBeforeItLoads()
    {
        Assert.Equal("", Run("script RewardVideoAdObject.ShowRewardVideoAd").Replace("=> (void) (reflection)", "").Trim());
    }
}
