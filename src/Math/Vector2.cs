namespace testNotepad.Math
{
    /// <summary>
    /// A position in the plane.
    /// </summary>
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>The Euclidean distance between a and b.</summary>
        public static float Distance(Vector2 a, Vector2 b)
        {
            float dx = a.x - b.x;
            float dy = a.y - b.y;
            return (float) System.Math.Sqrt (dx * dx + dy * dy);
        }
    }
}
