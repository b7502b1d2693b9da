using DeltaDNA;

namespace Pelsara.Implementation.GameAnalytic
{
    /// <summary>
    /// Records events through DeltaDNA, including the generic UI button and flag events.
    /// </summary>
    public class DeltaDnaGameAnalytic : GameAnalytic
    {
        public override void RecordEvent(GameEvent targetEventBuilder = null)
        {
            DDNA.Instance.RecordEvent(targetEventBuilder);
        }

        /// <summary>
        /// Records a click on a UI element, with one optional parameter.
        /// </summary>
        public void RecordUIButtonEvent(string uiName, string parameterName = null, string parameterValue = null)
        {
            // TODO DeltaDnaGameAnalytic.RecordUIButtonEvent: record the UI button event.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Records that a UI element was shown, with one optional parameter.
        /// </summary>
        public void RecordUIFlagEvent(string uiName, string parameterName = null, string parameterValue = null)
        {
            // TODO DeltaDnaGameAnalytic.RecordUIFlagEvent: record the UI flag event.
            throw new System.NotImplementedException();
        }
    }
}
