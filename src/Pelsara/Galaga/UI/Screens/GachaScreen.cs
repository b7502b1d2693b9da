using System;
using System.Collections.Generic;
using Pelsara.Galaga.Data.Gacha;

namespace Pelsara.Galaga.UI.Screens
{
    /// <summary>
    /// Opens reward boxes to show the items the player has been given.
    /// </summary>
    public class GachaScreen : UIBaseScreen
    {
        /// <summary>
        /// Shows the items one after another; onClosed, if given, runs when the screen closes.
        /// </summary>
        public static void Show(List<GachaItemType> items, Action onClosed)
        {
            // TODO GachaScreen.Show: show the gacha screen with the items, then call onClosed.
            throw new NotImplementedException();
        }
    }
}
