/*
 * Holds static, mutable string fields that other code reads: an app id, pos ids for banner,
 * interstitial, reward video, native express and splash ads, and a tag for log output.
 */
using UnityEngine;

public class Constants {
	/// <summary>
	/// These fields are static and not readonly, so any code can reassign them at run time, and
	/// every later reader sees the new value.
	/// </summary>
	public static string appid = "YOUR_APP_ID";
	public static string bannerPosId = "YOUR_BANNER_POS_ID";
	public static string intersititialNoVideoPosId = "YOUR_INTERSTITIAL_NO_VIDEO_POS_ID";
	public static string intersititialVideoPosId = "YOUR_INTERSTITIAL_VIDEO_POS_ID";
	public static string intersititialFullScreenVideoPosId = "YOUR_INTERSTITIAL_FULLSCREEN_VIDEO_POS_ID";
	public static string rewardVideoPosId = "YOUR_REWARD_VIDEO_POS_ID";
	public static string nativeExpressPosId = "YOUR_NATIVE_EXPRESS_POS_ID";
	public static string nativeExpressVideoPosId = "YOUR_NATIVE_EXPRESS_VIDEO_POS_ID";
	public static string splashPosId = "YOUR_SPLASH_POS_ID";
	public static string splashVideoPosId = "YOUR_SPLASH_VIDEO_POS_ID";
	public static string tagForLog = "GDT_UNITY_LOG";
}
