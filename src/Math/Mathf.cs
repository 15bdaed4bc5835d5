namespace testNotepad.Math
{
    /// <summary>
    /// Float helpers.
    /// </summary>
    public static class Mathf
    {
        /// <summary>Clamps f to 0..1.</summary>
        public static float Clamp01(float f)
        {
            if (f < 0)
                return 0;
            if (f > 1)
                return 1;
            return f;
        }
    }
}
