/*
 * Game transition marker returning from GameOverGameState to MenuGameState in GameStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class ResetGameTransition : GameTransition { }
}
