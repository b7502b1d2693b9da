/*
 * Boss attack generator identified by a string Key, which starts an Attack as a Routine and can
 * stop it.
 */
using Pelsara.Framework.Routines;

namespace Pelsara.Galaga.Gameplay.Boss
{
    public interface IAttackGenerator
    {
        string Key { get; }

        Routine StartAttack(Attack attack);

        void StopAttack();
    }
}
