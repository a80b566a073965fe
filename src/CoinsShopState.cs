/// <summary>
/// The coins shop: a rewarded video gives a gift box of free coins.
/// </summary>
public class CoinsShopState : DNGameState
{
	public static CoinsShopState mInstance = null;
	private const int FREE_COINS = 25;
	public DNGuiObject buttonFreeCoins;

	public override void Init()
	{
		mInstance = this;
		buttonFreeCoins.SetHandler(OnFreeCoinsTouch);
	}

	private void OnFreeCoinsTouch()
	{
		AdsManger.GetInstance().ShowRewardedVideo("Shop");
	}

	public void OnShowRewarded(bool success)
	{
		if (success)
			DNStateManager.GetInstance().PushState<GiftState>().SetCoinsValue(FREE_COINS);
	}
}
