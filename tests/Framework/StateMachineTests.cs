/*
 * Checks that the game and play state machines take only the transitions allowed from their
 * current state and throw InvalidOperationException for any other.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.StateMachine.Play;
using Xunit;

namespace Tests.Framework
{
    [Collection("Engine")]
    public class StateMachineTests
    {
        [Fact]
        public void GameStateMachineFollowsItsEdgesAndRefusesOthers()
        {
            var machine = new GameStateMachine();
            int starts = 0;
            machine.GetTransition<StartGameTransition>().OnStartTransitionEvent += () => starts++;

            // Starting before initialising is refused and leaves the machine in its start-up
            // state.
            Assert.Throws<InvalidOperationException>(() => machine.DoTransition<StartGameTransition>());
            Assert.IsType<StartUpGameState>(machine.CurrentState);

            machine.DoTransition<InitializeGameTransition>();
            machine.DoTransition<StartGameTransition>();

            Assert.IsType<PlayGameState>(machine.CurrentState);
            // The start event fires once, on the allowed start.
            Assert.Equal(1, starts);
        }

        [Fact]
        public void PlayStateMachineMovesOnlyWhileTheGameIsInPlay()
        {
            ServiceLocator.Instance.RemoveAll();
            var game = new GameStateMachine();
            ServiceLocator.Instance.RegisterInstance(game);
            var play = new PlayStateMachine();
            int toStage = 0;
            play.GetTransition<ToStagePlayTransition>().OnStartTransitionEvent += () => toStage++;

            // The play machine refuses moves until the game machine registered in the locator is
            // in play.
            Assert.Throws<InvalidOperationException>(() => play.DoTransition<IntroCompletePlayTransition>());

            game.DoTransition<InitializeGameTransition>();
            game.DoTransition<StartGameTransition>();
            play.DoTransition<IntroCompletePlayTransition>();
            play.DoTransition<ToStagePlayTransition>();
            play.DoTransition<ToBossPlayTransition>();
            // A second move to boss from the boss state is refused; the two stage moves count 2.
            Assert.Throws<InvalidOperationException>(() => play.DoTransition<ToBossPlayTransition>());
            play.DoTransition<ToStagePlayTransition>();

            Assert.IsType<StagePlayState>(play.CurrentState);
            Assert.Equal(2, toStage);
        }
    }
}
