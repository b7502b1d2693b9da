namespace Pelsara.Galaga.StateMachine
{
    /// <summary>
    /// A state of a StateMachine; the machine creates one instance per state type.
    /// </summary>
    public class State { }
}
