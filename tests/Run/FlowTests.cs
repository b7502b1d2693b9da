/*
 * Runs whole play sessions through the game and play state machines. One test goes from the first
 * stage to game over and back to the menu. The other loses the ship during the intro and starts a
 * new run. Field commands from RunScene stand in for play. Checks read the current state types,
 * the sector controller's event index, the screens and the saved credits.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.StateMachine.Play;
using Pelsara.Galaga.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests.Run
{
    [Collection("Engine")]
    public class FlowTests
    {
        [Fact]
        public void PlayThroughAStageToGameOverKeepsTheRunsCreditsAndHomeReturnsToMenu()
        {
            TestScene.LoadMain();
            TestScene.StartRun();
            var gameplay = RunScene.Gameplay;
            Assert.IsType<StagePlayState>(RunScene.PlayStateMachine.CurrentState);
            // The run starts in a stage with enemies already spawned.
            Assert.NotEmpty(gameplay.EnemyManager.Enemies);

            RunScene.Field("kill all");
            // Clearing the stage advances the sector to its second gameplay event.
            Assert.Equal(1, gameplay.SectorController.CurrentGameplayEventIndex);
            Assert.Equal(gameplay.SectorController.CurrentSector.GameplayEvents[1], gameplay.SectorController.CurrentGameplayEvent);

            RunScene.Field("collect Credits");
            RunScene.Field("hit");
            Assert.IsType<GameOverGameState>(RunScene.GameStateMachine.CurrentState);
            var uiManager = ServiceLocator.Instance.GetService<UIManager>();
            var gameOver = uiManager.GetScreenByName("GameOver");
            Assert.True(gameOver.gameObject.activeSelf);
            // The single credit picked up during the run is in the save data after game over.
            Assert.Equal(1, TestScene.SaveData.Credits.Amount);

            // The back button leaves neither the run nor its end: only GameOver's buttons do.
            Input.PressKey(KeyCode.Escape);
            Engine.RunFrame();
            Assert.True(gameOver.gameObject.activeSelf);

            // Button 0 of the GameOver screen is expected to take the game back to the menu state.
            // A frame runs before the check so the transition completes.
            gameOver.GetComponentsInChildren<Button>()[0].onClick.Invoke();
            Engine.RunFrame();
            Assert.IsType<MenuGameState>(RunScene.GameStateMachine.CurrentState);
            Assert.True(uiManager.GetScreenByName("Menu").gameObject.activeSelf);
        }

        [Fact]
        public void AShipLostDuringTheIntroDropsItsCallbackAndTheNextRunsIntroStartsTheStage()
        {
            TestScene.LoadMain();
            // Only the start transition is run here, not StartRun, so the two frames leave the
            // ship still inside the intro when it is hit.
            RunScene.GameStateMachine.DoTransition<StartGameTransition>();
            Engine.RunFrame();
            Engine.RunFrame();
            RunScene.Field("hit");
            Assert.IsType<GameOverGameState>(RunScene.GameStateMachine.CurrentState);

            string printed = TestScene.Printed(() =>
            {
                // A tap during game over, followed by a reset and a new run, has to leave the old
                // intro's callback without effect.
                PointerInput.Down(Vector2.zero);
                Engine.RunFrame();
                PointerInput.Up(Vector2.zero);
                RunScene.GameStateMachine.DoTransition<ResetGameTransition>();
                TestScene.StartRun();
            });
            // The printed output carries no error from the callback of the run that was lost.
            Assert.DoesNotContain("Error", printed);
            Assert.IsType<StagePlayState>(RunScene.PlayStateMachine.CurrentState);
            // Exactly one "stage 1 of 3" line shows that only the new run's intro started a stage.
            Assert.Single(printed.Split('\n'), line => line.Contains("stage 1 of 3"));
        }
    }
}
