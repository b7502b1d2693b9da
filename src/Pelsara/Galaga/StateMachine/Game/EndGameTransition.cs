/*
 * Game transition marker moving EndGameState to GameOverGameState in GameStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class EndGameTransition : GameTransition { }
}
