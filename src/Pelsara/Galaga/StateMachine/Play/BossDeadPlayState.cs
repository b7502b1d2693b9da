/*
 * Play state type deriving from PlayState, with no members of its own.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class BossDeadPlayState : PlayState {}
}
