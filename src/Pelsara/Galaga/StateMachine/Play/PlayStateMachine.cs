/*
 * Play-phase state machine. It starts in the intro, reaches an intro-done state, and from there
 * goes to stage, hyperspace or boss. Each of those three can then move to either of the other two.
 * DoTransition throws InvalidOperationException unless the game state machine, obtained through
 * the service locator, is currently in PlayGameState.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.StateMachine.Game;
using System;

namespace Pelsara.Galaga.StateMachine.Play
{
    public class PlayStateMachine : StateMachine<PlayState, PlayTransition>
    {
        private ServiceReference<GameStateMachine> gameStateMachine;

        public PlayStateMachine() : base()
        {
            // CreateTransition
            CreateTransition<IntroPlayState, IntroCompletePlayTransition, IntroDonePlayState>();
            CreateTransition<IntroDonePlayState, ToStagePlayTransition, StagePlayState>();
            CreateTransition<IntroDonePlayState, ToHyperspacePlayTransition, HyperspacePlayState>();
            CreateTransition<IntroDonePlayState, ToBossPlayTransition, BossPlayState>();
            CreateTransition<StagePlayState, ToBossPlayTransition, BossPlayState>();
            CreateTransition<StagePlayState, ToHyperspacePlayTransition, HyperspacePlayState>();
            CreateTransition<BossPlayState, ToStagePlayTransition, StagePlayState>();
            CreateTransition<BossPlayState, ToHyperspacePlayTransition, HyperspacePlayState>();
            CreateTransition<HyperspacePlayState, ToStagePlayTransition, StagePlayState>();
            CreateTransition<HyperspacePlayState, ToBossPlayTransition, BossPlayState>();

            // SetInitialState
            SetInitialState<IntroPlayState>();
        }

        /// <summary>
        /// The check runs before the base call, so a refused request leaves the current play state
        /// unchanged.
        /// </summary>
        public override void DoTransition<T>()
        {
            if(!IsInPlayGameState())
                throw new InvalidOperationException("Attempted to modify the play state machine when game state machine was not in the play state");

            base.DoTransition<T>();
        }

        private bool IsInPlayGameState()
        {
            // Looks up the GameStateMachine service on every call, so that service must be
            // available whenever a play transition is requested.
            return gameStateMachine.Reference.CurrentState is PlayGameState;
        }
    }
}
