/*
 * Holds a 3D grid of cells, each with six open-side flags, an optional letter, a used flag and a
 * drawing bitmap. Passages are built with Connect, which marks both neighbouring cells so that a
 * wall is open from either side. Callers then query openness per direction and read or draw on a
 * cell's image.
 */
using System;
using System.Drawing;

namespace Prototype2
{
    internal class Map
    {
        internal enum Axis { X, Y, Z };
        private Grid[,,] grids;

        internal Map(int x, int y, int z)
        {
            grids = new Grid[x, y, z];
            for (int i = 0; i < x; i++)
            {
                for (int j = 0; j < y; j++)
                {
                    for (int k = 0; k < z; k++)
                    {
                        grids[i, j, k] = new Grid();
                    }
                }
            }
        }

        internal void SetPanelSize(Size size)
        {
            foreach (Grid g in grids)
            {
                g.img = new Bitmap(size.Width, size.Height);
            }
        }

        /// <summary>
        /// Opens the wall between a cell and its next neighbour along the axis (x+1, y+1 or z+1),
        /// so the coordinate on that axis must be below the last index. Y links the lower-y cell's
        /// back with the higher-y cell's front.
        /// </summary>
        internal void Connect(int x, int y, int z, Axis a)
        {
            switch (a)
            {
                case Axis.X:
                    grids[x, y, z].right = true;
                    grids[x + 1, y, z].left = true;
                    break;
                case Axis.Y:
                    grids[x, y, z].back = true;
                    grids[x, y + 1, z].front = true;
                    break;
                case Axis.Z:
                    grids[x, y, z].up = true;
                    grids[x, y, z + 1].down = true;
                    break;
            }
        }

        /// <summary>
        /// Maps each direction to the matching side flag of the cell; any value outside the six
        /// directions throws.
        /// </summary>
        internal bool IsConnected(int x, int y, int z, MainForm.Direction d)
        {
            switch (d)
            {
                case MainForm.Direction.UP:
                    return grids[x, y, z].up;
                case MainForm.Direction.DOWN:
                    return grids[x, y, z].down;
                case MainForm.Direction.BACK:
                    return grids[x, y, z].back;
                case MainForm.Direction.FRONT:
                    return grids[x, y, z].front;
                case MainForm.Direction.RIGHT:
                    return grids[x, y, z].right;
                case MainForm.Direction.LEFT:
                    return grids[x, y, z].left;
                default:
                    throw new Exception("引数が変です");
            }
        }

        internal void SetChar(int x, int y, int z, string s)
        {
            grids[x, y, z].str = s;
        }

        internal string GetChar(int x, int y, int z)
        {
            return grids[x, y, z].str;
        }

        internal void CheckFlag(int x, int y, int z)
        {
            grids[x, y, z].flag = true;
        }

        internal bool GetFlag(int x, int y, int z)
        {
            return grids[x, y, z].flag;
        }

        /// <summary>
        /// Stores a copy as a new Bitmap, so the caller may dispose the given image and its stream
        /// afterwards.
        /// </summary>
        internal void SetImage(int x, int y, int z, Image img)
        {
            grids[x, y, z].img = new Bitmap(img);
        }

        internal Image GetImage(int x, int y, int z)
        {
            return grids[x, y, z].img;
        }

        /// <summary>
        /// Each call wraps the cell's bitmap in a new Graphics that the caller must dispose;
        /// drawing through it changes the stored image directly.
        /// </summary>
        internal Graphics GetGraphics(int x, int y, int z)
        {
            return Graphics.FromImage(grids[x, y, z].img);
        }

        internal void ResetAllFlags()
        {
            foreach (Grid g in grids)
            {
                g.flag = false;
            }
        }

        private class Grid
        {
            internal bool up, down, back, front, right, left;
            internal bool flag;
            internal string str = "";
            internal Bitmap img;
        }
    }

}
