/*
 * Game transition marker taking StartUpGameState to MenuGameState in GameStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class InitializeGameTransition : GameTransition { }
}
