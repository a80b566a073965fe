public class MainMenuToCharactersTransitionState : DNGameState
{
}
