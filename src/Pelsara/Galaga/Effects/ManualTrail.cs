/*
 * Draws a trail with the LineRenderer on the same object. Point 0 sits on the transform each
 * frame, and each later point eases with SmoothDamp toward the point before it, shifted by offset
 * along one chosen local axis. Start sizes the renderer and both arrays to trailResolution and
 * lays the points out in a straight line. LateUpdate then moves the points and pushes them to the
 * renderer, so it relies on the arrays that Start creates.
 */
using UnityEngine;
namespace Pelsara.Galaga.Effects
{
    public class ManualTrail : MonoBehaviour
    {
        /// <summary>
        /// Picks which of the transform's local axes the trail extends along; GetDirection maps
        /// these to transform.right, up and forward.
        /// </summary>
        enum LocalDirections
        {
            XAxis,
            YAxis,
            ZAxis
        }

        /// <summary>
        /// Number of trail points, read only in Start. It sets both the vertex count and the array
        /// lengths. With zero, the trail is empty and the LateUpdate loop does nothing.
        /// </summary>
        [SerializeField]
        int trailResolution;

        /// <summary>
        /// Spacing in world units between neighbouring points along the facing direction. A
        /// negative value extends the trail the opposite way.
        /// </summary>
        [SerializeField]
        float offset;

        /// <summary>
        /// Smooth time passed to SmoothDamp; larger values make each point catch up with its
        /// predecessor more slowly.
        /// </summary>
        [SerializeField]
        float lagTime;

        [SerializeField]
        LocalDirections localDirectionToUse;

        [SerializeField]
        bool alphaOverLength = true;

        LineRenderer lineRenderer;

        Vector3[] lineSegmentPositions;

        /// <summary>
        /// Per-point velocities that SmoothDamp reads and updates by ref, so they must persist
        /// between frames.
        /// </summary>
        Vector3[] lineSegmentVelocities;

        Vector3 facingDirection;

        void Start()
        {
            lineRenderer = GetComponent<LineRenderer>();

            // Fades the trail by keeping the material colour at the start and the same colour with
            // zero alpha at the end.
            if (alphaOverLength)
            {
                var startColor = lineRenderer.material.color;
                var endColor = startColor;
                endColor.a = 0;

                lineRenderer.SetColors(startColor, endColor);
            }

            lineRenderer.SetVertexCount(trailResolution);
            lineSegmentPositions = new Vector3[trailResolution];
            lineSegmentVelocities = new Vector3[trailResolution];

            facingDirection = GetDirection();

            // Initial layout puts point i at position plus direction times offset times i; with
            // offset 0.5, point 3 starts 1.5 units out.
            for (int i = 0; i < lineSegmentPositions.Length; i++)
            {
                lineSegmentPositions[i] = new Vector3();
                lineSegmentVelocities[i] = new Vector3();

                if (i == 0)
                {
                    lineSegmentPositions[i] = transform.position;
                }
                else
                {
                    lineSegmentPositions[i] = transform.position + facingDirection * (offset * i);
                }
            }
        }

        void LateUpdate()
        {
            facingDirection = GetDirection();

            for (int i = 0; i < lineSegmentPositions.Length; i++)
            {
                if (i == 0)
                {
                    lineSegmentPositions[i] = transform.position;
                }
                else
                {
                    // Points are updated in index order, so point i chases the position its
                    // predecessor already reached this frame. This lets the lag build up along the
                    // trail.
                    lineSegmentPositions[i] = Vector3.SmoothDamp(lineSegmentPositions[i], lineSegmentPositions[i - 1] + facingDirection * offset,
                                                                 ref lineSegmentVelocities[i], lagTime);
                }

                lineRenderer.SetPosition(i, lineSegmentPositions[i]);
            }
        }

        Vector3 GetDirection()
        {
            switch (localDirectionToUse)
            {
                case LocalDirections.XAxis:
                    return transform.right;

                case LocalDirections.YAxis:
                    return transform.up;

                case LocalDirections.ZAxis:
                    return transform.forward;

                default:
                    // Gives a zero direction for values outside the enum, which makes each point
                    // target its predecessor's exact position.
                    return Vector3.zero;
            }
        }


    }
}
