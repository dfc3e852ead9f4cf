/*
 * Reads a saved file, splits off its EEPROM part when there is one, and sends both parts to the
 * display through a driver built from the IComminfo in Tag. The file is either chosen in a dialog
 * by pnlUpload_Click or passed straight to UploadFile. Progress events from the driver move the
 * progress bar. Application.DoEvents lets the bar repaint while the transfer runs on the UI
 * thread.
 */
namespace AllaNix.Panels
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using GlkDriver;

    /// <summary>
    /// Panel that sends a file system saved by DownloadFileSystem back to the display; an .ebin file
    /// starts with the EEPROM part, which goes back first.
    /// </summary>
    public class UploadFileSystem : UserControl
    {
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx pnlUpload;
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
            this.pnlUpload = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.progressBar1);
            this.panelEx1.Controls.Add(this.pnlUpload);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(658, 544);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 521);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(658, 23);
            this.progressBar1.TabIndex = 2;
            this.progressBar1.Visible = false;
            // 
            // pnlUpload
            // 
            this.pnlUpload.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUpload.Location = new System.Drawing.Point(8, 3);
            this.pnlUpload.Name = "pnlUpload";
            this.pnlUpload.Size = new System.Drawing.Size(224, 24);
            this.pnlUpload.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUpload.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUpload.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.pnlUpload.TabIndex = 1;
            this.pnlUpload.Text = "Upload";
            this.pnlUpload.Click += new System.EventHandler(this.pnlUpload_Click);
            // 
            // UploadFileSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEx1);
            this.Name = "UploadFileSystem";
            this.Size = new System.Drawing.Size(658, 544);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        public UploadFileSystem()
        {
            this.InitializeComponent();
        }

        private void pnlUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "File System and EEPROM (*.ebin)|*.ebin|File System Only (*.bin)|*.bin";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                UploadFile(dialog.FileName);
            }
        }

        /// <summary>
        /// Sends a saved .ebin (EEPROM, then file system) or .bin (file system only) to the display.
        /// </summary>
        public void UploadFile(string fileName)
        {
            IComminfo tag = this.Tag as IComminfo;
            try
            {
                byte[] data = File.ReadAllBytes(fileName);
                using (Glk driver = GLKFactory.BuildGLK(tag.I2C))
                {
                    // The bar is shown before the port opens, and the finally block hides it again
                    // whether the upload succeeds or fails.
                    this.progressBar1.Visible = true;
                    Application.DoEvents();
                    driver.OnUploadProgress += new UploadProgressDelegate(this.Driver_OnUploadProgress);
                    driver.Open(tag.Port, (uint)tag.Speed);
                    // A .bin file keeps offset 0, so all of its bytes go to UploadFileSystem.
                    int offset = 0;
                    // The EEPROM part is EEpromDownload's two size bytes, high byte first, and
                    // the bytes they count.
                    if (fileName.Substring(fileName.LastIndexOf(".")).ToLower() == ".ebin")
                    {
                        // The extension test takes the text after the last dot and ignores case.
                        // For example, first bytes 0x01 0x20 give a size of 288, so offset is 290,
                        // and the first 290 bytes, size bytes included, go to EEpromUpload.
                        offset = 2 + (data[0] << 8 | data[1]);
                        byte[] eeprom = new byte[offset];
                        // If the size field runs past the end of the file, this copy throws and
                        // the general catch reports the error.
                        Array.Copy(data, eeprom, offset);
                        driver.EEpromUpload(eeprom);
                    }
                    byte[] fileSystem = new byte[data.Length - offset];
                    Array.Copy(data, offset, fileSystem, 0, fileSystem.Length);
                    // A false return gets its own message, separate from exceptions; the using
                    // block still disposes the driver.
                    if (!driver.UploadFileSystem(fileSystem))
                    {
                        MessageBox.Show("There was a problem uploading the file system to the device..", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (FileNotFoundException)
            {
                MessageBox.Show("Unable to open port " + tag.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception exception)
            {
                MessageBox.Show("Error communicating with display: " + exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                this.progressBar1.Visible = false;
                Application.DoEvents();
            }
        }

        private void Driver_OnUploadProgress(int Progress)
        {
            // Progress is assigned directly, so it must lie within the bar's default range of 0 to
            // 100, or ProgressBar throws.
            this.progressBar1.Value = Progress;
            Application.DoEvents();
        }
    }
}
