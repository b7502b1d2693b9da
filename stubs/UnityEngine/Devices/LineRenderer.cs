// Part of the Unity stand-in: LineRenderer (Unity 5 API names), which keeps its colours and points.
namespace UnityEngine
{
    public sealed class LineRenderer : Renderer
    {
        [SerializeField]
        private Color startColor = Color.white;
        [SerializeField]
        private Color endColor = Color.white;
        [SerializeField]
        private Vector3[] positions = new Vector3[0];

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        /// <summary>
        /// Resizes the line, keeping the points that remain.
        /// </summary>
        public void SetVertexCount(int count)
        {
            System.Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
