public class MainMenuToBoostersTransitionState : DNGameState
{
}
