/*
 * Collects animation frames with their display times and turns them into one stream. GetByteStream
 * writes a frame count, then a table of 32-bit little-endian image offsets measured from the start
 * of the stream, then a table of 16-bit little-endian times, then each frame's GlkImageTools image
 * stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace GlkDriver
{
    public class AnimationFrame
    {
        public UInt16 Time { get; set; }
        public Bitmap Image { get; set; }

        public AnimationFrame(Bitmap Image, UInt16 time)
        {
            Time = time;
            this.Image = Image;
        }

    } 

    public class Animation
    {
        
        private List<AnimationFrame> _Frames = new List<AnimationFrame>();

        public void AddFrame(Bitmap Frame, UInt16 time)
        {
            _Frames.Add(new AnimationFrame(Frame, time));
        }

        public byte[] GetByteStream(ProtocolRev rev)
        {
            // This is the size of everything before the first image: one count byte plus 4 offset
            // bytes and 2 time bytes per frame. With 2 frames at rev85 it is 13, so the first
            // image starts at offset 13 and the second at 13 plus the first image's length.
            int FileSize = 1 + _Frames.Count * 6;
            List<byte> ByteStream = new List<byte>();
            ByteStream.Add((byte)(_Frames.Count & 0xFF));
            if (!ProtocolHelper.Atleast(rev, ProtocolRev.rev85))
            {
                // Before rev85 the count takes two bytes, which moves every image one byte later.
                ByteStream.Add((byte)((_Frames.Count & 0xFF00) >> 8));
                FileSize++;
            }
            
            for (int Frame = 0; Frame < _Frames.Count; Frame++)
            {
                ByteStream.Add((byte)(FileSize & 0xFF));
                ByteStream.Add((byte)((FileSize & 0xFF00) >> 8));
                ByteStream.Add((byte)((FileSize & 0xFF0000) >> 16));
                ByteStream.Add((byte)((FileSize & 0xFF000000) >> 24));
                // The image is encoded here only to learn its length for the next offset; the
                // bytes themselves are encoded again in the last loop.
                byte[] ImageBits = GlkImageTools.GetGlkImageStream(_Frames[Frame].Image,rev);
                FileSize = FileSize + ImageBits.Length;
            }

            for (int Frame = 0; Frame < _Frames.Count; Frame++)
            {
                ByteStream.Add((byte)((_Frames[Frame].Time & 0x00FF)));
                ByteStream.Add((byte)((_Frames[Frame].Time & 0xFF00) >> 8));
            }

            for (int Frame = 0; Frame < _Frames.Count; Frame++)
            {
                byte[] ImageBits = GlkImageTools.GetGlkImageStream(_Frames[Frame].Image, rev);
                ByteStream.AddRange(ImageBits);
            }


            return ByteStream.ToArray();
        }
    }
}
