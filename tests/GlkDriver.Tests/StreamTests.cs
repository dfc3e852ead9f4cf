/*
 * Pins down the exact bytes that GlkImageTools, Mgf, Animation, NineSlice and the script actions
 * produce. The inputs are small bitmaps from Picture in which only the listed pixels are black.
 * Each expected array is traced from those pixels and parameters, so a change to bit order, header
 * layout, offsets or parameter parsing shows up as a byte mismatch.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GlkDriver;
using GlkDriver.ScriptActions;
using Xunit;

namespace GlkDriver.Tests
{
    /// <summary>
    /// The byte layouts that the driver sends for fonts, bitmaps, animations and nine-slices.
    /// </summary>
    public class StreamTests
    {
        /// <summary>
        /// Returns a white bitmap of the given size with only the listed points black; in these
        /// streams a black pixel is a 1 bit unless the stream is inverted.
        /// </summary>
        internal static Bitmap Picture(int width, int height, params Point[] black)
        {
            var bitmap = new Bitmap(width, height);
            using (var g = Graphics.FromImage(bitmap))
                g.Clear(System.Drawing.Color.White);
            foreach (var p in black)
                bitmap.SetPixel(p.X, p.Y, System.Drawing.Color.Black);
            return bitmap;
        }

        [Fact]
        public void ImageStreamPacksRowsMsbFirstAndColumnsLsbFirstForRev1X()
        {
            // 10x2 with (0,0), (9,0) and (1,1) set.
            var bitmap = Picture(10, 2, new Point(0, 0), new Point(9, 0), new Point(1, 1));
            // For rev20, rows run on without padding, MSB first: bits 1000000001 then 0100000000
            // give 0x80, 0x50 and 0x00 after width and height.
            Assert.Equal(new byte[] { 10, 2, 0x80, 0x50, 0x00 }, GlkImageTools.GetGlkImageStream(bitmap, ProtocolRev.rev20));
            // Columns of 2 bits run on: column 0 -> bit0, column 1 -> bit3, column 9 -> bit 18.
            Assert.Equal(new byte[] { 0, 0, 10, 2, 0x09, 0x00, 0x04 }, GlkImageTools.GetGlkImageStream(bitmap, ProtocolRev.rev1X));
            // The rev85 bit stream with true is the rev20 bits complemented: 0x7F, 0xAF, 0xFF.
            Assert.Equal(new byte[] { 0x7F, 0xAF, 0xFF }, GlkImageTools.GetBitStream(bitmap, ProtocolRev.rev85, true));
            Assert.Null(GlkImageTools.GetGlkImageStream(null, ProtocolRev.rev20));
        }

        [Fact]
        public void FontSavesLoadsAndStreamsWithOffsetTable()
        {
            var dir = Path.Combine(Path.GetTempPath(), "mgf" + Guid.NewGuid().ToString("N"));
            var font = new Mgf { FontName = "Tiny", Width = 3, Height = 2, StartCharacter = 65, EndCharacter = 66 };
            font.Images[65] = Picture(3, 2, new Point(0, 0));
            font.Images[66] = Picture(2, 2, new Point(1, 1));
            // Save makes the header's folder and the glyph folder beside it.
            font.Save(Path.Combine(dir, "tiny.mgf"));

            // Streamed and saved again straight after loading, the glyphs are read first.
            var loaded = Mgf.Load(Path.Combine(dir, "tiny.mgf"));
            // header 4, table 2*3 = 10; glyph A is one byte, B starts at 11.
            Assert.Equal(new byte[] { 3, 2, 65, 66, 0, 10, 3, 0, 11, 2, 0x80, 0x10 }, loaded.GetFontStream(ProtocolRev.rev20, false));
            // A font saved straight after loading must keep glyph B at its own width of 2, not the
            // font width of 3.
            Mgf.Load(Path.Combine(dir, "tiny.mgf")).Save(Path.Combine(dir, "copy.mgf"));
            Assert.Equal(2, Mgf.Load(Path.Combine(dir, "copy.mgf")).Images[66].Width);

            Assert.Equal("Tiny", loaded.FontName);
            Assert.Equal(3, loaded.Width);
            Assert.Equal(2, loaded.Height);
            Assert.Equal(65, loaded.StartCharacter);
            Assert.Equal(66, loaded.EndCharacter);
            Assert.Equal(2, loaded.Images[66].Width);
            Assert.Equal("No Warnings", loaded.Warnings);

            var rev1 = loaded.GetFontStream(ProtocolRev.rev1X, true);
            // For rev1X the header gains two leading zero bytes, so both offsets move up by two,
            // to 12 and 13.
            Assert.Equal(new byte[] { 0, 0, 3, 2, 65, 66, 0, 12, 3, 0, 13, 2 }, rev1.Take(12));
            // Glyphs are packed column by column, LSB first, and inverted with true. A's one pixel
            // is bit 0, 0x01, inverted to 0xFE. B's pixel at (1,1) is bit 3, 0x08, inverted to
            // 0xF7.
            Assert.Equal(new byte[] { 0xFE, 0xF7 }, rev1.Skip(12));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AnimationStreamHasCountOffsetsTimesThenImages()
        {
            var animation = new Animation();
            animation.AddFrame(Picture(8, 1, new Point(0, 0)), 100);
            animation.AddFrame(Picture(8, 1), 0x0201);
            var stream = animation.GetByteStream(ProtocolRev.rev85);
            // For rev85 the stream is count 2, then 4-byte little-endian offsets 13 and 16. Next
            // come 2-byte little-endian times, 100 and 0x0201 as 1 2. Last, each frame gives its
            // width, height and bits.
            Assert.Equal(new byte[] { 2, 13, 0, 0, 0, 16, 0, 0, 0, 100, 0, 1, 2, 8, 1, 0x80, 8, 1, 0 }, stream);
            // Before rev85 the count takes two bytes and every offset moves up by one.
            var old = animation.GetByteStream(ProtocolRev.rev84);
            Assert.Equal(new byte[] { 2, 0, 14, 0, 0, 0, 17, 0, 0, 0 }, old.Take(10));
        }

        [Fact]
        public void NineSliceStreamPutsInsetsBetweenSizeAndBits()
        {
            var nine = new NineSlice();
            nine.AddBitmap(Picture(8, 1, new Point(7, 0)), 0x101, 2, 3, 4);
            // Width 8 and height 1 come first, then the four insets, with 0x101 appearing as its
            // low byte 1. Pixel 7 follows as the low bit 0x01. A NineSlice with no bitmap throws.
            Assert.Equal(new byte[] { 8, 1, 1, 2, 3, 4, 0x01 }, nine.GetByteStream(ProtocolRev.rev85));
            Assert.Throws<ArgumentOutOfRangeException>(() => new NineSlice().GetByteStream(ProtocolRev.rev85));
        }

        [Fact]
        public void NumericParameterRules()
        {
            // Decimal is tried first, then hex with or without 0x; spaces repeat freely.
            Assert.Equal(new byte[] { 10, 0x1F, 0xFE, 255, 2 }, new SendNumericScriptAction("10 1F  0xfe 255 2").GetDataStream());
            var action = new SendNumericScriptAction();
            // Each value must fit one byte: 256, FFF and -1 do not, and x is not a number; the
            // constructor throws ArgumentException on 0x100.
            Assert.False(action.ValidateParameters("256"));
            Assert.False(action.ValidateParameters("FFF"));
            Assert.False(action.ValidateParameters("1 x"));
            Assert.False(action.ValidateParameters("-1"));
            Assert.Throws<ArgumentException>(() => new SendNumericScriptAction("0x100"));
            // ReadByteCompare takes exactly one value, and Delay accepts the word interactive but
            // not two numbers.
            Assert.True(new ReadByteCompareScriptAction().ValidateParameters("0x41"));
            Assert.False(new ReadByteCompareScriptAction().ValidateParameters("1 2"));
            Assert.True(new DelayAction().ValidateParameters("interactive"));
            Assert.False(new DelayAction().ValidateParameters("1 2"));
        }

        [Fact]
        public void ScriptLoadsAndSavesEachAction()
        {
            var file = Path.GetTempFileName();
            var lines = new[] { "SendNumeric 254 0x36", "SendString Hello world", "ReadByte ", "ReadByteCompare 0x55",
                "Log a note", "Delay 5", "ReadByteAndEcho " };
            File.WriteAllLines(file, lines);
            var script = new glk.Script();
            script.Load(file);
            Assert.Equal(new[] { "SendNumeric", "SendString", "ReadByte", "ReadByteCompare", "Log", "Delay", "ReadByteAndEcho" },
                script.Actions.ConvertAll(a => a.ActionType));
            // Only SendNumeric and SendString add bytes to the data stream; the other five actions
            // add none.
            Assert.Equal(new byte[] { 254, 0x36, (byte)'H', (byte)'e', (byte)'l', (byte)'l', (byte)'o', (byte)' ',
                (byte)'w', (byte)'o', (byte)'r', (byte)'l', (byte)'d' }, script.GetDataStream());
            script.Save(file + ".out");
            // Save writes each line back as loaded, including the trailing space after ReadByte
            // and ReadByteAndEcho.
            Assert.Equal(lines, File.ReadAllLines(file + ".out"));
            File.WriteAllLines(file, new[] { "Bogus 1" });
            // An unknown action name makes Load throw KeyNotFoundException.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => script.Load(file));
            File.Delete(file);
            File.Delete(file + ".out");
        }
    }
}
