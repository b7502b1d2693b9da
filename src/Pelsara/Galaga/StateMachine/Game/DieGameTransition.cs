/*
 * Game transition marker taking PlayGameState to EndGameState in GameStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class DieGameTransition : GameTransition { }
}
