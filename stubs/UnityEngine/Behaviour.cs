// Part of the Unity stand-in: Behaviour, a component that can be enabled and disabled.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabledValue = true;

        /// <summary>
        /// On an active GameObject, enabling sends OnEnable and disabling sends OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                RefreshEnabled();
            }
        }

        internal override bool IsEnabled
        {
            get { return enabledValue; }
        }
    }
}
