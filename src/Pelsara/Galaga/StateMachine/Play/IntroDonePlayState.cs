/*
 * Play state after the intro; it branches to stage, hyperspace or boss.
 */
namespace Pelsara.Galaga.StateMachine.Play 
{
    public class IntroDonePlayState : PlayState {}
}
