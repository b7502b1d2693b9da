/*
 * Analytics backend that accepts events and discards them without recording anything.
 */
using DeltaDNA;
namespace Pelsara.Implementation.GameAnalytic
{
    public class NonSupportedGameAnalytic : GameAnalytic
    {
        public override void RecordEvent( GameEvent gameEvent )
        {
        }
    }
}
