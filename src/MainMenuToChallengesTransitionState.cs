/// <summary>
/// Adds no members; updates, taps and back work as in DNGameState.
/// </summary>
public class MainMenuToChallengesTransitionState : DNGameState
{
}
