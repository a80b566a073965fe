/*
 * Runs the main menu over PlayState. Init fills in badges, prices, button handlers and tutorial
 * hiding, then opens at most one forced screen in this order: the forced first upgrade, a
 * new-character unlock, the challenges hint, and otherwise the cross-promo. A tap on empty space
 * or an upgrade purchase sets transitionNow, runs the hide tweens, then pops this state on a timer
 * and hands control to PlayState. The night-mode toggle repaints every painter component under
 * this state and under PlayState. ForceUpdateLogic keeps the stars-shop button placed beside the
 * coin counter.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GameAnalyticsSDK.Events;
using GameAnalyticsSDK;

public class MainMenuState : DNGameState
{
	public static MainMenuState g_instance = null;
	public GameObject bestScoreText, bestScoreCrown;

	public DNButtonUpDownIcon buttonUpgrade;
	public DNButtonUpDownIcon buttonOptions;
	public DNButtonUpDownIcon buttonChallenges;
	public DNButtonUpDownIcon buttonCharacters;
	public DNButtonUpDownIcon buttonBoosters;
	public DNGuiObject buttonNightModeChanger;
	public GameObject tapToStartLabel;
	private bool transitionNow = false;

	public SpriteRenderer challengeMark;
	public SpriteRenderer upgradeMark;
	public SpriteRenderer charactersMark;
	public Text bestScoreLabel, upgradePrice;

	public GameObject priceGameObject, iconUpgradeUp;
	public Text upgradeNumber;
	public GameObject buttonsGO;

	public DNGuiObject buttonStarsShop;

	/// <summary>
	/// Static, so it outlives each menu instance and the challenges hint is forced at most once
	/// while it stays set.
	/// </summary>
	private static bool wasChallengesHint;

	public GameObject crossPromo;

	public override void Init()
	{
		g_instance = this;


		// The challenge mark is hidden when all challenges are done, when there is no best score
		// yet, when a challenge was played, or when fewer than 5 games were played.
		if (GameData.GetInstance().GetChallengesCompleted() == (new Challenges()).all.Length ||
			GameData.GetInstance().GetBestScore() == 0 || GameData.GetInstance().ChallengePlayed() ||
			GameData.GetInstance().GamesPlayed() < 5)
		{
			challengeMark.gameObject.SetActive(false);
		}

		// -1 means there is no next upgrade, so its price is hidden.
		if (GameData.GetInstance().GetNextUpgradePrice() == -1)
		{
			priceGameObject.SetActive(false);
		} else
		{
			upgradePrice.text = GameData.GetInstance().GetNextUpgradePrice().ToString();
		}

		upgradeNumber.text = GameData.GetInstance().GetUpgradesPurchased().ToString();
		
		buttonUpgrade.SetHandler(OnUpgradeTouch);
		buttonOptions.SetHandler(OnOptionsTouch);
		buttonChallenges.SetHandler(OnChallengesTouch);
		buttonBoosters.SetHandler(OnBoostersTouch);
		buttonStarsShop.SetHandler(OnStarsShopTouch);
		buttonNightModeChanger.SetHandler(OnChangeNightMode);
		buttonCharacters.SetHandler(OnCharactersTouch);
		bestScoreLabel.text = GameData.GetInstance().GetBestScore().ToString();

		if (GameData.GetInstance().NeedShowTutorial())
		{
			buttonUpgrade.gameObject.SetActive(false);
			buttonChallenges.gameObject.SetActive(false);
			buttonOptions.gameObject.SetActive(false);
			buttonNightModeChanger.gameObject.SetActive(false);
			buttonCharacters.gameObject.SetActive(false);
			buttonStarsShop.gameObject.SetActive(false);
			buttonBoosters.gameObject.SetActive(false);
		}

		// Records whether a screen was already pushed, so the later options below skip.
		bool shown = false;
		if (GameData.GetInstance().CanBuyUpgrade())
		{
			// The first upgrade is forced unless debug mode is on; later upgrades only get a scale
			// hint.
			if (GameData.GetInstance().GetUpgradesPurchased() == 0 && !Constants.DEBUG_MODE)
			{
				shown = true;
			    ForceBuyUpgrade();
			} else
			{
				DNAnimatorShowScaleHint animator = buttonUpgrade.gameObject.AddComponent<DNAnimatorShowScaleHint>();
				animator.scaleStartValue = 0.7f;
				animator.delay = 0.5f;
				shown = GameData.GetInstance().CheckNewCharacterUnlocked();
			}
			challengeMark.gameObject.SetActive(false);
			upgradeMark.gameObject.SetActive(true);
		} else
		{
			upgradeMark.gameObject.SetActive(false);
			shown = GameData.GetInstance().CheckNewCharacterUnlocked();
		}

		// The challenges hint needs no earlier screen, no challenges played and at least one game
		// played.
		if (!shown && GameData.GetInstance().GetChallengesPlayed() == 0 && GameData.GetInstance().GamesPlayed() > 0
			&& !wasChallengesHint)
		{
			shown = true;
			ForceShowChallenges();
		}

		charactersMark.gameObject.SetActive(GameData.GetInstance().HasNewUnplayedCharacter());

		InitCharacterButton();
		UpdateLogic(0f);

		// The cross-promo is shown only when nothing else was pushed and no tutorial is due.
		if (!shown && !GameData.GetInstance().NeedShowTutorial())
		{
			crossPromo.transform.localPosition = new Vector3(0, Constants.H_DIFF / 4 + 50);
    
			VoodooSauce.ShowCrossPromo(OnSuccessShowCrossPromo, OnFailShowCrossPromo);
		}

		bestScoreCrown.SetActive(true);
		bestScoreText.SetActive(true);
	}

	private void OnSuccessShowCrossPromo(AssetModel asset)
	{

	}

	private void OnFailShowCrossPromo()
	{
	}

	public void OnUpgradeTouch()
	{
		if (GameData.GetInstance().CanBuyUpgrade())
		{
			DNSoundManager.GetInstance().PlaySound("buy_upgrade", 0.6f);

			DisableAllButtons();
			// Set at once, so a tap during the 0.6 s wait cannot also start a game.
			transitionNow = true;

			iconUpgradeUp.transform.DOLocalJump(iconUpgradeUp.transform.localPosition, 30, 1, 0.3f).SetEase(Ease.Linear);
			upgradeNumber.transform.DOLocalJump(upgradeNumber.transform.localPosition, 30, 1, 0.3f).SetEase(Ease.Linear);
			AddGameObject(new DNTimer(()=>
			{
				KillTweensRunHideAnim();
				AddGameObject(new DNTimer(GoUpgrades, 0.45f, 1));

				PlayState.GetInstance().AnimateCoinsForBuyUpgrade();
			}, 0.6f, 1));
			// The label shows the new count right away. The purchase itself happens in GoUpgrades,
			// about 0.6 + 0.45 s later.
			upgradeNumber.text = (GameData.GetInstance().GetUpgradesPurchased() + 1).ToString();
		} else if (GameData.GetInstance().HasNewUpgrade())
		{
			DNStateManager.GetInstance().PushState<MainMenuToStarsShopTransitionState>();
		}
	}


	private void GoUpgrades()
	{
		DNStateManager.GetInstance().PopState();
		PlayState.GetInstance().ShowUpgradeAnimation(GameData.GetInstance().BuyUpgrade());
	}

	private void OnTopTouch()
	{
		AchievementsManager.GetInstance().ShowLeaderboardsUI();
	}
	
	private void OnChallengesTouch()
	{	
		DNStateManager.GetInstance().PushState<MainMenuToChallengesTransitionState>();
	}

	private void OnBoostersTouch()
	{
		DNStateManager.GetInstance().PushState<MainMenuToBoostersTransitionState>();
	}

	private void OnStarsShopTouch()
	{
		DNSoundManager.GetInstance().PlaySound("click", 1f);
		DNStateManager.GetInstance().PushState<MainMenuToStarsShopTransitionState>();
	}

	private void OnCharactersTouch()
	{
		DNStateManager.GetInstance().PushState<MainMenuToCharactersTransitionState>();
	}

	private void OnOptionsTouch()
	{
		// In debug mode this button opens the daily reward state with number 2 instead of the
		// options.
		if (Constants.DEBUG_MODE)
		{
			DailyRewardState state = DNStateManager.GetInstance().PushState("prefabs/states/dailyrewardstate") as DailyRewardState;

			state.SetNumber(2);
		} else
		{
			buttonOptions.transform.DORotate(new Vector3(0, 0, -90), 0.5f, RotateMode.WorldAxisAdd);
			buttonOptions.transform.localPosition += new Vector3(0, 0, -1);
			DNStateManager.GetInstance().PushState("prefabs/states/optionsstate");
		}
	}

	public override bool OnMouseDown(Vector2 pos)
	{
		if (base.OnMouseDown(pos))
			return true;

		// While a transition runs, further taps start nothing.
		if (transitionNow)
			return false;

		KillTweensRunHideAnim();

		AddGameObject(new DNTimer(RunGame, 0.6f, 1));
		StatisticsManager.GetInstance().Report("run endless game");
		GA_Progression.NewEvent(GAProgressionStatus.Start, "game_in_endless_mode");
		return false;
	}

	private void KillTweensRunHideAnim()
	{
		transitionNow = true;
		RunHideGuiTweens();	
	}
	
	private void RunGame()
	{
		DNStateManager.GetInstance().PopState();
		PlayState.GetInstance().RunGame();
	}

	public override void OnAndroidBackTouch()
	{
		DNStateManager.GetInstance().PushState("prefabs/states/quitstate");
	}

	void ForceBuyUpgrade()
	{
		DNStateManager.GetInstance().PushState("prefabs/states/forcedbuyfirstupgradestate");
		tapToStartLabel.SetActive(false);
	}

	void ForceShowChallenges()
	{
		wasChallengesHint = true;
		Destroy(buttonUpgrade.GetComponent<DNAnimatorShowScaleHint>());
		tapToStartLabel.SetActive(false);
		DNStateManager.GetInstance().PushState("prefabs/states/forceshowchallengesstate");
	}

	private void OnChangeNightMode()
	{
		// Repaints only when a Canvas is present, both on this state and on PlayState.
		Canvas canvas = GetComponent<Canvas>();
		if (canvas)
		{
			RunPainter(transform);
		}

		Canvas canvas2 = PlayState.GetInstance().GetComponent<Canvas>();
		if (canvas2)
		{
			RunPainter(PlayState.GetInstance().transform);
		}


		PlayState.GetInstance().HideGameplayElements();
		PlayState.GetInstance().OnChangeNightMode();

		if (GameData.GetInstance().IsNightMode())
		{
			StatisticsManager.GetInstance().Report("set night mode");
		} else
		{
			StatisticsManager.GetInstance().Report("set day mode");
		}
	}

	/// <summary>
	/// Walks the hierarchy depth first and runs the painters on every descendant. The components on
	/// the starting transform itself are not run.
	/// </summary>
	private void RunPainter(Transform transform)
	{
		if (transform.childCount > 0)
			foreach (Transform t in transform)
			{
				foreach (NightModePainter painter in t.GetComponents<NightModePainter>())
				{
					painter.Run();
				}
				foreach (NightModeSpriteChanger painter in t.GetComponents<NightModeSpriteChanger>())
				{
					painter.Run();
				}
				RunPainter(t);
			}
	}

	public void InitCharacterButton()
	{
		int pos = GameData.GetInstance().GetCurrentCharacterID();

		if (pos == 0 && !GameData.GetInstance().IsPaidCharacter())
		{
			// The default free character (ID 0) keeps its icon, rotated 180°, on a fixed purple
			// button. In both branches the pressed color is 0.1 lighter per channel.
			buttonCharacters.stateUp.color = DNUtils.ToUnityColor(0x9175D9);
			buttonCharacters.stateDown.color = buttonCharacters.stateUp.color + new Color(0.1f, 0.1f, 0.1f);
			buttonCharacters.icon.transform.localRotation = Quaternion.Euler(0, 0, 180);
		}
		else
		{
			buttonCharacters.icon.sprite = Shapes.GetInstance().GetIconSpriteOfShape(pos, GameData.GetInstance().IsPaidCharacter());
			// Fits the icon into an 80-unit box without distortion. For example, bounds of 160 ×
			// 100 give min(0.5, 0.8) = 0.5.
			float scaleX = 80 / buttonCharacters.icon.bounds.size.x;
			float scaleY = 80 / buttonCharacters.icon.bounds.size.y;

			buttonCharacters.icon.transform.localScale = Vector3.one * Mathf.Min(scaleX, scaleY);

			buttonCharacters.stateUp.color = Shapes.GetInstance().GetCurrentShape().GetComponent<ShapeController>().buttonColor;
			buttonCharacters.stateDown.color = buttonCharacters.stateUp.color + new Color(0.1f, 0.1f, 0.1f);
		}
	}
	
	public override void ForceUpdateLogic(float dt)
	{
		base.ForceUpdateLogic(dt);
		// Places the shop button 40 units left of the coin text's left edge. For example, parent x
		// 300, text x 0 and width 120 give x = 140.
		buttonStarsShop.transform.localPosition = new Vector3((PlayState.GetInstance().coinsText.transform.parent.localPosition.x
																+ PlayState.GetInstance().coinsText.transform.localPosition.x - PlayState.GetInstance().coinsText.preferredWidth - 40),
															  buttonStarsShop.transform.localPosition.y,
															  buttonStarsShop.transform.localPosition.z);
	}

	public override void Cleanup()
	{
		base.Cleanup();
		VoodooSauce.HideCrossPromo();
	}
}
