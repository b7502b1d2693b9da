/*
 * Play state reached by ToHyperspacePlayTransition from intro-done, stage or boss.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class HyperspacePlayState : PlayState {}
}
