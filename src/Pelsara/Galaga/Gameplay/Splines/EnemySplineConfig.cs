/*
 * Spline data per enemy type: each EnemySplineConfig lists EnemySplineSettings, and each of those
 * names a spline and sets mirroring flags for the left and right sides.
 */
using Pelsara.Galaga.Gameplay.Ship.Enemy;

namespace Pelsara.Galaga.Gameplay.Splines
{
    public struct EnemySplineConfig
    {
        public Enemy.Type type;
        public EnemySplineSettings[] splines;
    }

    public struct EnemySplineSettings
    {
        public string Name;
        public bool mirroredOnLeft;
        public bool mirroredOnRight;
    }
}
