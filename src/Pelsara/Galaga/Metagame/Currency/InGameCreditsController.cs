/*
 * Inherits all currency behavior from InGameCurrencyController without adding or overriding
 * anything.
 */
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Currency
{
   public class InGameCreditsController : InGameCurrencyController
   {

   }
}
