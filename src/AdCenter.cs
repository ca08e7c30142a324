/*
 * Shows rewarded video ads through the Tencent GDT SDK and forwards each SDK callback to game code
 * as a named event. A single AdCenter, kept across scene loads, is initialized once. Each WatchAd
 * call then attaches a new RewardVideoAdObject and loads an ad with an ADListener, which shows the
 * ad as soon as it loads. Every callback goes through inst.OnAdAction to the handlers registered
 * under that callback's name. The loaded flag is static, so every ad component shares it.
 */
using System;
using UnityEngine;
using Tencent.GDT;
using System.Collections.Generic;

public class AdCenter : MonoBehaviour
{
    //单例
    static AdCenter m_inst;
    /// <summary>
    /// This is null until Awake has run, and the listener callbacks dereference it without
    /// checking.
    /// </summary>
    public static AdCenter inst { get { return m_inst; } }

    RewardVideoAdObject adObject;//激励视频广告

    //存储广告id
    string appId;
    /// <summary>
    /// Init stores this and WatchAd reads it, so Init must run before the first WatchAd.
    /// </summary>
    string placementId;

    /// <summary>
    /// Maps an event name such as "OnRewarded" to a multicast handler. RegisterEvent creates it
    /// lazily, so it stays null until the first registration.
    /// </summary>
    Dictionary<string, Action<object>> dic;

    void Awake()
    {
        // The listener raises its events through inst, so this must run before any ad callback.
        m_inst = this;
        DontDestroyOnLoad(m_inst.gameObject);
    }

    //需要在游戏开始时进行初始化
    public void Init(string appId, string placementId)
    {
        this.appId = appId;
        this.placementId = placementId;

        //初始化广点通
        GDTSDKManager.Init(appId);
    }

    //开始观看激励视频广告
    public void WatchAd()
    {
        // Each request replaces the previous ad component; a load callback shows the ad that
        // its listener was made for.
        if (adObject != null)
        {
            Destroy(adObject);
            adObject = null;
        }

        adObject = this.gameObject.AddComponent<RewardVideoAdObject>();
        adObject.LoadRewardVideoAd(new ADListener { ad = adObject }, placementId);
    }

    class ADListener : IRewardVideoAdListener
    {
        public RewardVideoAdObject ad;

        public void OnAdLoaded()
        {
            string msg = "OnAdLoaded";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            // This must come before the show call, because ShowRewardVideoAd does nothing while
            // the shared loaded flag is false.
            ad.SetLoaded();

            //不等回调了自动显示玩家已经点击了看广告  毕竟因为广告可能没赚也会报错
            ad.ShowRewardVideoAd();

            inst.OnAdAction("OnAdLoaded");
        }

        public void OnVideoCached()
        {
            inst.OnAdAction("OnVideoCached");
        }

        public void OnAdShown()
        {
            string msg = "OnAdShown";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            inst.OnAdAction(msg);
        }

        public void OnAdExposured()
        {
            string msg = "OnAdExposured";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            inst.OnAdAction(msg);
        }

        public void OnRewarded(Dictionary<string, string> rewardData)
        {
            string msg = "OnRewarded";
            Debug.unityLogger.Log(Constants.tagForLog, msg);

            foreach (KeyValuePair<string, string> kv in rewardData)
            {
                Debug.unityLogger.Log(Constants.tagForLog, kv.Key + "=" + kv.Value);
            }
            // "OnRewarded" handlers receive the SDK's reward dictionary as their object argument.
            // The other events pass null, except OnError.
            inst.OnAdAction("OnRewarded", rewardData);
        }

        public void OnAdClicked()
        {
            string msg = "OnAdClicked";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            inst.OnAdAction("OnAdClicked");
        }

        public void OnVideoCompleted()
        {
            string msg = "OnVideoCompleted";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            inst.OnAdAction("OnVideoCompleted");
        }

        public void OnAdClosed()
        {
            string msg = "OnAdClosed";
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            inst.OnAdAction("OnAdClosed");
        }

        public void OnError(AdError error)
        {
            int errCode = error.GetErrorCode();
            string errMsg = error.GetErrorMsg();

            string msg = "OnError" + errMsg;
            Debug.unityLogger.Log(Constants.tagForLog, msg);
            // Error handlers get one string that joins code and message with a semicolon, so code
            // 12 with message "timeout" arrives as "12;timeout".
            inst.OnAdAction("OnError", errCode + ";" + errMsg);
        }

    }

    #region 事件

    /// <summary>
    /// 事件存储器
    /// </summary>
    /// <param name="str">键</param>
    /// <param name="action">值</param>
    public void RegisterEvent(string str, Action<object> action)
    {
        if (dic == null)
        {
            dic = new Dictionary<string, Action<object>>();
        }
        // Registering the same handler twice adds it twice, so it then runs once per registration.
        if (dic.ContainsKey(str))
        {
            dic[str] += action;
        }
        else dic[str] = action;
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    /// <param name="str"></param>
    /// <param name="action"></param>
    public void RemoveEvent(string str, Action<object> action)
    {
        if (dic == null)
        {
            return;
        }
        if (dic.ContainsKey(str))
        {
            // Removing the last handler leaves the key mapped to null, which OnAdAction treats as
            // having no handlers.
            dic[str] -= action;
        }
    }

    /// <summary>
    /// 事件触发器
    /// </summary>
    /// <param name="eventStr"></param>
    public void OnAdAction(string eventStr, object obj = null)
    {
        if (dic == null)
            return;
        Action<object> a = null;
        // An unknown name leaves a null here, so events that nobody registered for are dropped
        // silently.
        dic.TryGetValue(eventStr, out a);
        if (a != null)
            a(obj);
    }
    #endregion 
}


public class RewardVideoAdObject : MonoBehaviour
{
    bool volumeOn = true;

    RewardVideoAd rewardVideoAd;
    /// <summary>
    /// The flag is static, so a load through any instance resets it for all of them.
    /// LoadRewardVideoAd clears it and the listener's OnAdLoaded sets it.
    /// </summary>
    static bool isLoaded = false;

    public void LoadRewardVideoAd(IRewardVideoAdListener listener, string placementId)
    {
        RewardVideoAdObject.isLoaded = false;
        rewardVideoAd = new RewardVideoAd(placementId);
        rewardVideoAd.SetListener(listener);
        rewardVideoAd.SetVideoMuted(!volumeOn);
        rewardVideoAd.LoadAd();
    }

    public void ShowRewardVideoAd()
    {
        if (rewardVideoAd == null || !RewardVideoAdObject.isLoaded)
        {
            return;
        }
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm=" + rewardVideoAd.GetECPM());
        Debug.unityLogger.Log(Constants.tagForLog, "ecpm level=" + rewardVideoAd.GetECPMLevel());
        rewardVideoAd.ShowAD();
    }

    public void SetLoaded()
    {
        RewardVideoAdObject.isLoaded = true;
    }
}
