// Part of the Unity stand-in: Shader, known by name; Find knows only the shaders the game and its start ask for.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        // The shaders the game's code and its start ask for, which its build ships (as placeholders here).
        private static readonly string[] builtShaderNames =
        {
            "Shader Forge/PlayerShip",
            "Shader Forge/ElectricUpgradeShader",
            "Standard",
            "Hidden/CRT",
            "Hidden/Bloom",
            "Unlit/Texture",
            "Unlit/Transparent",
        };

        private static readonly Dictionary<string, Shader> loaded = new Dictionary<string, Shader>();

        private Shader()
        {
        }

        /// <summary>
        /// The shader of that name, the same instance on every call; null for a shader the build
        /// does not include.
        /// </summary>
        public static Shader Find(string name)
        {
            if (System.Array.IndexOf(builtShaderNames, name) < 0)
            {
                return null;
            }

            Shader shader;
            if (!loaded.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.name = name;
                loaded.Add(name, shader);
            }
            return shader;
        }
    }
}
