/*
 * On every enable, picks a random colour from colors and has the referenced ColorChanger apply it
 * to this object's renderer under the listed property names. The config stays registered while
 * enabled and is removed on disable.
 */
using UnityEngine;

namespace Pelsara.Galaga.Rendering
{
    [RequireComponent(typeof(Renderer))]
    public sealed class SetRandomColorOnEnable : MonoBehaviour
    {
        [SerializeField]
        private string[] propertyIds;
        [SerializeField]
        private Color[] colors;
        [SerializeField]
        private ColorChanger colorChanger;

        private ColorChangeConfig config;

        private void Awake()
        {
            // Built in Awake, which Unity runs before the first OnEnable, so config exists when
            // OnEnable registers it.
            config = new ColorChangeConfig();

            config.PropertyIds = propertyIds;
            config.TargetRenderer = GetComponent<Renderer>();
        }

        private void OnEnable()
        {
            config.TargetColor = GetRandomColor();
            colorChanger.AddConfig(config);
            colorChanger.ChangeColorManually();
        }

        private void OnDisable()
        {
            colorChanger.RemoveConfig(config);
        }

        private Color GetRandomColor()
        {
            // The int overload of Range excludes the upper bound, so indices stay in range. colors
            // must not be empty, or index 0 throws.
            var colorIndex = UnityEngine.Random.Range(0, colors.Length);
            return colors[colorIndex];
        }
    }
}
