/*
 * Play transition marker into HyperspacePlayState from intro-done, stage or boss.
 */
namespace Pelsara.Galaga.StateMachine.Play
{
    public class ToHyperspacePlayTransition : PlayTransition {}
}
