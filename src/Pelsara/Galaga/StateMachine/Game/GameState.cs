/*
 * Base type the game state machine uses for states; adds nothing to State.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class GameState : State { }
}
