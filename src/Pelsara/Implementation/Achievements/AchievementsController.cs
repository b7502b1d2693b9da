namespace Pelsara.Implementation.Achievements
{
    /// <summary>
    /// Counts what happens in a run, for achievements and the run's analytics.
    /// </summary>
    public class AchievementsController
    {
        public AchievementData CurrentRunAchievementData
        {
            get
            {
                // TODO AchievementsController.CurrentRunAchievementData: the counts of the current run.
                return null;
            }
        }
    }
}
