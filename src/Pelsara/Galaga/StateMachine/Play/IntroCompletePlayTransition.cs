/*
 * Play transition marker taking IntroPlayState to IntroDonePlayState in PlayStateMachine.
 */
namespace Pelsara.Galaga.StateMachine.Play
{
    public class IntroCompletePlayTransition : PlayTransition {}
}
