/*
 * Declares tile lookup by integer or float position, plus ways to build a level from rectangles or
 * a bitmap.
 */
using testNotepad.Math;

namespace testNotepad
{
    interface ILevel
    {
        Game.TileTypes TileTypeForPos(int x, int y);
        Game.TileTypes TileTypeForPosF(float x, float y);

        void BuildLevelBlock(Game.TileTypes tt, int x, int y, int w, int h);
        void LoadFromBitmap(string path);
    }
}
