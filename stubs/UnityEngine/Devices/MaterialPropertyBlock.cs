// Part of the Unity stand-in: MaterialPropertyBlock, property values a renderer applies over its materials.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        internal MaterialPropertyBlock Copy()
        {
            MaterialPropertyBlock copy = new MaterialPropertyBlock();
            foreach (KeyValuePair<string, Color> entry in colors)
            {
                copy.colors.Add(entry.Key, entry.Value);
            }
            return copy;
        }
    }
}
