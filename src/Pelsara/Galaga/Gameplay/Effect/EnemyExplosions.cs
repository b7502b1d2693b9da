/*
 * Serializable explosion data: ExplosionVisuals carries EnumAsIndex over GameTheme, whose five
 * members run from 0 to 4, and each visual holds a root GameObject and its Renderers.
 */
using Pelsara.Framework.Attributes;
using System;
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.Effect
{
    [Serializable]
    public struct EnemyExplosions
    {
        [EnumAsIndex(typeof(GameTheme))]
        public ExplosionVisual[] ExplosionVisuals;
    }

    [Serializable]
    public struct ExplosionVisual
    {
        public GameObject Root;
        public Renderer[] Renderers;
    }
}
