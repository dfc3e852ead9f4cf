/*
 * Drives the driver end to end: StandInModule starts a module process with the given options, and
 * Open builds a Glk from GLKFactory on that port. Each test then checks what the driver detects,
 * sends and reads back, often against the module's log. The cases cover protocol detection, bitmap
 * and font uploads and downloads, EEPROM and customer data, a noisy line, the I2C bridge and a
 * module that never answers. Each test owns its module and disposes it together with the Glk.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace GlkDriver.Tests
{
    /// <summary>
    /// GLKFactory -> Glk -> the display stand-in on a pty.
    /// </summary>
    public class ModuleTests
    {
        static ProtocolRev Detected(Glk glk)
        {
            // Reads the private DetectedProtocolRev field, which Open sets from the module's
            // answers.
            return (ProtocolRev)typeof(Glk).GetField("DetectedProtocolRev", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(glk);
        }

        /// <summary>
        /// Each row maps the revision, module and flags the module reports to the protocol Open
        /// should pick; revision 0x86 gives rev85, but with flags 0xfd it gives rev20.
        /// </summary>
        [Theory]
        [InlineData("0x50", "0x15", "0", ProtocolRev.rev1X)]
        [InlineData("0x50", "0x13", "0", ProtocolRev.rev20)]
        [InlineData("100", "0x13", "0", ProtocolRev.rev20)]
        [InlineData("130", "0x13", "0", ProtocolRev.rev81)]
        [InlineData("132", "0x13", "0", ProtocolRev.rev84)]
        [InlineData("0x86", "0x13", "0", ProtocolRev.rev85)]
        [InlineData("0x86", "0x13", "0xfd", ProtocolRev.rev20)]
        public void OpenDetectsTheProtocolFromTheModule(string revision, string module, string flags, ProtocolRev expected)
        {
            using (var stand = new StandInModule("--revision", revision, "--module", module, "--flags", flags))
            using (var glk = stand.Open())
            {
                Assert.Equal(expected, Detected(glk));
                // LastRevision keeps the reported number, parsed as hex only when the text starts
                // with 0x, so "130" expects 130 and "0x86" expects 134.
                Assert.Equal(Convert.ToInt32(revision, revision.StartsWith("0x") ? 16 : 10), glk.LastRevision);
            }
        }

        [Theory]
        [InlineData("0x86", ProtocolRev.rev85)]
        [InlineData("0x50 --module 0x15", ProtocolRev.rev1X)]
        public void FontAndBitmapUploadsLeaveTheDriversStream(string revision, ProtocolRev rev)
        {
            var bitmap = StreamTests.Picture(12, 3, new Point(0, 0), new Point(11, 2));
            var font = new Mgf { FontName = "T", Width = 2, Height = 2, StartCharacter = 48, EndCharacter = 49 };
            font.Images[48] = StreamTests.Picture(2, 2, new Point(1, 0));
            font.Images[49] = StreamTests.Picture(2, 2, new Point(0, 1));
            // The text is split on spaces, so "0x50 --module 0x15" becomes four arguments that
            // also set the module.
            using (var stand = new StandInModule(("--revision " + revision).Split(' ')))
            using (var glk = stand.Open())
            {
                Assert.True(glk.UploadBitmap(300, bitmap));
                Assert.True(glk.UploadFont(3, font));
                // The module must store exactly the stream the driver builds for the detected
                // protocol, so each download returns the upload byte for byte.
                Assert.Equal(GlkImageTools.GetGlkImageStream(bitmap, rev), glk.DownloadFile(UploadType.Bitmap, 300));
                Assert.Equal(font.GetFontStream(rev, false), glk.DownloadFile(UploadType.Font, 3));
            }
        }

        [Fact]
        public void AFullModuleRefusesTheUpload()
        {
            using (var stand = new StandInModule("--capacity", "10"))
            using (var glk = stand.Open())
            {
                // A 16x16 picture needs 32 bytes for its bits alone, more than the capacity of 10,
                // so the upload returns false and the module logs a refusal.
                Assert.False(glk.UploadBitmap(1, StreamTests.Picture(16, 16)));
                Assert.Contains("refused", stand.Logged());
            }
        }

        [Fact]
        public void EepromFileSystemAndCustomerDataRoundTrip()
        {
            using (var stand = new StandInModule())
            using (var glk = stand.Open())
            {
                glk.WriteCustomerData("serial 42");
                // Customer data comes back padded with spaces to 16 characters.
                Assert.Equal("serial 42       ", glk.ReadCustomerData());

                var eeprom = new byte[] { 0, 4, 9, 8, 7, 6 };
                glk.EEpromUpload(eeprom);
                Assert.Equal(eeprom, glk.EEpromDownload());

                Assert.True(glk.UploadBitmap(7, StreamTests.Picture(8, 2, new Point(3, 1))));
                // The file system image taken after the upload must change once memory is purged,
                // then come back exactly through UploadFileSystem.
                var image = glk.DownloadFileSystem();
                glk.PurgeMemory();
                Assert.NotEqual(image, glk.DownloadFileSystem());
                Assert.True(glk.UploadFileSystem(image));
                Assert.Equal(image, glk.DownloadFileSystem());
            }
        }

        [Fact]
        public void XmodemUploadAndDownload()
        {
            var bitmap = StreamTests.Picture(40, 30, new Point(5, 5));
            var stream = GlkImageTools.GetGlkImageStream(bitmap, ProtocolRev.rev85);
            // The first packet the module sends arrives garbled in its header, then in its data,
            // and must be sent again each time.
            using (var stand = new StandInModule("--noise", "1"))
            using (var glk = stand.Open())
            {
                Assert.True(glk.UploadBitmap(9, bitmap, true));
                Assert.Equal(stream, glk.DownloadFile(UploadType.Bitmap, 9));
                File.Delete("bitmap 1.bin");
                // This download returns 256 bytes that begin with the image stream. It must leave
                // no "bitmap 1.bin" in the working folder; the file is deleted beforehand so that
                // a leftover cannot pass the check.
                var back = glk.DownloadFile(FileType.Bitmap, 9, true);
                Assert.Equal(stream, back.Take(stream.Length));
                Assert.Equal(256, back.Length);
                Assert.False(File.Exists("bitmap 1.bin"));
            }
        }

        [Fact]
        public void TheI2CBridgeCarriesCommandsAndReplies()
        {
            using (var stand = new StandInModule("--i2c"))
            using (var glk = stand.Open(true))
            {
                Assert.IsType<I2CGlk>(glk);
                // Over the I2C bridge the module is still detected as rev85 and reports module
                // 0x13.
                Assert.Equal(ProtocolRev.rev85, Detected(glk));
                Assert.Equal(0x13, glk.GetModule());
                glk.ClearDisplay();
                glk.Write("via i2c");
                // 24 bytes of bits, written in frames of 16 and 8.
                glk.DirectWriteBitmap(0, 0, StreamTests.Picture(24, 8));
                glk.ClearDisplay();
                Assert.Contains("clear screen \ntext: via i2c\ndirect bitmap at 0 0, 24x8\nclear screen \n", stand.Logged());
            }
        }

        [Fact]
        public void AModuleThatDoesNotAnswerTimesOut()
        {
            using (var stand = new StandInModule("--mute"))
            using (var glk = stand.Open())
            {
                // With no answer, detection falls back to rev20 and LastRevision to 85; after
                // Timeout is lowered to 300, a request throws SerialTimeoutException instead of
                // blocking.
                Assert.Equal(ProtocolRev.rev20, Detected(glk));
                Assert.Equal(85, glk.LastRevision);
                glk.Timeout = 300;
                Assert.Throws<SerialTimeoutException>(() => glk.GetModule());
            }
        }
    }
}
