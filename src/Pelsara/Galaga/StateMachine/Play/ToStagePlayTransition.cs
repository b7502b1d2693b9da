/*
 * Play transition marker into StagePlayState from intro-done, boss or hyperspace.
 */
namespace Pelsara.Galaga.StateMachine.Play
{
    public class ToStagePlayTransition : PlayTransition {}
}
