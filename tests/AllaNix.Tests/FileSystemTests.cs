using System.IO;
using System.Linq;
using System.Windows.Forms;
using AllaNix.AutoDetect;
using AllaNix.Panels;
using GlkDriver;
using GlkDriver.Tests;
using Xunit;

namespace AllaNix.Tests
{
    /// <summary>The file system round trip, auto detection and the touch button.</summary>
    public class FileSystemTests
    {
        [Fact]
        public void AnEbinGoesBackToAFreshModule()
        {
            var file = Path.GetTempFileName() + ".ebin";
            byte[] eeprom, image;
            using (var source = new StandInModule())
            using (var glk = source.Open())
            {
                glk.EEpromUpload(new byte[] { 0, 3, 7, 8, 9 });
                Assert.True(glk.UploadBitmap(4, new System.Drawing.Bitmap(8, 2)));
                // Written as DownloadFileSystem writes an .ebin: the EEPROM, then the file system.
                eeprom = glk.EEpromDownload();
                image = glk.DownloadFileSystem();
                File.WriteAllBytes(file, eeprom.Concat(image).ToArray());
            }
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<UploadFileSystem>(form))
            {
                // Purging first means the later reads can match only if UploadFile wrote back both
                // the EEPROM and the file system.
                using (var glk = Ui.Module.Open())
                    glk.PurgeMemory();
                panel.UploadFile(file);
            }
            // A new connection reads the module back, so the checks see what the module holds
            // rather than anything cached by the panel.
            using (var glk = Ui.Module.Open())
            {
                Assert.Equal(eeprom, glk.EEpromDownload());
                Assert.Equal(image, glk.DownloadFileSystem());
            }
            File.Delete(file);
        }

        [Fact]
        public void DetectionFindsTheModuleAndNothingWhereNoneAnswers()
        {
            using (var mute = new StandInModule("--mute"))
            {
                var found = AutoDetectForm.Probe(Ui.Module.Port, 57600, false);
                Assert.Equal(Ui.Module.Port, found.port_name);
                Assert.Equal(57600, found.Baudrate);
                Assert.Equal(0x13, found.Module);
                Assert.Equal(0x86, found.Version);
                Assert.Null(AutoDetectForm.Probe(mute.Port, 19200, false));
            }
        }

        [Fact]
        public void TouchSendsTheButton()
        {
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<allanix.Panels.Touch.TouchControl>(form))
            {
                Ui.Get<NumericUpDown>(panel, "udId").Value = 3;
                Ui.Get<NumericUpDown>(panel, "udX").Value = 10;
                Ui.Get<NumericUpDown>(panel, "udY").Value = 20;
                Ui.Get<NumericUpDown>(panel, "udWidth").Value = 30;
                Ui.Get<NumericUpDown>(panel, "udHeight").Value = 40;
                Ui.Get<NumericUpDown>(panel, "udDownFile").Value = 258;
                Ui.Get<NumericUpDown>(panel, "udUpFile").Value = 5;
                Ui.Click(panel, "pnlSend_Click");
            }
            // 258 is logged as 2 then 1 (258 = 1 × 256 + 2), and 5 as 5 then 0, so each file id
            // goes as two bytes, low byte first.
            Assert.Contains("touch button (id x y w h down up) 3 10 20 30 40 2 1 5 0", Ui.Module.Logged());
        }
    }
}
