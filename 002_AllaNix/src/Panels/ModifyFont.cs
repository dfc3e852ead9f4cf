/*
 * Lets the user edit a bitmap font one glyph at a time. The constructor puts every .mgf file from
 * two folders into the font list. Choosing a font shows its glyphs and empties the pixel grid.
 * Clicking a glyph copies its bitmap into the pixel grid, and clicking a pixel flips both the cell
 * and the bitmap. _Font and _Glyph carry the selection between these handlers, and Save calls Save
 * on the chosen font.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GlkDriver;

namespace AllaNix.Panels
{
	/// <summary>
	/// Panel that edits a font's glyphs pixel by pixel: pick a font, click one of its glyphs, click
	/// pixels to toggle them, then Save writes the glyphs back.
	/// </summary>
	public class ModifyFont : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx pnlSave;
		private System.Windows.Forms.ComboBox cboFonts;
		private System.Windows.Forms.TextBox txtWarnings;
		private System.Windows.Forms.Label lblGlyph;
		private SourceGrid3.Grid grdGlyphs;
		private SourceGrid3.Grid grdPixels;
		private Mgf _Font;
		/// <summary>
		/// -1 means no glyph is open; grdPixels_MouseClick ignores clicks until EditGlyph sets a
		/// real one.
		/// </summary>
		private int _Glyph = -1;

		public ModifyFont()
		{
			InitializeComponent();
			FillFontCombobox();
		}

		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.pnlSave = new DevComponents.DotNetBar.PanelEx();
			this.cboFonts = new System.Windows.Forms.ComboBox();
			this.txtWarnings = new System.Windows.Forms.TextBox();
			this.lblGlyph = new System.Windows.Forms.Label();
			this.grdGlyphs = new SourceGrid3.Grid();
			this.grdPixels = new SourceGrid3.Grid();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.cboFonts);
			this.panelEx1.Controls.Add(this.pnlSave);
			this.panelEx1.Controls.Add(this.txtWarnings);
			this.panelEx1.Controls.Add(this.grdGlyphs);
			this.panelEx1.Controls.Add(this.lblGlyph);
			this.panelEx1.Controls.Add(this.grdPixels);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(416, 496);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.TabIndex = 0;
			// 
			// cboFonts
			// 
			this.cboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFonts.Location = new System.Drawing.Point(8, 8);
			this.cboFonts.Name = "cboFonts";
			this.cboFonts.Size = new System.Drawing.Size(248, 21);
			this.cboFonts.TabIndex = 0;
			this.cboFonts.SelectedIndexChanged += new System.EventHandler(this.cboFonts_SelectedIndexChanged);
			// 
			// pnlSave
			// 
			this.pnlSave.Location = new System.Drawing.Point(264, 6);
			this.pnlSave.Name = "pnlSave";
			this.pnlSave.Size = new System.Drawing.Size(112, 24);
			this.pnlSave.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlSave.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlSave.TabIndex = 1;
			this.pnlSave.Text = "Save";
			this.pnlSave.Click += new System.EventHandler(this.pnlSave_Click);
			// 
			// txtWarnings
			// 
			this.txtWarnings.Location = new System.Drawing.Point(8, 36);
			this.txtWarnings.Multiline = true;
			this.txtWarnings.Name = "txtWarnings";
			this.txtWarnings.ReadOnly = true;
			this.txtWarnings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWarnings.Size = new System.Drawing.Size(400, 40);
			this.txtWarnings.TabIndex = 2;
			// 
			// grdGlyphs
			// 
			this.grdGlyphs.Location = new System.Drawing.Point(8, 82);
			this.grdGlyphs.Name = "grdGlyphs";
			this.grdGlyphs.Size = new System.Drawing.Size(400, 180);
			this.grdGlyphs.TabIndex = 3;
			this.grdGlyphs.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdGlyphs_MouseClick);
			// 
			// lblGlyph
			// 
			this.lblGlyph.Location = new System.Drawing.Point(8, 268);
			this.lblGlyph.Name = "lblGlyph";
			this.lblGlyph.Size = new System.Drawing.Size(400, 20);
			this.lblGlyph.Text = "Click a glyph to edit it";
			// 
			// grdPixels
			// 
			this.grdPixels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grdPixels.Location = new System.Drawing.Point(8, 292);
			this.grdPixels.Name = "grdPixels";
			this.grdPixels.Size = new System.Drawing.Size(400, 196);
			this.grdPixels.TabIndex = 4;
			this.grdPixels.MouseClick += new System.Windows.Forms.MouseEventHandler(this.grdPixels_MouseClick);
			// 
			// ModifyFont
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "ModifyFont";
			this.Size = new System.Drawing.Size(416, 496);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the fonts in the Fonts folder beside the program and in the user's font folder, as
		/// Upload to device does.
		/// </summary>
		private void FillFontCombobox()
		{
			// If a folder does not exist it is skipped, so an empty list means no fonts were found
			// in either folder.
			string[] folders = new string[] {
				Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Fonts"),
				Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar + @"BranotiaShapFonts" };
			foreach (string folder in folders)
			{
				if (Directory.Exists(folder))
				{
					foreach (string file in Directory.GetFiles(folder, "*.mgf"))
					{
						// The Mgf objects are the combo items themselves, so
						// cboFonts_SelectedIndexChanged can cast the selection straight back to
						// Mgf.
						cboFonts.Items.Add(Mgf.Load(file));
					}
				}
			}
		}

		private void cboFonts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			_Font = (Mgf)cboFonts.SelectedItem;
			// Resetting the glyph and emptying the pixel grid stops a pixel click from writing
			// into a glyph of the font chosen before.
			_Glyph = -1;
			grdPixels.Redim(0, 0);
			GenerateFont.ShowGlyphs(grdGlyphs, _Font);
			txtWarnings.Text = _Font.Warnings;
		}

		private void grdGlyphs_MouseClick(object sender, MouseEventArgs e)
		{
			int row, column;
			if (_Font == null || !grdGlyphs.PositionAtPoint(e.Location, out row, out column))
				return;
			// The glyph grid is read as 16 glyphs per row from StartCharacter. With StartCharacter
			// 32, row 2 column 5 gives 32 + 32 + 5 = 69. Cells past EndCharacter are ignored.
			int glyph = _Font.StartCharacter + row * 16 + column;
			if (glyph <= _Font.EndCharacter)
				EditGlyph(glyph);
		}

		/// <summary>
		/// Shows a glyph in the pixel grid, one bool cell a pixel, set where the pixel is dark.
		/// </summary>
		public void EditGlyph(int glyph)
		{
			_Glyph = glyph;
			Bitmap image = _Font.Images[glyph];
			grdPixels.Redim(image.Height, image.Width);
			for (int y = 0; y < image.Height; y++)
			{
				grdPixels.Rows.SetHeight(y, 12);
				for (int x = 0; x < image.Width; x++)
				{
					// A cell is true when the pixel's brightness is below 0.5, so dark grey counts
					// as set. The grid is indexed rows by columns, hence [y, x].
					grdPixels[y, x] = new SourceGrid3.Cells.Real.Cell(image.GetPixel(x, y).GetBrightness() < 0.5f);
					grdPixels[y, x].View = new Editors.CellPixel();
				}
			}
			for (int x = 0; x < image.Width; x++)
			{
				grdPixels.Columns.SetWidth(x, 12);
			}
			lblGlyph.Text = String.Format("Character {0} '{1}'", glyph, (char)glyph);
		}

		private void grdPixels_MouseClick(object sender, MouseEventArgs e)
		{
			int row, column;
			if (_Glyph < 0 || !grdPixels.PositionAtPoint(e.Location, out row, out column))
				return;
			TogglePixel(column, row);
		}

		public void TogglePixel(int x, int y)
		{
			bool black = !(bool)grdPixels[y, x].Value;
			grdPixels[y, x].Value = black;
			// An edited pixel becomes pure black or pure white, whatever shade it had before. The
			// glyph grid is invalidated as well so it can show the change.
			_Font.Images[_Glyph].SetPixel(x, y, black ? System.Drawing.Color.Black : System.Drawing.Color.White);
			grdPixels.Invalidate();
			grdGlyphs.Invalidate();
		}

		private void pnlSave_Click(object sender, System.EventArgs e)
		{
			if (_Font == null)
				return;
			try
			{
				// If Save fails, the error is shown and the edits stay in memory, so saving can be
				// tried again.
				_Font.Save();
				lblGlyph.Text = "Saved " + _Font.FontName;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Unable to save the font: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
