public class MainMenuToChallengesTransitionState : DNGameState
{
}
