/*
 * Turns blocked cells into a sparse field of closeness values, where each stored cell holds the
 * highest falloff value from any nearby blocked source. Sources come either from black bitmap
 * pixels or from rectangles passed to BuildLevelBlock, and both feed RecordSDFPoint, so they
 * accumulate until LoadFromBitmap clears the field. Tile queries compare a sampled value with a
 * shared threshold: integer queries read one cell, while float queries blend the four surrounding
 * cells. Cells never written read as 0, so they are never blocked.
 */
using System.Collections.Generic;
using System.Drawing;
using testNotepad.Math;

namespace testNotepad
{
    public class SDFLevel
        : ILevel
    {
        /// <summary>
        /// Static, so changing it affects queries on every instance; a cell counts as blocked only
        /// when its value is strictly above it.
        /// </summary>
        public static float SDF_Threshold = 0.8f;
        private const int DistanceToZero = 5;
        private const float SDF_IGNORE_VALUES_BELOW = .01f;

        /// <summary>
        /// Absent cells are treated as holding .01, so values below that floor are never stored.
        /// </summary>
        private Dictionary<Vector2Int, float> SDF_BlockingTile = new Dictionary<Vector2Int, float> ();

        public SDFLevel()
        {
            this.SDF_BlockingTile.Clear ();
        }

        private void RecordSDFPoint(int pointX, int pointY)
        {
            // Covers offsets -5 to +4 on each axis, because the upper bound is exclusive.
            for (int sdfX = pointX - DistanceToZero; sdfX < pointX + DistanceToZero; sdfX++)
            {
                for (int sdfY = pointY - DistanceToZero; sdfY < pointY + DistanceToZero; sdfY++)
                {
                    float dist = Vector2.Distance (new Vector2 (pointX, pointY), new Vector2 (sdfX, sdfY));
                    // Falls linearly from 1 at the source to 0 at distance 5; a diagonal neighbour
                    // at about 1.41 gets about 0.72.
                    float value = Mathf.Clamp01 (1 - dist / DistanceToZero);

                    Vector2Int cell = new Vector2Int (sdfX, sdfY);

                    float f;
                    if (!this.SDF_BlockingTile.TryGetValue (cell, out f))
                        f = SDF_IGNORE_VALUES_BELOW;

                    // Keeps the larger of the old and new values, so overlapping sources merge by
                    // maximum.
                    if (value < f) continue;

                    this.SDF_BlockingTile[cell] = value;
                }
            }
        }

        static Game.TileTypes GetTileTypes(Color c)
        {
            // Compares packed ARGB values, so only opaque pure black pixels block, whatever name
            // the Color carries.
            if (c.ToArgb () == Color.Black.ToArgb())
            {
                return Game.TileTypes.Blocked;
            }

            return Game.TileTypes.None;
        }

        public void LoadFromBitmap(string path)
        {
            List<Color> allColors = new List<Color>();

            // Drops earlier sources, including any added by BuildLevelBlock.
            this.SDF_BlockingTile.Clear ();

            Bitmap bmp = new Bitmap (path);
            for (int i = 0; i < bmp.Width; i++)
            {
                for (int j = 0; j < bmp.Height; j++)
                {
                    Color c = bmp.GetPixel (i, j);

                    if (!allColors.Contains (c))
                        allColors.Add (c);

                    Game.TileTypes tt = GetTileTypes (c);
                    if (tt == Game.TileTypes.None)
                        continue;

                    if (tt == Game.TileTypes.Blocked)
                    {
                        RecordSDFPoint(i, j);
                    }
                }
            }

            bmp.Dispose ();
        }

        public Game.TileTypes TileTypeForPos(int x, int y)
        {
            float distance = SampleDistForPos (x, y);
            if (distance > SDF_Threshold)
                return Game.TileTypes.Blocked;

            return Game.TileTypes.None;
        }

        float SampleDistForPos(int x, int y)
        {
            Vector2Int v = new Vector2Int(x, y);
            float distance = 0;
            // On a miss TryGetValue leaves distance at 0.
            this.SDF_BlockingTile.TryGetValue (v, out distance);
            return distance;
        }

        static float Lerp(float a, float b, float f)
        {
            // An f of 0 gives a, 1 gives b, and 0.5 gives the midpoint.
            return a + f * (b - a);
        }

        public Game.TileTypes TileTypeForPosF(float x, float y)
        {
            Vector2Int cell = new Vector2Int((int)System.Math.Floor (x), (int)System.Math.Floor (y));
            // Floor rather than a cast keeps negative coordinates in the right cell: -0.5 maps to
            // cell -1 with a fraction of 0.5.
            Vector2 frac = new Vector2(x - cell.x, y - cell.y);

            float a = SampleDistForPos (cell.x, cell.y);
            float b = SampleDistForPos (cell.x + 1, cell.y);
            float c = SampleDistForPos (cell.x, cell.y + 1);
            float d = SampleDistForPos (cell.x + 1, cell.y + 1);

            // Bilinear blend: at an x fraction of 0.5 with a=1 and b=0, the top row gives 0.5.
            float res = Lerp (Lerp (a, b, frac.x), Lerp (c, d, frac.x), frac.y);
            if(res > SDF_Threshold)
                return Game.TileTypes.Blocked;

            return Game.TileTypes.None;
        }

        public void BuildLevelBlock(Game.TileTypes tt, int x, int y, int w, int h)
        {
            // Other tile types are ignored, a zero or negative width or height records nothing,
            // and existing sources are kept.
            if (tt != Game.TileTypes.Blocked)
                return;

            for (int i = x; i < x + w; i++)
            {
                for (int j = y; j < y + h; j++)
                {
                    RecordSDFPoint (i, j);
                }
            }
        }
    }
}
