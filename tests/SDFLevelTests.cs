/*
 * xUnit tests for SDFLevel, each writing a small PNG to the temp folder with Png or building
 * blocks directly, then checking the tile types returned for integer and float positions.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace testNotepad
{
    public class SDFLevelTests
    {
        /// <summary>Saves a w×h PNG, transparent but for the given pixels, to a temp file.</summary>
        static string Png(int w, int h, params (int x, int y, Color c)[] pixels)
        {
            // A fresh Guid name keeps the files from separate calls apart.
            string path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".png");
            // A new Bitmap starts as transparent black, so every pixel not listed has alpha 0.
            using (Bitmap bmp = new Bitmap (w, h))
            {
                foreach (var p in pixels)
                    bmp.SetPixel (p.x, p.y, p.c);
                bmp.Save (path, ImageFormat.Png);
            }
            return path;
        }

        [Fact]
        public void LoadFromBitmapBlocksOnlyOpaqueBlackAndReplacesTheLevel()
        {
            SDFLevel level = new SDFLevel ();
            // Pixel (8,1) is opaque with red 1, and pixel (12,1) is black at alpha 128; both are
            // expected to be None, so only opaque pure black blocks.
            level.LoadFromBitmap (Png (16, 4, (1, 1, Color.Black), (8, 1, Color.FromArgb (1, 0, 0)), (12, 1, Color.FromArgb (128, 0, 0, 0))));

            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPos (1, 1));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (2, 1));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (5, 3));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (8, 1));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (12, 1));

            // The second load must clear (1,1), so loading replaces the old level rather than
            // adding to it.
            level.LoadFromBitmap (Png (16, 4, (5, 2, Color.Black)));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (1, 1));
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPos (5, 2));
        }

        [Fact]
        public void TileTypeForPosFBlendsTheFourCellsAround()
        {
            SDFLevel level = new SDFLevel ();
            level.LoadFromBitmap (Png (8, 4, (0, 0, Color.Black), (1, 0, Color.Black)));

            // 0.5 lies halfway between the two black cells, so the blend stays blocked, while
            // (5.5, 2.5) has no black cell near it.
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPosF (0.5f, 0));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPosF (5.5f, 2.5f));
            // Left of and above the map too, the four cells blended are the ones around the position.
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPosF (-1.1f, -0.9f));
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPosF (-0.5f, 0));
        }

        [Fact]
        public void BuildLevelBlockBlocksItsCells()
        {
            SDFLevel level = new SDFLevel ();
            // The asserts read this as x 2, y 3, width 2, height 3, which covers cells x 2 to 3
            // and y 3 to 5.
            level.BuildLevelBlock (Game.TileTypes.Blocked, 2, 3, 2, 3);

            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPos (2, 3));
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPos (3, 5));
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPosF (2.5f, 4.5f));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (4, 3));
            Assert.Equal (Game.TileTypes.None, level.TileTypeForPos (2, 6));

            // A None block over (2,3) is expected to leave that cell blocked, so building None
            // does not clear cells.
            level.BuildLevelBlock (Game.TileTypes.None, 2, 3, 1, 1);
            Assert.Equal (Game.TileTypes.Blocked, level.TileTypeForPos (2, 3));
        }
    }
}
