using UnityEngine;

/// <summary>
/// Offers to go on with the round for a rewarded video; back or a tap elsewhere goes on to the lose
/// screen.
/// </summary>
public class ContinueForAdsState : DNGameState
{
	public static ContinueForAdsState mInstance = null;
	public DNGuiObject buttonContinue;

	public override void Init()
	{
		mInstance = this;
		buttonContinue.SetHandler(OnContinueTouch);
	}

	private void OnContinueTouch()
	{
		AdsManger.GetInstance().ShowRewardedVideo("Continue");
	}

	public override bool OnMouseDown(Vector2 pos)
	{
		if (base.OnMouseDown(pos))
			return true;
		OnAndroidBackTouch();
		return false;
	}

	public override void OnAndroidBackTouch()
	{
		base.OnAndroidBackTouch();
		PlayState.GetInstance().ShowLose();
	}

	public void ContinueReward()
	{
		DNStateManager.GetInstance().PopState();
		PlayState.GetInstance().ContinueGame();
	}
}
