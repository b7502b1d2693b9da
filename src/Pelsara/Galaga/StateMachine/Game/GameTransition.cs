/*
 * Base type the game state machine uses for transitions; adds nothing to Transition.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class GameTransition : Transition { }
}
