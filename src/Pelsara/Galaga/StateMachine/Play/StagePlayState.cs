/*
 * Play state reached by ToStagePlayTransition from intro-done, boss or hyperspace.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class StagePlayState : PlayState {}
}
