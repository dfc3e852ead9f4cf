/*
 * Checks ImgTools' five ways of reducing an image to black and white. Each must give the requested
 * size in pure black and white, and thresholds must behave at the ends of a grey ramp. On flat mid
 * grey a threshold gives all white while each dither mixes, and inverting Bayer4x4 flips every
 * pixel. It also checks the UploadImage panel's fifth dither choice against Bayer4x4, and the
 * AnimationGrid upload against an Animation built from the same frames and delays.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AllaNix.Panels;
using CoreWidgets;
using GlkDriver;
using Xunit;

namespace AllaNix.Tests
{
    /// <summary>Dithering for bitmap uploads, and the animation upload.</summary>
    public class ImageTests
    {
        /// <summary>
        /// Greys run left to right from 64 up to below 192. For width 40, x = 39 gives 64 + 39 ×
        /// 128 / 40 = 64 + 124 = 188 after integer division.
        /// </summary>
        static Bitmap Ramp(int width, int height)
        {
            var bitmap = new Bitmap(width, height);
            for (var x = 0; x < width; x++)
                for (var y = 0; y < height; y++)
                {
                    var v = 64 + x * 128 / width;
                    bitmap.SetPixel(x, y, System.Drawing.Color.FromArgb(v, v, v));
                }
            return bitmap;
        }

        /// <summary>
        /// Asserts that every pixel is exactly black or exactly white and returns the count of
        /// black ones; a call whose result is ignored still makes that check.
        /// </summary>
        static int Black(Bitmap bitmap)
        {
            var black = 0;
            for (var x = 0; x < bitmap.Width; x++)
                for (var y = 0; y < bitmap.Height; y++)
                {
                    var c = bitmap.GetPixel(x, y);
                    Assert.True(c.ToArgb() == System.Drawing.Color.Black.ToArgb() || c.ToArgb() == System.Drawing.Color.White.ToArgb());
                    black += c.ToArgb() == System.Drawing.Color.Black.ToArgb() ? 1 : 0;
                }
            return black;
        }

        [Fact]
        public void EachMethodGivesThatSizeInBlackAndWhite()
        {
            var ramp = Ramp(40, 20);
            var size = new Size(32, 16);
            var outputs = new[] {
                ImgTools.LevelBased(ramp, 0.5, size, false), ImgTools.Floyd(ramp, size, false, 0.5),
                ImgTools.Bayer2x2(ramp, size, false), ImgTools.Bayer4x4(ramp, size, false), ImgTools.Ordered16x16(ramp, size, false, 0.5) };
            foreach (var output in outputs)
            {
                Assert.Equal(size, output.Size);
                Black(output);
            }
            // The ramp runs from 25% to 75% grey: a threshold of 0.2 leaves it all white, 0.8 all black.
            Assert.Equal(0, Black(ImgTools.LevelBased(ramp, 0.2, size, false)));
            Assert.Equal(32 * 16, Black(ImgTools.LevelBased(ramp, 0.8, size, false)));
            // The last argument inverts the result: the same 0.8 threshold that made every pixel
            // black now makes none black.
            Assert.Equal(0, Black(ImgTools.LevelBased(ramp, 0.8, size, true)));
        }

        [Fact]
        public void DitheringMixesWhereAThresholdGivesOneColour()
        {
            // Grey 150 of 255 is light enough that a 0.5 threshold turns it all white, while each
            // dither must turn 30 to 55 percent black, that is 76 to 140 of the 256 pixels after
            // integer division.
            var grey = new Bitmap(16, 16);
            using (var g = Graphics.FromImage(grey))
                g.Clear(System.Drawing.Color.FromArgb(150, 150, 150));
            var size = new Size(16, 16);
            Assert.Equal(0, Black(ImgTools.LevelBased(grey, 0.5, size, false)));
            foreach (var output in new[] { ImgTools.Floyd(grey, size, false, 0.5), ImgTools.Bayer2x2(grey, size, false),
                ImgTools.Bayer4x4(grey, size, false), ImgTools.Ordered16x16(grey, size, false, 0.5) })
            {
                var black = Black(output);
                Assert.InRange(black, 256 * 30 / 100, 256 * 55 / 100);
            }
            // Inverting must turn exactly the other pixels black, so the two counts add up to 256.
            Assert.Equal(256 - Black(ImgTools.Bayer4x4(grey, size, false)), Black(ImgTools.Bayer4x4(grey, size, true)));
        }

        [Fact]
        public void TheOrdered4x4ChoiceDithersWithTheOrder4Matrix()
        {
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<UploadImage>(form))
            {
                var ramp = Ramp(40, 20);
                // The private field pic is set by reflection, so the panel gets the ramp without
                // opening a file.
                typeof(UploadImage).GetField("pic", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, ramp);
                Ui.Get<TextBox>(panel, "txtWidth").Text = "32";
                Ui.Get<TextBox>(panel, "txtHeight").Text = "16";
                // Index 4 of cboDither must give the same bits as Bayer4x4 at 32 by 16, compared
                // through the rev85 bit stream.
                Ui.Get<ComboBox>(panel, "cboDither").SelectedIndex = 4;
                Assert.Equal(GlkImageTools.GetBitStream(ImgTools.Bayer4x4(ramp, new Size(32, 16), false), ProtocolRev.rev85),
                    GlkImageTools.GetBitStream(Ui.Get<Bitmap>(panel, "ImgOutput"), ProtocolRev.rev85));
            }
        }

        [Fact]
        public void AnimationUploadLeavesItsStreamOnTheModule()
        {
            var frames = new[] { Path.GetTempFileName() + ".png", Path.GetTempFileName() + ".png" };
            var first = new Bitmap(16, 8);
            first.SetPixel(1, 1, System.Drawing.Color.Black);
            first.Save(frames[0], System.Drawing.Imaging.ImageFormat.Png);
            new Bitmap(16, 8).Save(frames[1], System.Drawing.Imaging.ImageFormat.Png);
            // The expected stream is built from the same files reloaded and the delays 100 and 250
            // that the grid rows give as text.
            var expected = new Animation();
            expected.AddFrame(new Bitmap(frames[0]), 100);
            expected.AddFrame(new Bitmap(frames[1]), 250);

            using (var form = Ui.Main())
            using (var panel = Ui.Panel<AnimationGrid>(form))
            {
                var grid = Ui.Get<DataGridView>(panel, "gridFrames");
                grid.Rows.Add(frames[0], "100");
                grid.Rows.Add(frames[1], "250");
                Ui.Get<NumericUpDown>(panel, "udSlot").Value = 12;
                Ui.Click(panel, "pnlUpload_Click");
            }
            using (var glk = Ui.Module.Open())
                Assert.Equal(expected.GetByteStream(ProtocolRev.rev85), glk.DownloadFile(UploadType.Animation, 12));
            Assert.Contains("upload animation 12", Ui.Module.Logged());
        }
    }
}
