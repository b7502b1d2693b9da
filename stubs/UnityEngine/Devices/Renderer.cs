// Part of the Unity stand-in: Renderer and MeshRenderer, which hold their material (per-renderer copy on first .material) and draw nothing.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField]
        private Material rendererMaterial;
        [SerializeField]
        private bool rendererEnabled = true;

        // True once rendererMaterial is this renderer's own instance.
        private bool ownsMaterial;
        private MaterialPropertyBlock propertyBlock;

        public bool enabled
        {
            get { return rendererEnabled; }
            set { rendererEnabled = value; }
        }

        /// <summary>
        /// The renderer's own material: the first read copies the shared material, later reads
        /// return that copy. A material set here becomes the renderer's own.
        /// </summary>
        public Material material
        {
            get
            {
                if (!ownsMaterial && rendererMaterial != null)
                {
                    Material instance = new Material(rendererMaterial);
                    instance.name = rendererMaterial.name + " (Instance)";
                    rendererMaterial = instance;
                    ownsMaterial = true;
                }
                return rendererMaterial;
            }
            set
            {
                rendererMaterial = value;
                ownsMaterial = true;
            }
        }

        /// <summary>
        /// The material as assigned, shared with other renderers; setting it drops the renderer's
        /// own copy, so the next .material read copies the new one.
        /// </summary>
        public Material sharedMaterial
        {
            get { return rendererMaterial; }
            set
            {
                rendererMaterial = value;
                ownsMaterial = false;
            }
        }

        /// <summary>
        /// Keeps a copy of the block's values, applied over the materials without changing them.
        /// </summary>
        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            propertyBlock = properties == null ? null : properties.Copy();
        }

        /// <summary>
        /// Fills dest with the values last set by SetPropertyBlock.
        /// </summary>
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (propertyBlock != null)
            {
                propertyBlock.CopyTo(dest);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
