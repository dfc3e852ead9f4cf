/*
 * A WinForms user control that loads a picture, converts it with a chosen dithering method to a
 * chosen size, previews the source and the result, and uploads the result to a display over a
 * serial port. The host must put an IComminfo in Tag before Load, because Load, LoadImage and the
 * upload handler all cast Tag to it. Any change to width, height, dither mode or invert reruns
 * DitherImage, which rebuilds ImgOutput from pic. Upload sends ImgOutput to the slot typed in
 * txtSlot, then clears the screen and draws that slot.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using GlkDriver;
using CoreWidgets;

namespace AllaNix.Panels
{
	public class UploadImage : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.PanelEx panelEx3;
		private DevComponents.DotNetBar.PanelEx panelEx4;
		private DevComponents.DotNetBar.PanelEx panelEx5;
		private DevComponents.DotNetBar.PanelEx panelEx7;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboDither;
		private System.Windows.Forms.TextBox txtWidth;
		private System.Windows.Forms.TextBox txtHeight;
		private System.Windows.Forms.Panel picInput;
		/// <summary>
		/// The loaded source picture, owned here and disposed when another one is loaded.
		/// </summary>
		private Image pic;
		/// <summary>
		/// The latest dithered result, painted by picOutput_Paint and sent by the upload;
		/// DitherImage disposes the old one once a different one replaces it.
		/// </summary>
		private Image ImgOutput;
		private System.Windows.Forms.Panel picOutput;
		private DevComponents.DotNetBar.PanelEx panelEx8;
		private CheckBox chkInvert;
		private TextBox txtSlot;
		private DevComponents.DotNetBar.PanelEx pnlUpload;
		private ProgressBar progressBar1;
		private System.ComponentModel.Container components = null;

		public UploadImage()
		{
			InitializeComponent();
			// Choosing "None" fires SelectedIndexChanged, but DitherImage returns at once because
			// no picture is loaded yet.
			cboDither.SelectedIndex = 0;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent() {
              this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
              this.progressBar1 = new System.Windows.Forms.ProgressBar();
              this.txtSlot = new System.Windows.Forms.TextBox();
              this.chkInvert = new System.Windows.Forms.CheckBox();
              this.picInput = new System.Windows.Forms.Panel();
              this.label1 = new System.Windows.Forms.Label();
              this.txtWidth = new System.Windows.Forms.TextBox();
              this.cboDither = new System.Windows.Forms.ComboBox();
              this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
              this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
              this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
              this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
              this.pnlUpload = new DevComponents.DotNetBar.PanelEx();
              this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
              this.txtHeight = new System.Windows.Forms.TextBox();
              this.picOutput = new System.Windows.Forms.Panel();
              this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
              this.panelEx1.SuspendLayout();
              this.SuspendLayout();
              // 
              // panelEx1
              // 
              this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx1.Controls.Add(this.progressBar1);
              this.panelEx1.Controls.Add(this.txtSlot);
              this.panelEx1.Controls.Add(this.chkInvert);
              this.panelEx1.Controls.Add(this.picInput);
              this.panelEx1.Controls.Add(this.label1);
              this.panelEx1.Controls.Add(this.txtWidth);
              this.panelEx1.Controls.Add(this.cboDither);
              this.panelEx1.Controls.Add(this.panelEx2);
              this.panelEx1.Controls.Add(this.panelEx3);
              this.panelEx1.Controls.Add(this.panelEx4);
              this.panelEx1.Controls.Add(this.panelEx5);
              this.panelEx1.Controls.Add(this.pnlUpload);
              this.panelEx1.Controls.Add(this.panelEx7);
              this.panelEx1.Controls.Add(this.txtHeight);
              this.panelEx1.Controls.Add(this.picOutput);
              this.panelEx1.Controls.Add(this.panelEx8);
              this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
              this.panelEx1.Location = new System.Drawing.Point(0, 0);
              this.panelEx1.Name = "panelEx1";
              this.panelEx1.Size = new System.Drawing.Size(440, 520);
              // 
              // 
              // 
              this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx1.Style.GradientAngle = 90;
              this.panelEx1.TabIndex = 0;
              // 
              // progressBar1
              // 
              this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
              this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
              this.progressBar1.Location = new System.Drawing.Point(0, 497);
              this.progressBar1.Name = "progressBar1";
              this.progressBar1.Size = new System.Drawing.Size(440, 23);
              this.progressBar1.TabIndex = 9;
              this.progressBar1.Visible = false;
              // 
              // txtSlot
              // 
              this.txtSlot.Location = new System.Drawing.Point(112, 416);
              this.txtSlot.Name = "txtSlot";
              this.txtSlot.Size = new System.Drawing.Size(56, 20);
              this.txtSlot.TabIndex = 8;
              this.txtSlot.Text = "1";
              this.txtSlot.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
              // 
              // chkInvert
              // 
              this.chkInvert.BackColor = System.Drawing.Color.Transparent;
              this.chkInvert.Location = new System.Drawing.Point(360, 192);
              this.chkInvert.Name = "chkInvert";
              this.chkInvert.Size = new System.Drawing.Size(24, 24);
              this.chkInvert.TabIndex = 7;
              this.chkInvert.UseVisualStyleBackColor = false;
              this.chkInvert.CheckedChanged += new System.EventHandler(this.chkInvert_CheckedChanged);
              // 
              // picInput
              // 
              this.picInput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                          | System.Windows.Forms.AnchorStyles.Right));
              this.picInput.BackColor = System.Drawing.Color.Transparent;
              this.picInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
              this.picInput.Cursor = System.Windows.Forms.Cursors.Hand;
              this.picInput.Location = new System.Drawing.Point(112, 16);
              this.picInput.Name = "picInput";
              this.picInput.Size = new System.Drawing.Size(312, 168);
              this.picInput.TabIndex = 6;
              this.picInput.Paint += new System.Windows.Forms.PaintEventHandler(this.picInput_Paint);
              this.picInput.Click += new System.EventHandler(this.picInput_Click);
              // 
              // label1
              // 
              this.label1.BackColor = System.Drawing.Color.Transparent;
              this.label1.Location = new System.Drawing.Point(168, 190);
              this.label1.Name = "label1";
              this.label1.Size = new System.Drawing.Size(32, 24);
              this.label1.TabIndex = 5;
              this.label1.Text = "X";
              this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
              // 
              // txtWidth
              // 
              this.txtWidth.Location = new System.Drawing.Point(112, 192);
              this.txtWidth.Name = "txtWidth";
              this.txtWidth.Size = new System.Drawing.Size(56, 20);
              this.txtWidth.TabIndex = 4;
              this.txtWidth.Text = "128";
              this.txtWidth.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
              this.txtWidth.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
              this.txtWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
              // 
              // cboDither
              // 
              this.cboDither.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
              this.cboDither.Items.AddRange(new object[] {
                                                     "None",
                                                     "Floyd",
                                                     "Bayer 2x2",
                                                     "Bayer 3x3",
                                                     "Ordered 4x4",
                                                     "Ordered 16x16"});
              this.cboDither.Location = new System.Drawing.Point(112, 224);
              this.cboDither.Name = "cboDither";
              this.cboDither.Size = new System.Drawing.Size(121, 21);
              this.cboDither.TabIndex = 3;
              this.cboDither.SelectedIndexChanged += new System.EventHandler(this.cboDither_SelectedIndexChanged);
              // 
              // panelEx2
              // 
              this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx2.Location = new System.Drawing.Point(8, 16);
              this.panelEx2.Name = "panelEx2";
              this.panelEx2.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx2.Style.GradientAngle = 90;
              this.panelEx2.TabIndex = 1;
              this.panelEx2.Text = "Input Image";
              this.panelEx2.Click += new System.EventHandler(this.panelEx2_Click);
              // 
              // panelEx3
              // 
              this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx3.Location = new System.Drawing.Point(8, 192);
              this.panelEx3.Name = "panelEx3";
              this.panelEx3.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx3.Style.GradientAngle = 90;
              this.panelEx3.TabIndex = 1;
              this.panelEx3.Text = "Resize To";
              // 
              // panelEx4
              // 
              this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx4.Location = new System.Drawing.Point(8, 224);
              this.panelEx4.Name = "panelEx4";
              this.panelEx4.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx4.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx4.Style.GradientAngle = 90;
              this.panelEx4.TabIndex = 1;
              this.panelEx4.Text = "Dithering";
              // 
              // panelEx5
              // 
              this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx5.Location = new System.Drawing.Point(8, 256);
              this.panelEx5.Name = "panelEx5";
              this.panelEx5.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx5.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx5.Style.GradientAngle = 90;
              this.panelEx5.TabIndex = 1;
              this.panelEx5.Text = "Output Image";
              // 
              // pnlUpload
              // 
              this.pnlUpload.CanvasColor = System.Drawing.SystemColors.Control;
              this.pnlUpload.Location = new System.Drawing.Point(8, 448);
              this.pnlUpload.Name = "pnlUpload";
              this.pnlUpload.Size = new System.Drawing.Size(224, 24);
              // 
              // 
              // 
              this.pnlUpload.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.pnlUpload.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.pnlUpload.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.pnlUpload.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.pnlUpload.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
              this.pnlUpload.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.pnlUpload.Style.GradientAngle = 90;
              // 
              // 
              // 
              this.pnlUpload.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
              this.pnlUpload.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
              this.pnlUpload.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
              this.pnlUpload.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
              this.pnlUpload.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
              // 
              // 
              // 
              this.pnlUpload.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
              this.pnlUpload.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
              this.pnlUpload.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
              this.pnlUpload.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
              this.pnlUpload.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
              this.pnlUpload.TabIndex = 1;
              this.pnlUpload.Text = "Upload";
              this.pnlUpload.Click += new System.EventHandler(this.pnlUpload_Click);
              // 
              // panelEx7
              // 
              this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx7.Location = new System.Drawing.Point(8, 416);
              this.panelEx7.Name = "panelEx7";
              this.panelEx7.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx7.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx7.Style.GradientAngle = 90;
              this.panelEx7.TabIndex = 1;
              this.panelEx7.Text = "Upload to slot";
              // 
              // txtHeight
              // 
              this.txtHeight.Location = new System.Drawing.Point(200, 192);
              this.txtHeight.Name = "txtHeight";
              this.txtHeight.Size = new System.Drawing.Size(56, 20);
              this.txtHeight.TabIndex = 4;
              this.txtHeight.Text = "64";
              this.txtHeight.TextChanged += new System.EventHandler(this.txtWidth_TextChanged);
              this.txtHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
              // 
              // picOutput
              // 
              this.picOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                          | System.Windows.Forms.AnchorStyles.Right));
              this.picOutput.BackColor = System.Drawing.Color.Transparent;
              this.picOutput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
              this.picOutput.Cursor = System.Windows.Forms.Cursors.Hand;
              this.picOutput.Location = new System.Drawing.Point(112, 256);
              this.picOutput.Name = "picOutput";
              this.picOutput.Size = new System.Drawing.Size(320, 152);
              this.picOutput.TabIndex = 6;
              this.picOutput.Paint += new System.Windows.Forms.PaintEventHandler(this.picOutput_Paint);
              // 
              // panelEx8
              // 
              this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
              this.panelEx8.Location = new System.Drawing.Point(264, 192);
              this.panelEx8.Name = "panelEx8";
              this.panelEx8.Size = new System.Drawing.Size(88, 24);
              // 
              // 
              // 
              this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
              this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
              this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
              this.panelEx8.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
              this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
              this.panelEx8.Style.GradientAngle = 90;
              this.panelEx8.TabIndex = 1;
              this.panelEx8.Text = "Invert";
              // 
              // UploadImage
              // 
              this.Controls.Add(this.panelEx1);
              this.Name = "UploadImage";
              this.Size = new System.Drawing.Size(440, 520);
              this.Load += new System.EventHandler(this.UploadImage_Load);
              this.panelEx1.ResumeLayout(false);
              this.panelEx1.PerformLayout();
              this.ResumeLayout(false);

          }

		#endregion

		
		private void picInput_Click(object sender, System.EventArgs e)
		{
			LoadImage();
		}

		private void LoadImage()
		{
			OpenFileDialog f = new OpenFileDialog();
			// On cancel the method still falls through to DitherImage and Invalidate, which
			// redraws the current picture unchanged.
			if(f.ShowDialog() == DialogResult.OK)
			{
				Bitmap bitmap;
				try
				{
					// GDI+ refuses a file that is no picture, and a metafile is no Bitmap.
					bitmap = (Bitmap)Image.FromFile(f.FileName);
				}
				catch(Exception err)
				{
					MessageBox.Show("Unable to load " + f.FileName + ": " + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
	            // A fresh bitmap carries the default resolution; giving the loaded picture that
	            // resolution makes the DPI-aware drawing in picInput_Paint show it pixel for
	            // pixel.
	            Bitmap oBitmap = new Bitmap(5, 5);

	            // Mono's libgdiplus gives a new bitmap a resolution of 0, which SetResolution refuses.
	            if (oBitmap.HorizontalResolution > 0)
	                bitmap.SetResolution(oBitmap.HorizontalResolution, oBitmap.VerticalResolution);
	            oBitmap.Dispose();

	            // The picture loaded before is let go, which also frees its file.
	            if (pic != null)
	                pic.Dispose();
                pic = bitmap; 

				IComminfo commInfo = (IComminfo)this.Tag;
				// The size boxes take the picture size only when it is strictly smaller than the
				// LCD in both directions. For example, on a 128x64 LCD a 100x50 picture sets 100
				// and 50, but a 128x50 picture leaves the boxes alone. Each assignment fires
				// TextChanged, so one dither runs with the new width and the old height before the
				// final one.
				if(commInfo.LcdWidth > pic.Width && commInfo.LcdHeight > pic.Height)
				{
					txtWidth.Text = pic.Width.ToString();
					txtHeight.Text = pic.Height.ToString();
				}

			}		
			DitherImage();		
			picInput.Invalidate();
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{

		}

		/// <summary>
		/// Shared by all three number boxes: digits and control keys such as Backspace pass, and
		/// every other typed character is dropped.
		/// </summary>
		private void textBox1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(char.IsControl(e.KeyChar) || char.IsNumber(e.KeyChar))
				e.Handled = false;
			else
				e.Handled = true;
		}

		private Bitmap NormalizeBitmap(Bitmap Input)
		{
			// create a 32BPP bitmap the same size as input
			Bitmap normalized = new Bitmap(Input.Width, Input.Height);
			// The copy keeps the source resolution, so drawing at (0,0) lands pixel for pixel
			// instead of being rescaled by DPI.
			normalized.SetResolution(Input.HorizontalResolution, Input.VerticalResolution);

			using (Graphics graphics = Graphics.FromImage(normalized)) 
			{
				// turn off smoothing on the graphics
				graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
				// draw the Input bitmap on to the output bitmap
				graphics.DrawImage(Input, 0, 0);
			}

			return normalized;    
		}

		/// <summary>
		/// An empty size box gives 0 for that dimension. A throw from int.Parse or a tool is
		/// swallowed, which leaves ImgOutput at its earlier value and keeps Previous alive; the
		/// preview is still refreshed.
		/// </summary>
		private void DitherImage()
		{
			// The output shown so far, disposed once a new one replaces it.
			Image Previous = ImgOutput;
			try
			{
				bool Invert = chkInvert.Checked;
				double brthreshold = 0.5;
				int OutputWidth = 0;
				int OutputHeight = 0; 

				if(pic == null)
					return;

				if(txtWidth.Text != "")
					OutputWidth = int.Parse(txtWidth.Text);
				if(txtHeight.Text != "")
					OutputHeight = int.Parse(txtHeight.Text);

				if(cboDither.SelectedIndex == 0)
				{
					ImgOutput = ImgTools.LevelBased((Bitmap)pic, brthreshold, new Size(OutputWidth, OutputHeight), Invert);
				}
				if(cboDither.SelectedIndex == 1)  // floyd
				{
					ImgOutput = ImgTools.Floyd((Bitmap)pic, new Size(OutputWidth, OutputHeight), Invert, brthreshold);
				}
				if(cboDither.SelectedIndex == 2)  // bayer 2x2
				{
					ImgOutput = ImgTools.Bayer2x2((Bitmap)pic, new Size(OutputWidth, OutputHeight), Invert);
				}
				if(cboDither.SelectedIndex == 3)  // bayer 3x3
				{
					ImgOutput = ImgTools.Bayer3x3((Bitmap)pic, new Size(OutputWidth, OutputHeight), Invert);
				}
				if(cboDither.SelectedIndex == 4)  // ordered 4x4
				{
					ImgOutput = ImgTools.Bayer4x4((Bitmap)pic, new Size(OutputWidth, OutputHeight), Invert);
				}
				if(cboDither.SelectedIndex == 5)  //ordered 16x
				{
					ImgOutput = ImgTools.Ordered16x16((Bitmap)pic, new Size(OutputWidth, OutputHeight), Invert, brthreshold);
				}					
				// Previous is freed only after a new image is in place and is not the same object.
				if(Previous != null && Previous != ImgOutput)
					Previous.Dispose();
			}
			catch
			{
			}

			if(ImgOutput != null)
			{
				// The scroll area matches the output size, and the paint handler offsets drawing
				// by AutoScrollPosition to follow it.
				picOutput.AutoScrollMinSize = ImgOutput.Size;
				picOutput.Invalidate();
			}

		}

		private void txtWidth_TextChanged(object sender, System.EventArgs e)
		{
			DitherImage();
		}

		private void cboDither_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DitherImage();
		}

		private void picInput_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(pic != null)
			{				
				// AutoScrollPosition is zero or negative, so this translation moves the image up
				// and left as the panel scrolls.
				e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(1,0,0,1, this.picInput.AutoScrollPosition.X, this.picInput.AutoScrollPosition.Y);
				e.Graphics.DrawImageUnscaled(pic, 0, 0);
			}
		}

		private void picOutput_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(ImgOutput != null)
			{				
				e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(1,0,0,1, this.picOutput.AutoScrollPosition.X, this.picOutput.AutoScrollPosition.Y);
				e.Graphics.DrawImageUnscaled(ImgOutput, 0, 0);
			}
		}

		private void chkInvert_CheckedChanged(object sender, System.EventArgs e)
		{
			DitherImage();
		}

		private void pnlUpload_Click(object sender, System.EventArgs e)
		{
			IComminfo commInfo = (IComminfo)this.Tag;

            // "Unknown" is the port value that means none has been chosen; the upload stops before
            // opening anything.
            if (commInfo.Port == "Unknown")
            {
                MessageBox.Show("No Comport selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

			try
			{
				this.Cursor = Cursors.WaitCursor;
				
				using(Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					// The timeout is set before Open so that it covers the whole exchange.
					glk.Timeout = 10000;

					// Parsed inside the try block, so an empty slot box ends in the generic error
					// dialog.
					int slot = int.Parse(txtSlot.Text);                    			
					
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					progressBar1.Visible = true;
					// The handler is attached before UploadBitmap so that every progress report
					// reaches the bar.
					glk.OnUploadProgress += new UploadProgressDelegate(Driver_OnUploadProgress);
					glk.UploadBitmap(slot, (Bitmap)ImgOutput);
					progressBar1.Visible = false;

					// The screen is cleared before the uploaded slot is drawn at the top-left
					// corner.
					glk.ClearDisplay();

					glk.DrawBitmap(slot, 0, 0);
				}
			}
			catch(SerialTimeoutException)
			{
				MessageBox.Show("There was a problem uploading the Image to the device..(Read Timeout)\r\nIf you continue to get this error check the Baud Speed, Pcb Revision and powercycle the device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch(Exception err)
			{
				MessageBox.Show("Error communicating with display: " + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			finally
			{
				this.Cursor = Cursors.Arrow;
				// Hides the bar even when the upload throws between showing and hiding it.
				progressBar1.Visible = false;
			}
		}

		/// <summary>
		/// Progress must fall within the bar's range, which defaults to 0 to 100. DoEvents lets the
		/// bar repaint while the upload blocks the UI thread.
		/// </summary>
		void Driver_OnUploadProgress(int Progress)
		{
			progressBar1.Value = Progress;
			Application.DoEvents();
		}

		private void trackBar1_Scroll(object sender, System.EventArgs e)
		{
			 DitherImage();
		}

		/// <summary>
		/// Clicking the "Input Image" caption opens the same file dialog as clicking the preview.
		/// </summary>
		private void panelEx2_Click(object sender, System.EventArgs e)
		{
			LoadImage();
		}

		private void UploadImage_Load(object sender, System.EventArgs e)
		{
			IComminfo comm = (IComminfo)this.Tag;

			// Each assignment fires TextChanged, and DitherImage returns early while no picture is
			// loaded.
			txtWidth.Text	= comm.LcdWidth.ToString();
			txtHeight.Text	= comm.LcdHeight.ToString();

		}
	}
}
