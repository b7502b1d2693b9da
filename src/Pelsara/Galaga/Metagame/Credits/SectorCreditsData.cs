/*
 * Keeps per-sector credit counts and a time window in Unity-serialized fields; construction calls
 * Reset, which fills both from today's date and the config service.
 */
using Pelsara.Framework.Core.ServiceLocator;
using Pelsara.Galaga.Gameplay;
using UnityEngine;

namespace Pelsara.Galaga.Metagame.Credits
{
    public class SectorCreditsData
    {
        [SerializeField]
        private int[] creditsAvailablePerSector;

        [SerializeField]
        private long startTime;
        [SerializeField]
        private long endTime;

        private ServiceReference<ConfigService> configService = new ServiceReference<ConfigService>();

        public SectorCreditsData()
        {
            // ConfigService must be resolvable here, since Reset reads its config.
            Reset();
        }

        public int[] CreditsAvailablePerSector
        {
            get
            {
                return creditsAvailablePerSector;
            }

            set
            {
                creditsAvailablePerSector = value;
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
            // The window runs from local midnight today to one second past the next midnight, in
            // ticks; a reset at 15:00 spans that day's 00:00:00 to the next day's 00:00:01.
            startTime = System.DateTime.Now.Date.Ticks;
            endTime = System.DateTime.Now.Date.AddDays(1).AddSeconds(1).Ticks;

            // Clone gives this object its own array, so changing counts here leaves the config's
            // values untouched.
            creditsAvailablePerSector = (int[])configService.Reference.Config.SectorCreditsConfig.CreditsAvailablePerSector.Clone();
        }
    }
}
