/*
 * Lets the user pick a binary script file, upload it to a numbered slot on the display, and run a
 * stored script by number. The connection settings come from an IComminfo held in the control's
 * Tag. The chosen path is kept in the read-only text box, which is the only state the file-picking
 * and upload handlers share. Uploading reads the whole file into memory before any connection is
 * opened, so a file error never touches the port. Running a script opens a connection of its own.
 */
namespace AllaNix.Panels
{
    using GlkDriver;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class UploadScript : UserControl
    {
        private IContainer components;
        /// <summary>
        /// This box starts checked, and its state is passed to UploadScript as the last argument on
        /// every upload.
        /// </summary>
        private CheckBox chkBoxXModem;
        private ProgressBar progressBar1;
        private DevComponents.DotNetBar.PanelEx btnInputScript;
        private DevComponents.DotNetBar.PanelEx pnlUpload;
        /// <summary>
        /// Slot and ScriptNum both range from 0 to 65535 and start at 1; their decimal values are
        /// cast to int when sent.
        /// </summary>
        private NumericUpDown Slot;
        private NumericUpDown ScriptNum;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private TextBox textBox1;

        public UploadScript()
        {
            this.InitializeComponent();
        }

        private void btnInputScript_Click(object sender, EventArgs e)
        {
            this.GetFileName();
        }

        private void GetFileName()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Binary Script Files (*.bin)|*.bin|All files (*.*)|*.*";
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    this.textBox1.Text = dialog.FileName;
                }
                catch (Exception)
                {
                    MessageBox.Show("There was problem loading your script", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void pnlUpload_Click(object sender, EventArgs e)
        {
            // If no file has been chosen yet, the picker opens first. If the user cancels it, the
            // text stays empty and the second check ends the click without doing anything.
            if (this.textBox1.Text == "")
            {
                this.GetFileName();
            }
            if (this.textBox1.Text == "")
            {
            }
            else
            {
                byte[] buffer;
                try
                {
                    using (BinaryReader reader = new BinaryReader(File.OpenRead(this.textBox1.Text)))
                    {
                        // The buffer is sized from the stream length and filled in one Read call,
                        // so the whole script is in memory before the port is opened.
                        buffer = new byte[(int)reader.BaseStream.Length];
                        reader.Read(buffer, 0, (int)reader.BaseStream.Length);
                    }
                }
                catch (Exception)
                {
                    // The file may have been moved, deleted or locked since it was chosen.
                    MessageBox.Show("There was problem loading your script", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // As in the execute handler, a Tag that is not an IComminfo leaves this null, and
                // the general catch below reports the resulting exception.
                IComminfo tag = this.Tag as IComminfo;
                
                try
                {
                        using (Glk glk = GLKFactory.BuildGLK(tag.I2C))
                        {
                            glk.Open(tag.Port, (uint)tag.Speed);
                            glk.Timeout = 4000;
                            glk.OnUploadProgress += new UploadProgressDelegate(this.OnUploadProgress);
                            // Resetting to 0 keeps the final value of a previous run from showing
                            // before the first progress report arrives.
                            this.progressBar1.Value = 0;
                            this.progressBar1.Visible = true;

                            glk.UploadScript((int)this.Slot.Value, buffer, this.chkBoxXModem.Checked);
                        }
                    
                    
                }
                catch (FileNotFoundException)
                {
                    // A FileNotFoundException from the block above is reported as the port failing
                    // to open, naming the port from Tag.
                    MessageBox.Show("Unable to open port " + tag.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error communicating with display: " + exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                finally
                {
                    this.Cursor = Cursors.Arrow;
                    // The finally hides the bar whether the upload finished or failed.
                    this.progressBar1.Visible = false;
                }
            }
        }

        /// <summary>
        /// The driver calls this handler during the upload; values outside the bar's default range
        /// of 0 to 100 make the setter throw.
        /// </summary>
        private void OnUploadProgress(int Progress)
        {
            this.progressBar1.Value = Progress;
            Application.DoEvents();
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {
            IComminfo tag = this.Tag as IComminfo;
            try
            {
                using (Glk glk = GLKFactory.BuildGLK(tag.I2C))
                {
                    glk.Open(tag.Port, (uint)tag.Speed);
                    // This opens a fresh connection just to run the script whose number is in
                    // ScriptNum, and disposing the driver closes it afterwards.
                    glk.RunScript((int)this.ScriptNum.Value);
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
        }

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
            this.chkBoxXModem = new System.Windows.Forms.CheckBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnInputScript = new DevComponents.DotNetBar.PanelEx();
            this.pnlUpload = new DevComponents.DotNetBar.PanelEx();
            this.Slot = new System.Windows.Forms.NumericUpDown();
            this.ScriptNum = new System.Windows.Forms.NumericUpDown();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.textBox1 = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Slot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptNum)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBoxXModem
            // 
            this.chkBoxXModem.AutoSize = true;
            this.chkBoxXModem.Checked = true;
            this.chkBoxXModem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxXModem.Location = new System.Drawing.Point(180, 85);
            this.chkBoxXModem.Name = "chkBoxXModem";
            this.chkBoxXModem.Size = new System.Drawing.Size(90, 17);
            this.chkBoxXModem.TabIndex = 23;
            this.chkBoxXModem.Text = "Use XModem";
            this.chkBoxXModem.UseVisualStyleBackColor = true;
            // 
            // progressBar1
            // 
            
            this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 560);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(596, 23);
            this.progressBar1.TabIndex = 22;
            this.progressBar1.Visible = false;
            // 
            // btnInputScript
            // 
            this.btnInputScript.CanvasColor = System.Drawing.SystemColors.Control;
            this.btnInputScript.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.btnInputScript.Location = new System.Drawing.Point(17, 50);
            this.btnInputScript.Name = "btnInputScript";
            this.btnInputScript.Size = new System.Drawing.Size(88, 24);
            this.btnInputScript.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.btnInputScript.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.btnInputScript.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.btnInputScript.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.btnInputScript.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.btnInputScript.Style.GradientAngle = 90;
            this.btnInputScript.TabIndex = 18;
            this.btnInputScript.Text = "Input Script";
            this.btnInputScript.Click += new System.EventHandler(this.btnInputScript_Click);
            // 
            // pnlUpload
            // 
            this.pnlUpload.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlUpload.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.pnlUpload.Location = new System.Drawing.Point(17, 80);
            this.pnlUpload.Name = "pnlUpload";
            this.pnlUpload.Size = new System.Drawing.Size(88, 24);
            this.pnlUpload.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUpload.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlUpload.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlUpload.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.pnlUpload.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlUpload.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.pnlUpload.Style.GradientAngle = 90;
            this.pnlUpload.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUpload.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.pnlUpload.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.pnlUpload.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlUpload.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlUpload.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlUpload.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlUpload.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlUpload.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlUpload.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlUpload.TabIndex = 19;
            this.pnlUpload.Text = "Upload to slot";
            this.pnlUpload.Click += new System.EventHandler(this.pnlUpload_Click);
            // 
            // Slot
            // 
            this.Slot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Slot.Location = new System.Drawing.Point(116, 82);
            this.Slot.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.Slot.Name = "Slot";
            this.Slot.Size = new System.Drawing.Size(47, 20);
            this.Slot.TabIndex = 39;
            this.Slot.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // ScriptNum
            // 
            this.ScriptNum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ScriptNum.Location = new System.Drawing.Point(116, 171);
            this.ScriptNum.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.ScriptNum.Name = "ScriptNum";
            this.ScriptNum.Size = new System.Drawing.Size(47, 20);
            this.ScriptNum.TabIndex = 41;
            this.ScriptNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2000;
            this.panelEx1.Location = new System.Drawing.Point(17, 169);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(88, 24);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarCaptionText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder2;
            this.panelEx1.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelEx1.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx1.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.panelEx1.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.panelEx1.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.panelEx1.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.panelEx1.TabIndex = 40;
            this.panelEx1.Text = "Execute Script";
            this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(116, 54);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(428, 20);
            this.textBox1.TabIndex = 42;
            // 
            // UploadScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.ScriptNum);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.Slot);
            this.Controls.Add(this.chkBoxXModem);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnInputScript);
            this.Controls.Add(this.pnlUpload);
            this.Name = "UploadScript";
            this.Size = new System.Drawing.Size(596, 583);
            ((System.ComponentModel.ISupportInitialize)(this.Slot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ScriptNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
