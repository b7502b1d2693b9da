/*
 * Base type for play-level states; adds nothing to State itself.
 */
namespace Pelsara.Galaga.StateMachine.Play
{
  public class PlayState : State {}
}
