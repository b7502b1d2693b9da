/*
 * Play state reached by ToBossPlayTransition from intro-done, stage or hyperspace.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class BossPlayState : PlayState {}
}
