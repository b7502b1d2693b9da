/*
 * A single position in a grid. It holds an enemy type and an index, set in the editor or through
 * the setters, and at most one EnemyShip at a time. Grid assigns and clears that ship, and the
 * slot counts as free exactly when no ship is assigned.
 */
using Pelsara.Galaga.Gameplay.Ship.Enemy;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    public class GridSlot : MonoBehaviour
    {
        [SerializeField] private int enemiesType;
        [SerializeField] private int index;
        private EnemyShip currentShip;

        public int Index
        {
            get { return index; }
        }

        public EnemyShip CurrentShip
        {
            get { return currentShip; }
        }

        public int EnemiesType
        {
            get { return enemiesType; }
        }

        public bool IsFree()
        {
            return currentShip == null;
        }

        public void SetEnemiesType(int targetEnemiesType)
        {
            enemiesType = targetEnemiesType;
        }

        public void Clear()
        {
            currentShip = null;
        }

        public void AssignShip(EnemyShip enemyShip)
        {
            currentShip = enemyShip;
        }

        public void SetIndex(int targetIndex)
        {
            index = targetIndex;
        }
    }
}
