/*
 * Top-level game flow: start-up leads to the menu, the menu to play, and dying to an end state.
 * The end state either continues play or goes to game over, and game over resets to the menu. The
 * machine begins in StartUpGameState.
 */
namespace Pelsara.Galaga.StateMachine.Game
{
    public class GameStateMachine : StateMachine<GameState, GameTransition>
    {
        public GameStateMachine() : base()
        {
            // CreateTransition
            CreateTransition<StartUpGameState, InitializeGameTransition, MenuGameState>();
            CreateTransition<MenuGameState, StartGameTransition, PlayGameState>();
            CreateTransition<PlayGameState, DieGameTransition, EndGameState>();
            CreateTransition<EndGameState, ContinueGameTransition, PlayGameState>();
            CreateTransition<EndGameState, EndGameTransition, GameOverGameState>();
            CreateTransition<GameOverGameState, ResetGameTransition, MenuGameState>();

            // SetInitialState
            SetInitialState<StartUpGameState>();
        }
    }
}
