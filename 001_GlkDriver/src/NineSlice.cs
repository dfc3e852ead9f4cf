/*
 * Builds the upload stream for a nine-slice image, which is a bitmap plus four border sizes.
 * GetByteStream encodes only the first bitmap added. It writes that bitmap's width and height
 * first, then the top, bottom, left and right sizes, then the bit data from GlkImageTools.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GlkDriver
{
    public class NineSliceBitmap
    {
        public Bitmap Image { get; set; }
        public UInt16 Top { get; set; }
        public UInt16 Bottom { get; set; }
        public UInt16 Left { get; set; }
        public UInt16 Right { get; set; }

        public NineSliceBitmap(Bitmap Image, UInt16 Top, UInt16 Bottom, UInt16 Left, UInt16 Right)
        {
            this.Image = Image;
            this.Top = Top;
            this.Bottom = Bottom;
            this.Left = Left;
            this.Right = Right;
        }
    }
    public class NineSlice
    {
        /// <summary>
        /// Several bitmaps can be added, but only index 0 is used. The list must hold at least one
        /// before GetByteStream is called, or the indexing throws.
        /// </summary>
        private List<NineSliceBitmap> _NineSliceBitmaps = new List<NineSliceBitmap>();

        public void AddBitmap(Bitmap Frame,UInt16 Top,UInt16 Bottom,UInt16 Left,UInt16 Right)
        {
            _NineSliceBitmaps.Add(new NineSliceBitmap(Frame, Top, Bottom, Left, Right));
        }

        public byte[] GetByteStream(ProtocolRev rev)
        {
            List<byte> ByteStream = new List<byte>();
            byte[] ImageBits = GlkImageTools.GetGlkImageStream(_NineSliceBitmaps[0].Image, rev);

            //basically a bitmap header
            ByteStream.Add((byte)((ImageBits[0]) & 0x00FF)); //width
            ByteStream.Add((byte)((ImageBits[1]) & 0x00FF));//height

            // Each border size keeps only its low byte, so 300 is sent as 44.
            ByteStream.Add((byte)((_NineSliceBitmaps[0].Top) & 0x00FF));
            ByteStream.Add((byte)((_NineSliceBitmaps[0].Bottom) & 0x00FF));
            ByteStream.Add((byte)((_NineSliceBitmaps[0].Left) & 0x00FF));
            ByteStream.Add((byte)((_NineSliceBitmaps[0].Right) & 0x00FF));

            //copy the rest of the bits
            for (int i = 2; i < ImageBits.Length; i++)
            {
                ByteStream.Add(ImageBits[i]);
            }

            System.IO.File.WriteAllBytes("nineslicemask.bin", ByteStream.ToArray());

            return ByteStream.ToArray();
        }
    }
}
