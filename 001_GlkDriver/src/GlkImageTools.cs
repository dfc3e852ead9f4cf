/*
 * Turns bitmaps into the packed one-bit-per-pixel bytes the display protocol uses. GetBitStream
 * picks the packing by revision. rev1X packs columns top to bottom with the lowest bit first, and
 * every later revision packs rows left to right with the highest bit first. A pixel counts as set
 * when its brightness is below 0.5, and invert flips every output byte. GetGlkImageStream puts a
 * width and height header in front of the bits, preceded by two zero bytes for rev1X.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace GlkDriver
{
    public sealed class GlkImageTools
    {
        /// <summary>
        /// The private constructor leaves the class with only static methods.
        /// </summary>
        private GlkImageTools()
        {
        }

        public static byte[] GetBitStream(Bitmap bitmap, ProtocolRev revision)
        {
            return GetBitStream(bitmap, revision, false);
        }

        public static byte[] GetBitStream(Bitmap bitmap, ProtocolRev revision, bool invert)
        {
            switch (revision)
            {
                case ProtocolRev.rev1X:
                    {
                        return GetVerticalBitStream(bitmap, invert);
                    }
                default:
                    {
                        return GetHorizontalBitStream(bitmap, invert);
                    }
            }
        }

        /// <summary>
        /// Bits run on across row ends with no padding. A 10 by 2 image gives 20 bits in 3 bytes,
        /// and its second row starts at mask 32 in the second byte.
        /// </summary>
        static private byte[] GetHorizontalBitStream(Bitmap bitmap, bool invert)
        {
            ArrayList arrayList = new ArrayList();
            int bit = 0;
            int value = 0;
            int mask = 0;
            for (int i = 0; i < bitmap.Height; i++)
            {
                for (int j = 0; j < bitmap.Width; j++)
                {
                    if (bitmap.GetPixel(j, i).GetBrightness() < 0.5f)
                    {
                        // The first pixel of each byte takes the top bit, 128.
                        mask = 128 >> bit;
                    }
                    else
                    {
                        mask = 0;
                    }
                    value |= mask;
                    bit++;
                    if (bit == 8)
                    {
                        if (!invert)
                        {
                            arrayList.Add((byte)value);
                        }
                        else
                        {
                            arrayList.Add((byte)~value);
                        }
                        value = 0;
                        bit = 0;
                    }

                }
            }
            // Flushes a last partial byte; its unused low bits are 0, or 1 when inverted.
            if (bit != 0)
            {
                if (!invert)
                {
                    arrayList.Add((byte)value);
                }
                else
                {
                    arrayList.Add((byte)~value);
                }
                value = 0;
                bit = 0;
            }
            return (byte[])arrayList.ToArray(typeof(byte));

        }


        /// <summary>
        /// Walks column by column, each column top to bottom, with bits running on across column
        /// ends as in the horizontal form.
        /// </summary>
        static private byte[] GetVerticalBitStream(Bitmap bitmap, bool invert)
        {
            ArrayList arrayList = new ArrayList();
            int bit = 0;
            int value = 0;
            int mask = 0;
            for (int i = 0; i < bitmap.Width; i++)
            {
                for (int j = 0; j < bitmap.Height; j++)
                {
                    if (bitmap.GetPixel(i, j).GetBrightness() < 0.5f)
                    {
                        // Here the first pixel of each byte takes the lowest bit, so 8 pixels with
                        // only the first one dark give 0x01.
                        mask = 1 << bit;
                    }
                    else
                    {
                        mask = 0;
                    }
                    value |= mask;
                    bit++;
                    if (bit == 8)
                    {
                        if (!invert)
                        {
                            arrayList.Add((byte)value);
                        }
                        else
                        {
                            arrayList.Add((byte)~value);
                        }
                        value = 0;
                        bit = 0;
                    }

                }
            }
            if (bit != 0)
            {
                if (!invert)
                {
                    arrayList.Add((byte)value);
                }
                else
                {
                    arrayList.Add((byte)~value);
                }
                value = 0;
                bit = 0;
            }
            return (byte[])arrayList.ToArray(typeof(byte));


        }

        /// <summary>
        /// Returns null for a null bitmap. Width and height are cast to byte, so only values up to
        /// 255 come through intact; 300 would be sent as 44.
        /// </summary>
        static public byte[] GetGlkImageStream(Bitmap bitmap,ProtocolRev revision)
        {
            if (bitmap == null)
            {
                return null;
            }
            ArrayList list = new ArrayList();

            if (revision == ProtocolRev.rev1X)
            {
                list.Add((byte)0);
                list.Add((byte)0);
            }

            list.Add((byte)bitmap.Width);
            list.Add((byte)bitmap.Height);
            byte[] bitStream = GlkImageTools.GetBitStream(bitmap, revision);
            list.AddRange(bitStream);
            return (byte[])list.ToArray(typeof(byte));

        }


    }
}
