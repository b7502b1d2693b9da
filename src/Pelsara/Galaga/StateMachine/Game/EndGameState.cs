/*
 * Game state after dying; it either continues play or ends the game.
 */
namespace Pelsara.Galaga.StateMachine.Game 
{
    public class EndGameState : GameState { }
}
