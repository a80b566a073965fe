/// <summary>
/// Leads from the main menu to the coins shop.
/// </summary>
public class MainMenuToStarsShopTransitionState : DNGameState
{
	public override void Init()
	{
		DNStateManager.GetInstance().PopState();
		DNStateManager.GetInstance().PushState("prefabs/states/coinsshopstate");
	}
}
