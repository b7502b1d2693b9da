/*
 * Spins the object each frame by a stored Euler step, which is the given direction times 20. For
 * example, (0,0,1) turns it 20 degrees around Z every frame. Until SetDirection is called the step
 * is zero.
 */
using UnityEngine;

public sealed class RotateInDirection : MonoBehaviour
{
    private Vector3 direction;

    private void Update()
    {
        transform.Rotate(direction);
    }

    public void SetDirection(Vector3 direction)
    {
        this.direction = direction * 20f;
    }
}
