/*
 * Each time the screen is shown, it chooses at most one offer. It hides every offer, and it shows
 * the priority offer whenever that offer is available. Otherwise a 30 percent roll can leave the
 * slot empty, or else the rotation moves on to the next available rotating offer.
 */
using UnityEngine;

namespace Pelsara.Galaga.UI.Screens.SpecialOffers
{
    public class SpecialOfferController : MonoBehaviour, IOnScreenShow
    {
        private const int NO_OFFER_CHANCE = 30;
        [SerializeField]
        private SpecialOffer priorityOffer;
        
        [SerializeField]
        private SpecialOffer[] rotatingOffers;
        private int rotatingOfferIndex;

        private void HideOffers()
        {
            priorityOffer.Hide();
            for (int i = 0; i < rotatingOffers.Length; i++)
            {
                rotatingOffers[i].Hide();
            }
        }

        private void UpdateOffers()
        {
            HideOffers();

            if (priorityOffer.IsAvailable())
            {
                priorityOffer.Show();
                return;
            }
            int i = 0;
            int length = rotatingOffers.Length;
            // Random.Range with int bounds excludes 100, so 30 of the 100 equally likely values, 0
            // to 29, give no offer.
            bool noOffer = Random.Range(0, 100) < NO_OFFER_CHANCE;

            if (noOffer)
            {
                return;
            }
            
            // rotatingOfferIndex persists between shows. With three offers and index 0, the search
            // checks 1, 2, then 0, and if none of them is available nothing is shown.
            for (; i < length; i++)
            {
                rotatingOfferIndex++;
                if (rotatingOfferIndex >= rotatingOffers.Length)
                {
                    rotatingOfferIndex = 0;
                }
                if (rotatingOffers[rotatingOfferIndex].IsAvailable())
                {
                    rotatingOffers[rotatingOfferIndex].Show();
                    break;
                }
                
            }
        }

        public void OnScreenShow()
        {
            UpdateOffers();
        }
    }
}
