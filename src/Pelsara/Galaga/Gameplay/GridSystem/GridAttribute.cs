/*
 * An empty marker attribute that carries no data and only tags a field.
 */
using UnityEngine;

namespace Pelsara.Galaga.Gameplay.GridSystem
{
    public class GridAttribute : PropertyAttribute
    {
    }
}
