/// <summary>
/// Adds nothing to DNGameState, so it behaves exactly as the base state.
/// </summary>
public class MainMenuToBoostersTransitionState : DNGameState
{
}
