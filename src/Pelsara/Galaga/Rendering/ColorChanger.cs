using System.Collections.Generic;
using UnityEngine;

namespace Pelsara.Galaga.Rendering
{
    public class ColorChangeConfig
    {
        public Color TargetColor { get; set; }
        public string[] PropertyIds { get; set; }
        public Renderer TargetRenderer { get; set; }
    }

    /// <summary>
    /// Applies colours through a property block, so renderer materials are set per renderer without
    /// editing the shared assets.
    /// </summary>
    public sealed class ColorChanger : MonoBehaviour
    {
        private MaterialPropertyBlock propertyBlock;
        private List<ColorChangeConfig> configList = new List<ColorChangeConfig>();

        private void Awake()
        {
            propertyBlock = new MaterialPropertyBlock();
        }

        /// <summary>
        /// Each config starts from its own renderer's block, so colours set for an earlier config
        /// are not applied to later renderers.
        /// </summary>
        private void ChangeColorImmediately()
        {
            for (int i = 0; i < configList.Count; i++)
            {
                var config = configList[i];
                config.TargetRenderer.GetPropertyBlock(propertyBlock);

                for (int j = 0; j < config.PropertyIds.Length; j++)
                {
                    var propertyId = config.PropertyIds[j];
                    propertyBlock.SetColor(propertyId, config.TargetColor);
                }

                config.TargetRenderer.SetPropertyBlock(propertyBlock);
            }
        }

        /// <summary>
        /// Nothing is applied until ChangeColorManually runs. The same instance added twice is
        /// applied twice.
        /// </summary>
        public void AddConfig(ColorChangeConfig config)
        {
            configList.Add(config);
        }

        public void RemoveConfig(ColorChangeConfig config)
        {
            // Removing a config does not restore that renderer's previous colours.
            configList.Remove(config);
        }

        /// <summary>
        /// Changes the color through properties 
        /// based on configurations created in configList
        /// </summary>
        public void ChangeColorManually()
        {
            ChangeColorImmediately();
        }
    }
}
