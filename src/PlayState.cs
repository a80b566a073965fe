using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The play field under every other state. Its round is kept to the smallest form: each tap scores
/// one and the back key ends the round.
/// </summary>
public class PlayState : DNGameState
{
	private static PlayState instance = null;
	public Text coinsText, scoreText, upgradeText;
	private bool playing;
	private int score;
	private float shownCoins, coinsTo;

	public static PlayState GetInstance()
	{
		return instance;
	}

	public override void Init()
	{
		instance = this;
		shownCoins = coinsTo = GameData.GetInstance().GetCoins();
		coinsText.text = GameData.GetInstance().GetCoins().ToString();
		upgradeText.gameObject.SetActive(false);
		HideGameplayElements();
	}

	public void RunGame()
	{
		score = 0;
		scoreText.text = "0";
		scoreText.gameObject.SetActive(true);
		playing = true;
	}

	public void ContinueGame()
	{
		playing = true;
	}

	public override bool OnMouseDown(Vector2 pos)
	{
		if (playing)
			scoreText.text = (++score).ToString();
		return playing;
	}

	/// <summary>
	/// Ends the round: a rewarded video may let it go on, else the lose screen comes.
	/// </summary>
	public override void OnAndroidBackTouch()
	{
		if (!playing)
			return;
		playing = false;
		if (AdsManger.GetInstance().CanShowRewardedVideoAds())
			DNStateManager.GetInstance().PushState("prefabs/states/continueforadsstate");
		else
			ShowLose();
	}

	/// <summary>
	/// The coins made in a round are its score.
	/// </summary>
	public void ShowLose()
	{
		GameData.GetInstance().AddCoins(score);
		AnimateCoinsTo(GameData.GetInstance().GetCoins() - score, GameData.GetInstance().GetCoins());
		LoseState state = DNStateManager.GetInstance().PushState("prefabs/states/losestate") as LoseState;
		state.InitData(score, score);
	}

	public void AnimateCoinsTo(int from, int to)
	{
		shownCoins = from;
		coinsTo = to;
	}

	public void AnimateCoinsForBuyUpgrade()
	{
		coinsText.transform.DOLocalJump(coinsText.transform.localPosition, 20, 1, 0.3f);
	}

	public void ShowUpgradeAnimation(int upgrades)
	{
		upgradeText.text = upgrades.ToString();
		upgradeText.gameObject.SetActive(true);
		upgradeText.transform.localScale = Vector3.one * 0.3f;
		upgradeText.transform.DOScale(1, 0.4f).SetEase(Ease.OutBack);
		AddGameObject(new DNTimer(() =>
		{
			upgradeText.gameObject.SetActive(false);
			DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
		}, 1.5f, 1));
	}

	public void HideGameplayElements()
	{
		scoreText.gameObject.SetActive(false);
	}

	public void OnChangeNightMode()
	{
		GameData.GetInstance().ChangeNightMode();
	}

	public override void ForceUpdateLogic(float dt)
	{
		base.ForceUpdateLogic(dt);
		// Once a count is over, the text follows the stored coins.
		if (shownCoins == coinsTo)
			coinsTo = GameData.GetInstance().GetCoins();
		shownCoins = Mathf.MoveTowards(shownCoins, coinsTo, 100 * dt);
		coinsText.text = ((int)shownCoins).ToString();
	}
}
