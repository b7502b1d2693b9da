/*
 * Abstract sink that each analytics backend implements to record a GameEvent.
 */
using DeltaDNA;
namespace Pelsara.Implementation.GameAnalytic
{
    public abstract class GameAnalytic
    {
        public abstract void RecordEvent( GameEvent gameEvent = null );
    }
}
