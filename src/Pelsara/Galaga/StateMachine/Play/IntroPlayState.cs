/*
 * Initial play state; IntroCompletePlayTransition moves it to IntroDonePlayState.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class IntroPlayState : PlayState {}
}
