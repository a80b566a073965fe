/*
 * Sets up the game-over screen and routes its taps. InitData must run first: it records the score,
 * shows either the new-record ribbon or the best score, lays out the buttons, and offers a
 * coin-doubling button when a rewarded video is available and at least 5 coins were made. Any tap
 * that no button takes, and the Android back key, push the transition back to the main menu.
 * DoubleReward is public and can be reached through GetInstance once InitData has set the static
 * instance.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public partial class LoseState : DNGameState
{
	/// <summary>
	/// Assigned in InitData rather than Init, so it stays null until InitData runs.
	/// </summary>
	public static LoseState g_instance = null;
	public Text bestScoreLabel, scoreLabel;
	public SpriteRenderer bestScoreRibbon;
	public GameObject bestScorePanel;

	public DNGuiObject buttonShare, buttonLeaderboard, buttonNoAds;

	public GameObject tapToRestartLabel, shader;

	public Text rewardValueText;
	public DNGuiObject doubleRewardButton;
	private int rewardedValue;

	public static LoseState GetInstance()
	{
		return g_instance;
	}

	public void InitData(int score, int coins_made = 15)
	{
		
		g_instance = this;
		// Both conditions must hold. For example, coins_made = 4 hides the button even when an ad
		// is ready.
		if (AdsManger.GetInstance().CanShowRewardedVideoAds() && coins_made >= 5)
		{
			rewardedValue = coins_made;
			doubleRewardButton.gameObject.SetActive(true);
			doubleRewardButton.SetHandler(OnDoubleRewardTouch);
			rewardValueText.text = "+" + coins_made;
		}
		else
		{
			doubleRewardButton.gameObject.SetActive(false);
		}

		// OnEndGame runs before the best score is read, so a new record is already counted in the
		// label.
		bool isNewRecord = GameData.GetInstance().OnEndGame(score);

		scoreLabel.text = score.ToString();
		bestScoreLabel.text = GameData.GetInstance().GetBestScore().ToString();
		if (isNewRecord)
		{
			bestScoreRibbon.gameObject.SetActive(true);
			bestScoreLabel.gameObject.SetActive(false);
		}
		else
		{
			bestScoreRibbon.gameObject.SetActive(false);
			bestScoreLabel.gameObject.SetActive(true);

			// Moves the panel for best scores of 1 or 2 digits; 3 or more digits keep its prefab
			// position.
			switch(GameData.GetInstance().GetBestScore().ToString().Length)
			{
				case 1: bestScorePanel.transform.localPosition = new Vector3(60, 0); break;
				case 2: bestScorePanel.transform.localPosition = new Vector3(35, 0); break;
			}
		}
		scoreLabel.GetComponent<Text>().text = score.ToString();

		buttonLeaderboard.SetHandler(OnLeaderboardTouch);
		buttonShare.SetHandler(OnShareTouch);
		buttonNoAds.SetHandler(OnNoAdsTouch);

		buttonLeaderboard.gameObject.SetActive(false);
		// Translate moves relative to the current position, so these shifts assume the prefab
		// layout. For premium players the share button moves back +91, a net change of 0.
		buttonNoAds.transform.Translate(-91, 0, 0);
		buttonShare.transform.Translate(-91, 0, 0);

		if (VoodooSauce.IsPremium())
		{
			buttonNoAds.gameObject.SetActive(false);


			buttonLeaderboard.transform.Translate(91, 0, 0);
			buttonShare.transform.Translate(91, 0, 0);
		}

		GameData.GetInstance().CheckNewCharacterUnlocked();
	}

	void OnRestartTouch()
	{
		DNStateManager.GetInstance().PushState<LoseToMainMenuTransitionState>();
	}

	public override void OnAndroidBackTouch()
	{
		OnRestartTouch();
	}

	public override bool OnMouseDown(Vector2 pos)
	{
		// The base returns true when a button took the tap.
		bool wasTouch = base.OnMouseDown(pos);

		if (!wasTouch)
		{	
			OnRestartTouch();
		}

		return wasTouch;
	}

	private void OnLeaderboardTouch()
	{
		AchievementsManager.GetInstance().ShowLeaderboardsUI();
		StatisticsManager.GetInstance().Report("leaderboards touch");
	}

	private void OnShareTouch()
	{
		StatisticsManager.GetInstance().Report("share touch");
		// The buttons, the hint label and the shader are hidden around the capture and restored
		// after sharing.
		NativeShare.GetInstance().PrepareScreenshotTexture();
		buttonShare.gameObject.SetActive(false);
		buttonLeaderboard.gameObject.SetActive(false);
		buttonNoAds.gameObject.SetActive(false);

		tapToRestartLabel.SetActive(false);
		shader.SetActive(false);

		NativeShare.GetInstance().DoScreenshot(new List<Camera>());
		// Each "%" in the localized message becomes the shown score.
		NativeShare.GetInstance().ShareScreenshotWithText(DNStringManager.GetInstance().GetString("SHARE_NEW_BEST_MESSAGE").Replace("%", scoreLabel.text) + "\nhttps://appstore.example/app/id0000000000\nhttps://playstore.example/store/apps/details?id=com.example.game");
		
		buttonShare.gameObject.SetActive(true);
		// Leaderboard stays hidden, and no-ads stays hidden for premium players, matching InitData.
		buttonLeaderboard.gameObject.SetActive(false);
		buttonNoAds.gameObject.SetActive(!VoodooSauce.IsPremium());

		tapToRestartLabel.SetActive(true);
		shader.SetActive(true);
	}	

	private void OnNoAdsTouch()
	{
		Module.isRemoveAds();
	}

	private void OnDoubleRewardTouch()
	{
		AdsManger.GetInstance().ShowRewardedVideo("Double");
	}

	public void DoubleReward()
	{
		// The coins are credited even when this screen is no longer on top; only the UI update
		// needs it on top.
		GameData.GetInstance().AddCoins(rewardedValue);
		if (DNStateManager.GetInstance().GetTopState() != this)
			return;

		doubleRewardButton.gameObject.SetActive(false);
		if (PlayState.GetInstance())
			PlayState.GetInstance().AnimateCoinsTo(GameData.GetInstance().GetCoins() - rewardedValue, GameData.GetInstance().GetCoins());
	}
}
