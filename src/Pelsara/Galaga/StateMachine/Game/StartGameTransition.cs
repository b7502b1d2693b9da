/*
 * Game transition marker taking MenuGameState to PlayGameState in GameStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class StartGameTransition : GameTransition { }
}
