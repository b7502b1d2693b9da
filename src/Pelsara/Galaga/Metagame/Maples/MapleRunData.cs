/*
 * Per-run tally of rounds in which a maple was queued and of the sector of each credit picked up.
 * Reset must run before RegisterCreditPickedUp, because in a default struct the list is still
 * null.
 */
using System.Collections.Generic;

namespace Pelsara.Galaga.Metagame.Maples
{
   public struct MapleRunData
   {
      private int potentialMapleSpawnCountTotal;
      /// <summary>
      /// Holds one entry per pickup, so a sector repeats once for each credit taken there.
      /// </summary>
      private List<int> creditsPickedUpInSector;

      public int PotentialMapleSpawnCountTotal
      {
         get
         {
            return potentialMapleSpawnCountTotal;
         }
      }

      public List<int> CreditsPickedUpInSector
      {
         get
         {
            return creditsPickedUpInSector;
         }
      }

      public void RegisterPotentialMapleSpawn()
      {
         ++potentialMapleSpawnCountTotal;
      }

      public void RegisterCreditPickedUp(int sector)
      {
         creditsPickedUpInSector.Add(sector);
      }

      public void Reset()
      {
         potentialMapleSpawnCountTotal = 0;
         creditsPickedUpInSector = new List<int>();
      }
   }
}
