// Stand-in for the LorroFen ad SDK, not the SDK: it shows no ads and prints what it would show.
// A video is there unless a test says otherwise, and plays at once; the switches are on.
using System;
using UnityEngine;

public class LorroFenAdManager
{
	public static readonly LorroFenAdManager Instance = new LorroFenAdManager();
	public bool hasVideo = true;

	public void ShowBanner(int size, string place) => Debug.Log("ad: banner " + place);
	public void ShowInterstitial(string place) => Debug.Log("ad: interstitial " + place);
	public void ShowToast(string text) => Debug.Log("toast: " + text);
	public void ShowExit() => Debug.Log("ad: exit dialog");
	public bool HaveVideo(string place) => hasVideo;
	public bool CanShowSwich(string name) => true;

	public void PlayLorroFenVideo(string place, Action<bool> onFinish)
	{
		Debug.Log("ad: video " + place);
		onFinish(true);
	}

	public void GoToMarket(Action<bool> onFinish)
	{
		Debug.Log("ad: market opened");
		onFinish(true);
	}
}
