/*
 * Walks every pixel of a FastBitmap row by row and exposes a raw pointer to the current pixel. The
 * constructor locks the bitmap and Dispose unlocks it, so every enumerator must be disposed.
 * Current is valid only after a MoveNext that returned true.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
namespace LcdStudio.Utility
{
    /// <summary>Provides enumeration of color values for FastBitmap.</summary>
    public class FastBitmapEnumerator : IDisposable
    {
        private int x;
        private int y;
        private FastBitmap fastBitmap;
        private unsafe PixelData* pCurrentPixel;
        public unsafe FastBitmapEnumerator(FastBitmap fastBitmap)
        {
            fastBitmap.LockBitmap();
            this.fastBitmap = fastBitmap;
            this.x = -1;
            this.y = 0;
            // Starting at column -1 means the first MoveNext steps onto pixel (0, 0).
            this.pCurrentPixel = this.fastBitmap[this.x, this.y];
        }

        public void Dispose()
        {
            this.fastBitmap.UnlockBitmap();
        }

        public unsafe bool MoveNext()
        {
            this.x++;
            this.pCurrentPixel++;

            if (this.x == this.fastBitmap.Size.X)
            {
                this.y++;

                if (this.y == this.fastBitmap.Size.Y)
                {
                    return false;
                }

                this.x = 0;
                // Each new row takes its pointer from the indexer instead of stepping on from the
                // end of the previous row.
                this.pCurrentPixel = this.fastBitmap[0, this.y];
            }
            return true;
        }

        public unsafe PixelData* Current
        {
            get { return this.pCurrentPixel; }
        }
    }
}
