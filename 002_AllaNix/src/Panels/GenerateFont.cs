/*
 * Fills the font list with the installed families; the Generate click then checks the name and
 * character range and builds a pixel-sized Font from the chosen options. MakeFont renders each
 * character from first to last, sets the font size from the widest glyph and the font's line
 * height, and copies the glyphs in. The result is saved as name.mgf under the application data
 * folder and shown in the grid through ShowGlyphs.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using GlkDriver;

namespace AllaNix.Panels
{
	/// <summary>
	/// Panel that makes an .mgf font from an installed font: each character is drawn black on white
	/// into a bitmap of the font's height and its own width, and the font is saved in the user's
	/// font folder, where Upload and Modify find it.
	/// </summary>
	public class GenerateFont : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx pnlGenerate;
		private System.Windows.Forms.ComboBox cboFamily;
		private System.Windows.Forms.NumericUpDown udSize;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkItalic;
		private System.Windows.Forms.NumericUpDown udFirst;
		private System.Windows.Forms.NumericUpDown udLast;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label lblResult;
		private SourceGrid3.Grid grid1;

		public GenerateFont()
		{
			InitializeComponent();
			// The first family is preselected, so cboFamily.Text holds a family name whenever at
			// least one font is installed.
			foreach (FontFamily family in FontFamily.Families)
			{
				cboFamily.Items.Add(family.Name);
			}
			if (cboFamily.Items.Count > 0)
			{
				cboFamily.SelectedIndex = 0;
			}
		}

		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.pnlGenerate = new DevComponents.DotNetBar.PanelEx();
			this.cboFamily = new System.Windows.Forms.ComboBox();
			this.udSize = new System.Windows.Forms.NumericUpDown();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.udFirst = new System.Windows.Forms.NumericUpDown();
			this.udLast = new System.Windows.Forms.NumericUpDown();
			this.txtName = new System.Windows.Forms.TextBox();
			this.lblResult = new System.Windows.Forms.Label();
			this.grid1 = new SourceGrid3.Grid();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(416, 496);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.TabIndex = 0;
			this.AddLabel("Font", 10);
			this.AddLabel("Size (pixels)", 40);
			this.AddLabel("First character", 100);
			this.AddLabel("Last character", 130);
			this.AddLabel("Name", 160);
			// 
			// cboFamily
			// 
			this.cboFamily.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFamily.Location = new System.Drawing.Point(112, 8);
			this.cboFamily.Name = "cboFamily";
			this.cboFamily.Size = new System.Drawing.Size(200, 21);
			this.cboFamily.TabIndex = 0;
			// 
			// udSize
			// 
			this.udSize.Location = new System.Drawing.Point(112, 38);
			this.udSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
			this.udSize.Maximum = new decimal(new int[] { 64, 0, 0, 0 });
			this.udSize.Name = "udSize";
			this.udSize.Size = new System.Drawing.Size(56, 20);
			this.udSize.TabIndex = 1;
			this.udSize.Value = new decimal(new int[] { 12, 0, 0, 0 });
			// 
			// chkBold
			// 
			this.chkBold.Location = new System.Drawing.Point(112, 66);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(64, 24);
			this.chkBold.TabIndex = 2;
			this.chkBold.Text = "Bold";
			// 
			// chkItalic
			// 
			this.chkItalic.Location = new System.Drawing.Point(184, 66);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(64, 24);
			this.chkItalic.TabIndex = 3;
			this.chkItalic.Text = "Italic";
			// 
			// udFirst
			// 
			this.udFirst.Location = new System.Drawing.Point(112, 98);
			this.udFirst.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.udFirst.Name = "udFirst";
			this.udFirst.Size = new System.Drawing.Size(56, 20);
			this.udFirst.TabIndex = 4;
			this.udFirst.Value = new decimal(new int[] { 32, 0, 0, 0 });
			// 
			// udLast
			// 
			this.udLast.Location = new System.Drawing.Point(112, 128);
			this.udLast.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.udLast.Name = "udLast";
			this.udLast.Size = new System.Drawing.Size(56, 20);
			this.udLast.TabIndex = 5;
			this.udLast.Value = new decimal(new int[] { 126, 0, 0, 0 });
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(112, 158);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 6;
			// 
			// pnlGenerate
			// 
			this.pnlGenerate.Location = new System.Drawing.Point(112, 190);
			this.pnlGenerate.Name = "pnlGenerate";
			this.pnlGenerate.Size = new System.Drawing.Size(112, 24);
			this.pnlGenerate.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlGenerate.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlGenerate.TabIndex = 7;
			this.pnlGenerate.Text = "Generate";
			this.pnlGenerate.Click += new System.EventHandler(this.pnlGenerate_Click);
			// 
			// lblResult
			// 
			this.lblResult.Location = new System.Drawing.Point(8, 222);
			this.lblResult.Name = "lblResult";
			this.lblResult.Size = new System.Drawing.Size(400, 20);
			// 
			// grid1
			// 
			this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grid1.Location = new System.Drawing.Point(8, 248);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(400, 240);
			this.grid1.TabIndex = 8;
			this.panelEx1.Controls.Add(this.cboFamily);
			this.panelEx1.Controls.Add(this.udSize);
			this.panelEx1.Controls.Add(this.chkBold);
			this.panelEx1.Controls.Add(this.chkItalic);
			this.panelEx1.Controls.Add(this.udFirst);
			this.panelEx1.Controls.Add(this.udLast);
			this.panelEx1.Controls.Add(this.txtName);
			this.panelEx1.Controls.Add(this.pnlGenerate);
			this.panelEx1.Controls.Add(this.lblResult);
			this.panelEx1.Controls.Add(this.grid1);
			// 
			// GenerateFont
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "GenerateFont";
			this.Size = new System.Drawing.Size(416, 496);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Labels sit two pixels below the given top so they line up with their controls. For
		/// example, top 40 puts the label at 42, beside udSize at 38.
		/// </summary>
		private void AddLabel(string text, int top)
		{
			Label label = new Label();
			label.Location = new Point(8, top + 2);
			label.Size = new Size(100, 20);
			label.Text = text;
			this.panelEx1.Controls.Add(label);
		}

		/// <summary>
		/// Draws the characters into a new font; each glyph is as wide as its character.
		/// </summary>
		public static Mgf MakeFont(string name, Font font, byte first, byte last)
		{
			Mgf mgf = new Mgf();
			mgf.FontName = name;
			mgf.StartCharacter = first;
			mgf.EndCharacter = last;
			// Every glyph bitmap gets this same height, the font's line spacing in pixels.
			int height = font.Height;
			// The array is indexed by character code, so glyphs[i] lines up with mgf.Images[i];
			// 256 covers every byte value.
			Bitmap[] glyphs = new Bitmap[256];
			int width = 1;
			using (Bitmap measure = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(measure))
			using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
			{
				// GenericTypographic drops the extra padding, and MeasureTrailingSpaces lets a
				// space measure its real width instead of zero.
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				for (int i = first; i <= last; i++)
				{
					string text = ((char)i).ToString();
					// The width is rounded up and is at least 1, so 6.2 becomes 7, and a character
					// that measures nothing still gets a one-pixel-wide bitmap.
					int w = Math.Max(1, (int)Math.Ceiling(g.MeasureString(text, font, PointF.Empty, format).Width));
					Bitmap glyph = new Bitmap(w, height);
					using (Graphics gg = Graphics.FromImage(glyph))
					{
						gg.Clear(System.Drawing.Color.White);
						// Single-bit rendering without anti-aliasing leaves only pure black or
						// white pixels.
						gg.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
						gg.DrawString(text, font, Brushes.Black, 0, 0, format);
					}
					glyphs[i] = glyph;
					// After the loop, width holds the widest glyph, which becomes mgf.Width.
					width = Math.Max(width, w);
				}
			}
			// Images of a new font are blank bitmaps of Width x Height, so the size is set first.
			mgf.Width = width;
			mgf.Height = height;
			for (int i = first; i <= last; i++)
			{
				// Only codes from first to last are filled; any other slot keeps whatever the new
				// Mgf holds.
				mgf.Images[i] = glyphs[i];
			}
			return mgf;
		}

		private void pnlGenerate_Click(object sender, System.EventArgs e)
		{
			// Dots are rejected because the name becomes the file name in front of ".mgf".
			if (txtName.Text.Trim() == "" || txtName.Text.IndexOf('.') >= 0)
			{
				MessageBox.Show("Enter a name for the font (without dots)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Equal values are allowed and give a one-character font.
			if (udFirst.Value > udLast.Value)
			{
				MessageBox.Show("The first character must not come after the last", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				this.Cursor = Cursors.WaitCursor;
				FontStyle style = FontStyle.Regular;
				if (chkBold.Checked)
					style |= FontStyle.Bold;
				if (chkItalic.Checked)
					style |= FontStyle.Italic;
				Mgf mgf;
				// The size is in pixels; the Font is disposed once MakeFont has drawn every glyph.
				using (Font font = new Font(cboFamily.Text, (float)udSize.Value, style, GraphicsUnit.Pixel))
				{
					mgf = MakeFont(txtName.Text.Trim(), font, (byte)udFirst.Value, (byte)udLast.Value);
				}
				string fontDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
					Path.DirectorySeparatorChar + @"BranotiaShapFonts";
				mgf.Save(Path.Combine(fontDirectory, mgf.FontName + ".mgf"));
				ShowGlyphs(grid1, mgf);
				lblResult.Text = String.Format("Saved {0} ({1}x{2}) to {3}", mgf.FontName, mgf.Width, mgf.Height, fontDirectory);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to generate the font: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
			}
		}

		/// <summary>
		/// Shows a font's glyphs in a grid, 16 to a row, as Upload to device does.
		/// </summary>
		internal static void ShowGlyphs(SourceGrid3.Grid grid, Mgf mgf)
		{
			// Sixteen characters fill each row. For example, 32 to 126 gives 94/16+1 = 6 rows, and
			// character 126 (n = 94) lands at row 5, column 14.
			int rows = ((mgf.EndCharacter - mgf.StartCharacter) / 16) + 1;
			grid.Redim(rows, 16);
			for (int i = mgf.StartCharacter; i <= mgf.EndCharacter; i++)
			{
				int n = i - mgf.StartCharacter;
				// A new cell is made for each character; cells past EndCharacter on the last row
				// are left as Redim leaves them.
				grid[n / 16, n % 16] = new SourceGrid3.Cells.Real.Cell("");
				grid[n / 16, n % 16].Image = mgf.Images[i];
			}
			grid.AutoSize();
		}
	}
}
