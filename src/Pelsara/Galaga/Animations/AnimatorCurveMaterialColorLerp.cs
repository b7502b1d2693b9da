/*
 * Each frame, reads a float parameter from the Animator and blends between two colors to set a
 * color property on a renderer's material. This lets an animation curve drive the tint.
 */
using Pelsara.Galaga.Animations;
using UnityEngine;

namespace Pelsara.Galaga.Animations
{
    [RequireComponent(typeof(Animator))]
    public class AnimatorCurveMaterialColorLerp : MonoBehaviour
    {
        [SerializeField]
        [AnimatorParameter(AnimatorControllerParameterType.Float)]
        private string curveName;

        [SerializeField]
        private Color colorOne;
        [SerializeField]
        private Color colorTwo;

        [SerializeField]
        private new Renderer renderer;

        private Animator animator;
        private Material material;

        [SerializeField]
        private string colorPropertyName = "_Color";

        private void Start()
        {
            animator = GetComponent<Animator>();
            // Reading Renderer.material gives this renderer its own material instance, so the
            // color change does not spread to other renderers that share the material.
            material = renderer.material;
        }
        private void Update()
        {
            float evaluatedValue = animator.GetFloat(curveName);
            // Color.Lerp clamps the parameter to the range 0 to 1. A value of 0.25 gives 75%
            // colorOne and 25% colorTwo, and any value above 1 gives exactly colorTwo.
            material.SetColor(colorPropertyName, Color.Lerp(colorOne, colorTwo, evaluatedValue));
        }
    }

    /// <summary>
    /// Marks a string field as naming an Animator parameter and stores the parameter types it
    /// accepts. With the parameterless constructor, Types stays null.
    /// </summary>
    public class AnimatorParameterAttribute : PropertyAttribute
    {
        AnimatorControllerParameterType[] types;

        public AnimatorParameterAttribute()
        {
        }
        public AnimatorParameterAttribute(params AnimatorControllerParameterType[] types)
        {
            this.types = types;
        }
        public AnimatorControllerParameterType[] Types
        {
            get { return types; }
        }
    }
}
