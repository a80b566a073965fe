/// <summary>
/// The lose screen goes and the menu comes back over the play field.
/// </summary>
public class LoseToMainMenuTransitionState : DNGameState
{
	public override void Init()
	{
		DNStateManager.GetInstance().PopState();
		DNStateManager.GetInstance().PopState();
		PlayState.GetInstance().HideGameplayElements();
		DNStateManager.GetInstance().PushState("prefabs/states/mainmenustate");
	}
}
