namespace testNotepad
{
    /// <summary>
    /// Holds the tile types that a level answers with.
    /// </summary>
    public class Game
    {
        public enum TileTypes
        {
            None,
            Blocked
        }
    }
}
