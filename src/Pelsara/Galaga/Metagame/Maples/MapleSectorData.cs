/*
 * Persisted per-sector maple allowance, plus the tick-based time window in which it is valid. The
 * constructor calls Reset, so ConfigService must be resolvable whenever an instance is created.
 */
using System;
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Framework.Routines;
using Pelsara.Framework.TweakPanel;
using Pelsara.Galaga.Data.Maple;
using Pelsara.Galaga.Gameplay;
using Pelsara.Galaga.Gameplay.PlayerData;
using Pelsara.Galaga.Gameplay.Sector;
using Pelsara.Galaga.Gameplay.Ship;
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using Pelsara.Galaga.Gameplay.Stage;
using Pelsara.Galaga.Metagame.Currency;
using Pelsara.Galaga.Pooling;
using Pelsara.Galaga.StateMachine.Game;
using Pelsara.Galaga.Tutorials;
using Pelsara.Galaga.Warping;
using UnityEngine;
using UnityEngine.Serialization;

namespace Pelsara.Galaga.Metagame.Maples
{
   public class MapleSectorData
   {
      /// <summary>
      /// FormerlySerializedAs lets data saved under the old field name load into this field.
      /// </summary>
      [FormerlySerializedAs("creditsAvailablePerSector")]
      [SerializeField]
      private int[] maplesAvailablePerSector;

      [SerializeField]
      private long startTime;

      [SerializeField]
      private long endTime;

      private ServiceReference<ConfigService> configService = new ServiceReference<ConfigService>();

      public MapleSectorData()
      {
         Reset();
      }

      public int[] MaplesAvailablePerSector
      {
         get
         {
            return maplesAvailablePerSector;
         }
         set
         {
            maplesAvailablePerSector = value;
         }
      }

      public long StartTime
      {
         get
         {
            return startTime;
         }
         set
         {
            startTime = value;
         }
      }

      public long EndTime
      {
         get
         {
            return endTime;
         }
         set
         {
            endTime = value;
         }
      }

      public void Reset()
      {
         // The window runs from local midnight today to one second past the next midnight. A reset
         // at 14:30 sets the start to today 00:00 and the end to tomorrow 00:00:01.
         startTime = DateTime.Now.Date.Ticks;
         endTime = DateTime.Now.Date.AddDays(1).AddSeconds(1).Ticks;
         // The config array is cloned, so decrementing counts here never alters the config's own
         // values.
         maplesAvailablePerSector = (int[])configService.Reference.Config.MapleSpawningConfig.MaplesAvailablePerSector.Clone();
      }
   }
}
