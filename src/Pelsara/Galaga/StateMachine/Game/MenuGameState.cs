/*
 * Game state for the menu, entered after start-up or after a game-over reset.
 */
namespace Pelsara.Galaga.StateMachine.Game 
{
    public class MenuGameState : GameState { }
}
