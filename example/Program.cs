/*
 * Loads a level from the bitmap named by the first argument, prints it row by row with '#' for
 * blocked tiles and '.' for all others, then prints the tile type at each pair of float
 * coordinates that follows.
 */
using System;
using System.Drawing;

namespace testNotepad
{
    /// <summary>
    /// Prints the map of a bitmap, then the tile type at each position x y given after it.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            SDFLevel level = new SDFLevel ();
            level.LoadFromBitmap (args[0]);

            Size size;
            // The bitmap is opened a second time only to read its size, which bounds the printed
            // grid.
            using (Bitmap bmp = new Bitmap (args[0]))
                size = bmp.Size;

            for (int y = 0; y < size.Height; y++)
            {
                string row = "";
                for (int x = 0; x < size.Width; x++)
                    row += level.TileTypeForPos (x, y) == Game.TileTypes.Blocked ? "#" : ".";
                Console.WriteLine (row);
            }

            // Arguments after the path are read two at a time, and a trailing unpaired one is
            // skipped, so "map.png 1.5" prints no query.
            for (int i = 1; i + 1 < args.Length; i += 2)
            {
                // Invariant culture makes "1.5" parse the same under any locale.
                float x = float.Parse (args[i], System.Globalization.CultureInfo.InvariantCulture);
                float y = float.Parse (args[i + 1], System.Globalization.CultureInfo.InvariantCulture);
                Console.WriteLine (args[i] + " " + args[i + 1] + " -> " + level.TileTypeForPosF (x, y));
            }
        }
    }
}
