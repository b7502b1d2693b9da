/*
 * Game transition marker from EndGameState back to PlayGameState.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class ContinueGameTransition : GameTransition { }
}
