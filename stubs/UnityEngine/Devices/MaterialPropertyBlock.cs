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

        /// <summary>
        /// The colour set under that name; clear black when none is.
        /// </summary>
        public Color GetColor(string name)
        {
            Color value;
            return colors.TryGetValue(name, out value) ? value : new Color(0f, 0f, 0f, 0f);
        }

        public void Clear()
        {
            colors.Clear();
        }

        internal void CopyTo(MaterialPropertyBlock destination)
        {
            foreach (KeyValuePair<string, Color> entry in colors)
            {
                destination.colors[entry.Key] = entry.Value;
            }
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
