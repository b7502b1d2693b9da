/*
 * Supplies prefabs either by a struct key that implements IConvertible or by an integer index, and
 * also exposes a Length.
 */
using System;
using UnityEngine;

namespace Pelsara.Galaga.Pooling
{
    public interface IPoolController
    {
        GameObject GetPrefab<T>(T type) where T : struct, IConvertible;

        GameObject GetPrefab(int index);

        int Length { get; }
    }
}
