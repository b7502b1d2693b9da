// Part of the Unity stand-in: Material, a shader with named colour, float, texture and offset values (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        private const string MainColor = "_Color";
        private const string MainTexture = "_MainTex";

        private Shader materialShader;
        private int queue = 2000;
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

        public Material(Shader shader)
        {
            materialShader = shader;
        }

        /// <summary>
        /// A copy of source: its shader, render queue and every value.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            materialShader = source.materialShader;
            queue = source.queue;
            Copy(source.colors, colors);
            Copy(source.floats, floats);
            Copy(source.textures, textures);
            Copy(source.textureOffsets, textureOffsets);
            Copy(source.textureScales, textureScales);
        }

        public Shader shader
        {
            get { return materialShader; }
            set { materialShader = value; }
        }

        /// <summary>
        /// The "_Color" value; white until set.
        /// </summary>
        public Color color
        {
            get
            {
                Color value;
                return colors.TryGetValue(MainColor, out value) ? value : Color.white;
            }
        }

        /// <summary>
        /// 2000 (Unity's Geometry queue) until set.
        /// </summary>
        public int renderQueue
        {
            get { return queue; }
            set { queue = value; }
        }

        /// <summary>
        /// The "_MainTex" tiling; (1, 1) until set.
        /// </summary>
        public Vector2 mainTextureScale
        {
            get
            {
                Vector2 value;
                return textureScales.TryGetValue(MainTexture, out value) ? value : new Vector2(1f, 1f);
            }
            set { textureScales[MainTexture] = value; }
        }

        /// <summary>
        /// The "_MainTex" offset; (0, 0) until set. Textures repeat, so any offset is valid.
        /// </summary>
        public Vector2 mainTextureOffset
        {
            get
            {
                Vector2 value;
                return textureOffsets.TryGetValue(MainTexture, out value) ? value : Vector2.zero;
            }
            set { textureOffsets[MainTexture] = value; }
        }

        public void SetColor(string name, Color color)
        {
            colors[name] = color;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }

        public void SetTextureOffset(string name, Vector2 value)
        {
            textureOffsets[name] = value;
        }

        private static void Copy<T>(Dictionary<string, T> from, Dictionary<string, T> to)
        {
            foreach (KeyValuePair<string, T> entry in from)
            {
                to.Add(entry.Key, entry.Value);
            }
        }
    }
}
