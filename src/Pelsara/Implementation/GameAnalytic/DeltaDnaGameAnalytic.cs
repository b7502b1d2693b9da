using DeltaDNA;

namespace Pelsara.Implementation.GameAnalytic
{
    /// <summary>
    /// Records events through DeltaDNA, including the generic UI button and flag events.
    /// </summary>
    public class DeltaDnaGameAnalytic : GameAnalytic
    {
        public override void RecordEvent(GameEvent gameEvent = null)
        {
            DDNA.Instance.RecordEvent(gameEvent);
        }

        /// <summary>
        /// Records a click on a UI element, with one optional parameter.
        /// </summary>
        public void RecordUIButtonEvent(string uiName, string parameterName = null, string parameterValue = null)
        {
            RecordUIInteraction(uiName, GameAnalyticTags.UI_TYPE_BUTTON, GameAnalyticTags.UI_ACTION_CLICK, parameterName, parameterValue);
        }

        /// <summary>
        /// Records that a UI element was shown, with one optional parameter.
        /// </summary>
        public void RecordUIFlagEvent(string uiName, string parameterName = null, string parameterValue = null)
        {
            RecordUIInteraction(uiName, GameAnalyticTags.UI_TYPE_BUTTON, GameAnalyticTags.UI_ACTION_TYPE_FLAG, parameterName, parameterValue);
        }

        private void RecordUIInteraction(string uiName, string uiType, string uiAction, string parameterName, string parameterValue)
        {
            var gameEvent = new GameEvent(GameAnalyticTags.EVENT_UI_INTERACTION);
            gameEvent.AddParam(GameAnalyticTags.PARAMETER_UI_NAME, uiName);
            gameEvent.AddParam(GameAnalyticTags.PARAMETER_UI_TYPE, uiType);
            gameEvent.AddParam(GameAnalyticTags.PARAMETER_UI_ACTION, uiAction);
            if (!string.IsNullOrEmpty(parameterName))
            {
                gameEvent.AddParam(parameterName, parameterValue);
            }
            RecordEvent(gameEvent);
        }
    }
}
