/*
 * Provides a panel with a single Download button that reads the display's file system, and
 * optionally its EEPROM, and saves the bytes to a file the user picks. The connection comes from
 * an IComminfo held in the control's Tag. The click handler builds a driver, feeds its progress
 * events to the bar at the bottom, opens the port, and only then pulls the data.
 */
namespace AllaNix.Panels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GlkDriver;

    public class DownloadFileSystem : UserControl
    {
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx pnlDownload;
        private ProgressBar progressBar1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.pnlDownload = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.progressBar1);
            this.panelEx1.Controls.Add(this.pnlDownload);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(658, 544);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 521);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(658, 23);
            this.progressBar1.Step = 5;
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Visible = false;
            // 
            // pnlDownload
            // 
            this.pnlDownload.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDownload.Location = new System.Drawing.Point(8, 3);
            this.pnlDownload.Name = "pnlDownload";
            this.pnlDownload.Size = new System.Drawing.Size(224, 24);
            this.pnlDownload.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDownload.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlDownload.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlDownload.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.pnlDownload.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDownload.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.pnlDownload.Style.GradientAngle = 90;
            this.pnlDownload.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDownload.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlDownload.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.pnlDownload.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlDownload.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlDownload.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDownload.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlDownload.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlDownload.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlDownload.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlDownload.TabIndex = 1;
            this.pnlDownload.Text = "Download";
            this.pnlDownload.Click += new System.EventHandler(this.pnlDownload_Click);
            // 
            // DownloadFileSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "DownloadFileSystem";
            this.Size = new System.Drawing.Size(658, 544);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public DownloadFileSystem()
        {
            this.InitializeComponent();
        }

        private void pnlDownload_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "File System and EEPROM (*.ebin)|*.ebin|File System Only (*.bin)|*.bin";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Tag must hold an IComminfo before the button is used; otherwise tag is null, the
                // property read below throws, and the general catch reports it.
                IComminfo tag = this.Tag as IComminfo;
                try
                {
                    using (Glk driver = GLKFactory.BuildGLK(tag.I2C))
                    {
                        this.progressBar1.Visible = true;
                        // DoEvents lets the newly shown bar paint before the blocking transfer
                        // starts.
                        Application.DoEvents();
                        driver.OnUploadProgress += new UploadProgressDelegate(this.Driver_OnUploadProgress);
                        driver.Open(tag.Port, (uint)tag.Speed);
                        // The bytes are gathered here and the file is written only once all are
                        // read, so a failed download leaves an existing file as it was.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            // The text after the last dot picks the layout: ".ebin" (any case,
                            // e.g. "dump.EBIN") writes the EEPROM bytes first and then the file
                            // system, and any other extension writes the file system alone. A name
                            // with no dot makes LastIndexOf return -1, so Substring throws and the
                            // general catch reports it.
                            if (dialog.FileName.Substring(dialog.FileName.LastIndexOf(".")).ToLower() == ".ebin")
                            {
                                byte[] eeprom = driver.EEpromDownload();
                                stream.Write(eeprom, 0, eeprom.Length);
                            }
                            byte[] fileSystem = driver.DownloadFileSystem();
                            stream.Write(fileSystem, 0, fileSystem.Length);
                            File.WriteAllBytes(dialog.FileName, stream.ToArray());
                            stream.Close();
                        }
                    }

                }
                catch (SerialTimeoutException exception)
                {
                    MessageBox.Show("Error communicating with display: " + exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error communicating with display: " + exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    // This runs on success and failure alike, so the bar is hidden after every
                    // attempt.
                    this.progressBar1.Visible = false;
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// The driver reports progress through this handler, and the value goes straight into the
        /// bar. It must stay within the bar's default range of 0 to 100, or the setter throws.
        /// </summary>
        private void Driver_OnUploadProgress(int Progress)
        {
            this.progressBar1.Value = Progress;
            Application.DoEvents();
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {
        }
    }
}
