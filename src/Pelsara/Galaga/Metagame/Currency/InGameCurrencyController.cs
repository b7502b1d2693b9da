/*
 * Owns one Currency per component and sets it back to zero whenever the stage event bus raises its
 * game-start event. The handler is attached in Start and detached in OnDestroy.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Currency
{
   public class InGameCurrencyController : MonoBehaviour
   {
      private ServiceReference<StageEventBusService> stageServiceReference;

      /// <summary>
      /// Created with the component and never replaced, so listeners added through the Currency
      /// property stay attached across game starts.
      /// </summary>
      private Metagame.Currency.Currency currency = new Metagame.Currency.Currency();

      public Metagame.Currency.Currency Currency
      {
         get
         {
            return currency;
         }
      }

      private void Start()
      {
         stageServiceReference.Reference.OnGameStartEvent += OnGameStart;
      }

      private void OnDestroy()
      {
         stageServiceReference.Reference.OnGameStartEvent -= OnGameStart;
      }

      private void OnGameStart()
      {
         currency.ResetAmount();
      }
   }
}
