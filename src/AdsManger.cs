using UnityEngine;

public class AdsManger
{
	private static AdsManger instance = new AdsManger();

	public static AdsManger GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// Rewarded videos come from the Android shell.
	/// </summary>
	public bool CanShowRewardedVideoAds()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public void ShowRewardedVideo(string tag)
	{
		Module.isRewardLoaded(tag);
	}
}
