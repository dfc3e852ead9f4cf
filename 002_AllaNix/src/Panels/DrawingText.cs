/*
 * A Windows Forms panel for sending text commands to a graphic display: set the cursor, pick a
 * font, choose whether space between characters is cleared, send text, or clear the screen. Each
 * action takes its connection settings from an IComminfo object stored in the control's Tag. It
 * then builds a Glk through GLKFactory, opens it with that port and speed, sends its commands, and
 * disposes it when the using block ends. Tag must therefore hold an IComminfo before any button is
 * clicked.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using GlkDriver;
using DevComponents.DotNetBar;

namespace AllaNix.Panels
{
	public class DrawingText : System.Windows.Forms.UserControl
	{
        private DevComponents.DotNetBar.PanelEx panelEx1;
        /// <summary>
        /// Cursor column for Set Cursor; the designer limits it to 0..239.
        /// </summary>
        private System.Windows.Forms.NumericUpDown x1;
        private DevComponents.DotNetBar.PanelEx lblBacklight;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private System.Windows.Forms.TextBox textBox1;
        private DevComponents.DotNetBar.PanelEx pnlSendText;
        private DevComponents.DotNetBar.PanelEx pnlSetCursor;
        /// <summary>
        /// Font number picked before each Send Text, from 0..255, starting at 1.
        /// </summary>
        private System.Windows.Forms.NumericUpDown udFonts;
        /// <summary>
        /// Cursor row for Set Cursor, also limited to 0..239.
        /// </summary>
        private System.Windows.Forms.NumericUpDown y1;
        /// <summary>
        /// Read by Send Text only when the display protocol revision is rev85.
        /// </summary>
        private System.Windows.Forms.CheckBox cboClear;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private System.ComponentModel.Container components = null;

		public DrawingText()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout and connects the Set Cursor, Send Text and Clear Screen panels to
		/// their click handlers.
		/// </summary>
		private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cboClear = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pnlSendText = new DevComponents.DotNetBar.PanelEx();
            this.x1 = new System.Windows.Forms.NumericUpDown();
            this.lblBacklight = new DevComponents.DotNetBar.PanelEx();
            this.y1 = new System.Windows.Forms.NumericUpDown();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.pnlSetCursor = new DevComponents.DotNetBar.PanelEx();
            this.udFonts = new System.Windows.Forms.NumericUpDown();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.x1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFonts)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.cboClear);
            this.panelEx1.Controls.Add(this.textBox1);
            this.panelEx1.Controls.Add(this.pnlSendText);
            this.panelEx1.Controls.Add(this.x1);
            this.panelEx1.Controls.Add(this.lblBacklight);
            this.panelEx1.Controls.Add(this.y1);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.pnlSetCursor);
            this.panelEx1.Controls.Add(this.udFonts);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(352, 272);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // cboClear
            // 
            this.cboClear.AutoSize = true;
            this.cboClear.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cboClear.Location = new System.Drawing.Point(8, 85);
            this.cboClear.Name = "cboClear";
            this.cboClear.Size = new System.Drawing.Size(181, 17);
            this.cboClear.TabIndex = 9;
            this.cboClear.Text = "Clear Space between characters";
            this.cboClear.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.Location = new System.Drawing.Point(128, 138);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(184, 56);
            this.textBox1.TabIndex = 8;
            this.textBox1.Text = "GarleVio Graphics Demo";
            // 
            // pnlSendText
            // 
            this.pnlSendText.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSendText.Location = new System.Drawing.Point(8, 138);
            this.pnlSendText.Name = "pnlSendText";
            this.pnlSendText.Size = new System.Drawing.Size(112, 24);
            this.pnlSendText.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSendText.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSendText.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSendText.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlSendText.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSendText.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSendText.Style.GradientAngle = 90;
            this.pnlSendText.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSendText.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlSendText.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlSendText.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
            this.pnlSendText.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlSendText.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSendText.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlSendText.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlSendText.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
            this.pnlSendText.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlSendText.TabIndex = 7;
            this.pnlSendText.TabStop = true;
            this.pnlSendText.Text = "Send Text";
            this.pnlSendText.Click += new System.EventHandler(this.pnlSendText_Click);
            // 
            // x1
            // 
            this.x1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x1.Location = new System.Drawing.Point(168, 8);
            this.x1.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.x1.Name = "x1";
            this.x1.Size = new System.Drawing.Size(48, 20);
            this.x1.TabIndex = 3;
            // 
            // lblBacklight
            // 
            this.lblBacklight.CanvasColor = System.Drawing.SystemColors.Control;
            this.lblBacklight.Location = new System.Drawing.Point(128, 8);
            this.lblBacklight.Name = "lblBacklight";
            this.lblBacklight.Size = new System.Drawing.Size(32, 20);
            this.lblBacklight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.lblBacklight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.lblBacklight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.lblBacklight.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.lblBacklight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.lblBacklight.Style.GradientAngle = 90;
            this.lblBacklight.TabIndex = 5;
            this.lblBacklight.Text = "X";
            // 
            // y1
            // 
            this.y1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.y1.Location = new System.Drawing.Point(264, 8);
            this.y1.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.y1.Name = "y1";
            this.y1.Size = new System.Drawing.Size(48, 20);
            this.y1.TabIndex = 6;
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.Location = new System.Drawing.Point(224, 8);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(32, 20);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 4;
            this.panelEx2.Text = "Y";
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.Location = new System.Drawing.Point(8, 48);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(112, 24);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx3.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.panelEx3.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
            this.panelEx3.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx3.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.panelEx3.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.panelEx3.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
            this.panelEx3.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.panelEx3.TabIndex = 7;
            this.panelEx3.TabStop = true;
            this.panelEx3.Text = "Current Font";
            this.panelEx3.Click += new System.EventHandler(this.panelEx3_Click);
            // 
            // pnlSetCursor
            // 
            this.pnlSetCursor.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSetCursor.Location = new System.Drawing.Point(8, 8);
            this.pnlSetCursor.Name = "pnlSetCursor";
            this.pnlSetCursor.Size = new System.Drawing.Size(112, 24);
            this.pnlSetCursor.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetCursor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSetCursor.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSetCursor.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlSetCursor.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSetCursor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSetCursor.Style.GradientAngle = 90;
            this.pnlSetCursor.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetCursor.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlSetCursor.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlSetCursor.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
            this.pnlSetCursor.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlSetCursor.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetCursor.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlSetCursor.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlSetCursor.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
            this.pnlSetCursor.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlSetCursor.TabIndex = 7;
            this.pnlSetCursor.TabStop = true;
            this.pnlSetCursor.Text = "Set Cursor";
            this.pnlSetCursor.Click += new System.EventHandler(this.pnlSetCursor_Click);
            // 
            // udFonts
            // 
            this.udFonts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.udFonts.Location = new System.Drawing.Point(128, 48);
            this.udFonts.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.udFonts.Name = "udFonts";
            this.udFonts.Size = new System.Drawing.Size(48, 20);
            this.udFonts.TabIndex = 3;
            this.udFonts.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.udFonts.ValueChanged += new System.EventHandler(this.udFonts_ValueChanged);
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.Location = new System.Drawing.Point(8, 108);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(112, 24);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx4.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx4.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.panelEx4.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
            this.panelEx4.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx4.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.panelEx4.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.panelEx4.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
            this.panelEx4.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.panelEx4.TabIndex = 7;
            this.panelEx4.TabStop = true;
            this.panelEx4.Text = "Clear Screen";
            this.panelEx4.Click += new System.EventHandler(this.pnlClearScreen_Click);
            // 
            // DrawingText
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "DrawingText";
            this.Size = new System.Drawing.Size(352, 272);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.x1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udFonts)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Opens a new connection for this one command. A FileNotFoundException is reported as a
        /// port that could not be opened, and any other exception as a display error.
        /// </summary>
        void ClearScreen()
        {
            IComminfo info = this.Tag as IComminfo;
            try
            {
                using (Glk gdsp = GLKFactory.BuildGLK(info.I2C))
                {
                    gdsp.Open(info.Port, (uint)info.Speed);
                    gdsp.ClearDisplay();
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Unable to open port " + info.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pnlClearScreen_Click(object sender, System.EventArgs e)
        {
            ClearScreen();
        }

        private void panelEx3_Click(object sender, System.EventArgs e)
        {
        }

        private void pnlSendText_Click(object sender, System.EventArgs e)
        {
            IComminfo info = this.Tag as IComminfo;
            try
            {
                using (Glk gdsp = GLKFactory.BuildGLK(info.I2C))
                {
                    gdsp.Open(info.Port, (uint)info.Speed);
                    // The font box cannot go above 255, so the byte cast keeps its value; for
                    // example, 12 is sent as 12.
                    gdsp.SelectFont((int)((byte)(this.udFonts.Value)));
                    // On other revisions only the font and text are sent, with no clear-space
                    // command.
                    if (info.Revision == ProtocolRev.rev85)
                    {
                        if (this.cboClear.Checked == true)
                        {
                            gdsp.ClearSpace(true);
                        }
                        else
                        {
                            gdsp.ClearSpace(false);
                        }
                    }
                    // Written last, so the text follows the font and clear-space commands sent on
                    // this same connection.
                    gdsp.Write(this.textBox1.Text);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Unable to open port " + info.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void udFonts_ValueChanged(object sender, System.EventArgs e)
        {
        }
        
        private void pnlSetCursor_Click(object sender, System.EventArgs e)
        {
            IComminfo info = this.Tag as IComminfo;
            try
            {
                using (Glk gdsp = GLKFactory.BuildGLK(info.I2C))
                {
                    gdsp.Open(info.Port, (uint)info.Speed);
                    // Both boxes stop at 239, which fits in a byte; for example, X=100 and Y=50
                    // are sent as 100 and 50.
                    gdsp.SetCursorPosition((int)((byte)this.x1.Value), (int)((byte)this.y1.Value));
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Unable to open port " + info.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
	}
}
