/// <summary>
/// Adds nothing to DNGameState; back pops it, as in the base state.
/// </summary>
public class MainMenuToCharactersTransitionState : DNGameState
{
}
