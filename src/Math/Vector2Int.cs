/*
 * Integer map cell compared by x and y only, with a matching hash so that equal cells act as equal
 * keys.
 */
namespace testNotepad.Math
{
    /// <summary>
    /// A map cell; equal cells are equal keys.
    /// </summary>
    public struct Vector2Int
    {
        public int x;
        public int y;

        public Vector2Int(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public override bool Equals(object obj)
        {
            return obj is Vector2Int && ((Vector2Int) obj).x == this.x && ((Vector2Int) obj).y == this.y;
        }

        public override int GetHashCode()
        {
            // This parses as (x * 397) ^ y, so (1, 0) hashes to 397 and (0, 1) hashes to 1.
            return this.x * 397 ^ this.y;
        }
    }
}
