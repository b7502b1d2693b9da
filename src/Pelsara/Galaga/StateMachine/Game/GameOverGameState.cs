/*
 * Game state reached by EndGameTransition; ResetGameTransition returns from it to the menu.
 */
namespace Pelsara.Galaga.StateMachine.Game 
{
    public class GameOverGameState : GameState { }
}
