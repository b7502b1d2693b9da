/*
 * Each LateUpdate, copies the serialized color onto the sibling UI Graphic. Because this runs
 * after Update, values that animations write into the field appear that same frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimateGraphicColor : MonoBehaviour
{
    [SerializeField]
    private Color animatedColor;

    private Graphic graphic;

    private void Start()
    {
        graphic = GetComponent<Graphic>();
    }

    private void LateUpdate()
    {
        graphic.color = animatedColor;
    }
}
