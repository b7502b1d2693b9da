/*
 * Game state during play; PlayStateMachine only allows transitions while in it.
 */
namespace Pelsara.Galaga.StateMachine.Game 
{
    public class PlayGameState : GameState { }
}
