/*
 * Base type for play-level transitions; adds nothing to Transition itself.
 */
namespace Pelsara.Galaga.StateMachine.Play
{
  public class PlayTransition : Transition {}
}
