using System.Linq;
using AllaNix.Panels;
using DevComponents.DotNetBar;
using GlkDriver;
using GlkDriver.Tests;
using Xunit;

namespace AllaNix.Tests
{
    /// <summary>The main window and the panels that talk to the display.</summary>
    public class ProgramTests
    {
        [Fact]
        public void StartLoadsTheDisplaysAndAnswersForTheChosenOne()
        {
            var stand = Ui.Module;
            using (var form = Ui.Main())
            {
                // The form itself implements IComminfo, so the asserts read its answers through
                // that interface.
                IComminfo info = form;
                Assert.Equal(8, Ui.Get<ComboBoxItem>(form, "cboDisplayType").Items.Count);
                Assert.Contains(stand.Port, Ui.Get<ComboBoxItem>(form, "cboPort").Items.Cast<object>());
                Assert.Equal(stand.Port, info.Port);
                Assert.Equal(new object[] { "1.x", "2.0" }, Ui.Get<ComboBoxItem>(form, "cboRev").Items.Cast<object>());
                Assert.Equal(240, info.LcdWidth);
                Assert.Equal(64, info.LcdHeight);
                Assert.False(info.TriColor);
                Assert.Equal(ProtocolRev.rev85, info.Revision);
                Assert.True(Ui.Get<ButtonItem>(form, "btnScriptEdit").Enabled);

                // Setting the item alone is not enough; the click handler must run for the choice
                // to take effect.
                Ui.Get<ComboBoxItem>(form, "cboRev").SelectedItem = "1.x";
                Ui.Click(form, "cboRev_Click");
                // Choosing 1.x gives rev20, which disables the animation button but keeps the file
                // system download enabled.
                Assert.Equal(ProtocolRev.rev20, info.Revision);
                Assert.False(Ui.Get<ButtonItem>(form, "buttonItemAnimate").Enabled);
                Assert.True(Ui.Get<ButtonItem>(form, "btnDownloadFS").Enabled);

                Ui.Get<ComboBoxItem>(form, "cboDisplayType").SelectedItem = "GLK24064-16-1U";
                Ui.Click(form, "cboDisplayType_Click");
                // This display type brings its own revision, so rev83 replaces the rev20 chosen
                // before.
                Assert.True(info.TriColor);
                Assert.Equal(ProtocolRev.rev83, info.Revision);
            }
        }

        [Fact]
        public void ConfigurationWritesAndReadsCustomerData()
        {
            var stand = Ui.Module;
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<Configuration>(form))
            {
                var text = Ui.Get<System.Windows.Forms.TextBox>(panel, "txtCustomerData");
                text.Text = "panel 7";
                Ui.Click(panel, "pnlWriteCustomerData_Click");
                text.Text = "";
                Ui.Click(panel, "pnlCustomerRead_Click");
                // The read back text is padded to 16 characters: "panel 7" is 7 characters,
                // followed by 9 spaces.
                Assert.Equal("panel 7         ", text.Text);
                Assert.Contains("write customer data: panel 7", stand.Logged());
            }
        }

        [Fact]
        public void UploadFontSetsTheMetricsAndReportsAnAbsentPort()
        {
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<UploadFont>(form))
            {
                // PostInit runs before the first click so the metric controls hold their starting
                // values.
                panel.PostInit();
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "udLeftMargin").Value = 2;
                Ui.Click(panel, "panelEx10_Click");
                // Only the left margin was changed, so 0, 1, 1 and 64 in the log are the values
                // the other controls held.
                Assert.Contains("font metrics (left top xspace yspace scroll) 2 0 1 1 64", Ui.Module.Logged());
                // A port that is listed but that no device is behind.
                Ui.Get<ComboBoxItem>(form, "cboPort").Items.Add("/tmp/ttyGLK-absent");
                Ui.Get<ComboBoxItem>(form, "cboPort").SelectedItem = "/tmp/ttyGLK-absent";
                // With that port selected, the same click must show exactly one message.
                Assert.Single(Ui.Messages(() => Ui.Click(panel, "panelEx10_Click")));
            }
        }

        [Fact]
        public void DrawingSendsTheRectangleAndABitmapIdAbove255()
        {
            var stand = Ui.Module;
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<Drawing>(form))
            {
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "x1").Value = 3;
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "y1").Value = 4;
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "x2").Value = 50;
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "y2").Value = 60;
                Ui.Get<System.Windows.Forms.RadioButton>(panel, "rbBlack").Checked = true;
                Ui.Click(panel, "pnlDrawRect_Click");
                // Black is sent as colour 255, followed by the corners in the order x1 y1 x2 y2.
                Assert.Contains("rectangle (colour x1 y1 x2 y2) 255 3 4 50 60", stand.Logged());
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "BitmapID").Value = 300;
                // An id of 300 needs more than one byte; the click must raise no message, and the
                // log must show the whole id drawn at the rectangle's x1 and y1.
                Assert.Empty(Ui.Messages(() => Ui.Click(panel, "pnlBitmap_Click")));
                Assert.Contains("draw bitmap 300 at 3 4", stand.Logged());
            }
        }

        [Fact]
        public void TextSelectsTheFontAndWritesTheText()
        {
            var stand = Ui.Module;
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<DrawingText>(form))
            {
                Ui.Get<System.Windows.Forms.NumericUpDown>(panel, "udFonts").Value = 2;
                Ui.Get<System.Windows.Forms.TextBox>(panel, "textBox1").Text = "Hello there";
                Ui.Click(panel, "pnlSendText_Click");
                // The log must hold the three commands in this order, each on its own line: font
                // select, clear space 0, then the text.
                Assert.Contains("select font 2\nclear space 0\ntext: Hello there\n", stand.Logged());
            }
        }
    }
}
