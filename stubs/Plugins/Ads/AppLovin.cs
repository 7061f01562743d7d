// Stand-in for the AppLovin plugin, written for this project: a rewarded video is ready after
// LoadRewardedInterstitial, and showing it sends onAppLovinEventReceived("HIDDENREWARDED") to the
// object named by SetUnityAdListener.
using UnityEngine;

public static class AppLovin
{
    static bool ready;
    static string listener;

    public static void InitializeSdk() { }
    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }
    public static void LoadRewardedInterstitial() { ready = true; }
    public static bool IsIncentInterstitialReady() { return ready; }

    public static void ShowRewardedInterstitial()
    {
        if (!ready) return;
        ready = false;
        Debug.Log("AppLovin: rewarded video shown");
        var target = listener == null ? null : GameObject.Find(listener);
        if (target != null) target.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
    }
}
