/*
 * Initial game state; InitializeGameTransition moves it on to MenuGameState.
 */
namespace Pelsara.Galaga.StateMachine.Game 
{
    public class StartUpGameState : GameState { }
}
