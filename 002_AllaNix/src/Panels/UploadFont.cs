/*
 * Loads font files into a picker, previews the chosen font's glyphs in a grid, and sends the font
 * and its layout metrics to a display over the port described by the object held in Tag. Tag must
 * hold an IComminfo before PostInit or either button runs, because each of them casts it. PostInit
 * sets the scroll start to the LCD height and caps the font ID by protocol revision. The upload
 * button uploads the font, then applies the metrics and writes a test line. The metrics button
 * only applies the metrics to the ID that is already selected.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using DevComponents.DotNetBar;
using SourceGrid3.Cells;

using GlkDriver;
using AllaNix.Data;

namespace AllaNix.Panels
{
	/// <summary>
	/// Summary description for UploadFont.
	/// </summary>
	public class UploadFont : System.Windows.Forms.UserControl, allanix.Panels.IPostCreate
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.PanelEx panelEx3;
		private DevComponents.DotNetBar.PanelEx panelEx4;
		private System.Windows.Forms.ComboBox cboFonts;
		private System.Windows.Forms.ProgressBar progressBar1;
		private SourceGrid3.Grid grid1;
		private DevComponents.DotNetBar.PanelEx panelEx5;
		private DevComponents.DotNetBar.PanelEx panelEx6;
		private DevComponents.DotNetBar.PanelEx panelEx7;
		private DevComponents.DotNetBar.PanelEx panelEx8;
		private DevComponents.DotNetBar.PanelEx panelEx9;
		private DevComponents.DotNetBar.PanelEx panelEx10;
		private System.Windows.Forms.NumericUpDown udLineSpacing;
		private System.Windows.Forms.NumericUpDown udLeftMargin;
		private System.Windows.Forms.NumericUpDown udTopMargin;
		private System.Windows.Forms.NumericUpDown udScroll;
		private System.Windows.Forms.NumericUpDown udCharSpacing;
		private System.Windows.Forms.NumericUpDown udFontId;
		private System.Windows.Forms.CheckBox chkSaveMetrics;
		private System.Windows.Forms.CheckBox chkInvert;
		private System.Windows.Forms.Label lblWarn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);
		}

		/// <summary>
		/// Load up fonts
		/// </summary>
		private void FillFontCombobox()
		{
			// Fonts are added from a Fonts folder beside the executable first, then from a fixed
			// folder under the user's application-data directory. The inner catch means a missing
			// executable-side folder still lets the second folder be scanned. A
			// FileNotFoundException stops loading the remaining files; other exceptions reach the
			// constructor's handler.
			try
			{
				try
				{
					FileInfo exeInfo = new FileInfo(Application.ExecutablePath);
					DirectoryInfo mgfDirectory =  new DirectoryInfo(exeInfo.Directory.ToString() + System.IO.Path.DirectorySeparatorChar + "Fonts");
					foreach (FileInfo file in mgfDirectory.GetFiles("*.mgf"))
					{
						Mgf font =  Mgf.Load(file.FullName);
						cboFonts.Items.Add(font);
					}
				}
				catch (DirectoryNotFoundException)
				{}
				
				string fontDirectory = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData) + 
					System.IO.Path.DirectorySeparatorChar + @"BranotiaShapFonts";
				// Creating the folder up front lets the following GetFiles call return an empty
				// list instead of failing on first run.
				if (!Directory.Exists(fontDirectory)) 
				{
					Directory.CreateDirectory(fontDirectory);
				}
				DirectoryInfo fontsDirectory =  new DirectoryInfo(fontDirectory);
				foreach (FileInfo file in fontsDirectory.GetFiles("*.mgf"))
				{
					Mgf font =  Mgf.Load(file.FullName);
					cboFonts.Items.Add(font);
				}
			}
			catch (DirectoryNotFoundException)
			{}
			catch (FileNotFoundException)
			{}
		}

		public UploadFont()
		{
			// Failures during setup or font loading are shown as a message, so the control is
			// still created, possibly with a partial font list.
			try
			{
				InitializeComponent();
				FillFontCombobox();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.chkInvert = new System.Windows.Forms.CheckBox();
			this.chkSaveMetrics = new System.Windows.Forms.CheckBox();
			this.udFontId = new System.Windows.Forms.NumericUpDown();
			this.udCharSpacing = new System.Windows.Forms.NumericUpDown();
			this.grid1 = new SourceGrid3.Grid();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.cboFonts = new System.Windows.Forms.ComboBox();
			this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
			this.udLineSpacing = new System.Windows.Forms.NumericUpDown();
			this.udLeftMargin = new System.Windows.Forms.NumericUpDown();
			this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
			this.udTopMargin = new System.Windows.Forms.NumericUpDown();
			this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx9 = new DevComponents.DotNetBar.PanelEx();
			this.udScroll = new System.Windows.Forms.NumericUpDown();
			this.panelEx10 = new DevComponents.DotNetBar.PanelEx();
			this.lblWarn = new System.Windows.Forms.Label();
			this.panelEx1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udFontId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udCharSpacing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udLineSpacing)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udLeftMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udTopMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.udScroll)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.lblWarn);
			this.panelEx1.Controls.Add(this.chkInvert);
			this.panelEx1.Controls.Add(this.chkSaveMetrics);
			this.panelEx1.Controls.Add(this.udFontId);
			this.panelEx1.Controls.Add(this.udCharSpacing);
			this.panelEx1.Controls.Add(this.grid1);
			this.panelEx1.Controls.Add(this.progressBar1);
			this.panelEx1.Controls.Add(this.panelEx4);
			this.panelEx1.Controls.Add(this.panelEx2);
			this.panelEx1.Controls.Add(this.cboFonts);
			this.panelEx1.Controls.Add(this.panelEx3);
			this.panelEx1.Controls.Add(this.panelEx5);
			this.panelEx1.Controls.Add(this.panelEx6);
			this.panelEx1.Controls.Add(this.udLineSpacing);
			this.panelEx1.Controls.Add(this.udLeftMargin);
			this.panelEx1.Controls.Add(this.panelEx7);
			this.panelEx1.Controls.Add(this.udTopMargin);
			this.panelEx1.Controls.Add(this.panelEx8);
			this.panelEx1.Controls.Add(this.panelEx9);
			this.panelEx1.Controls.Add(this.udScroll);
			this.panelEx1.Controls.Add(this.panelEx10);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(416, 531);
			// 
			// 
			// 
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			this.panelEx1.Click += new System.EventHandler(this.panelEx1_Click);
			// 
			// chkInvert
			// 
			this.chkInvert.AutoSize = true;
			this.chkInvert.Location = new System.Drawing.Point(16, 197);
			this.chkInvert.Name = "chkInvert";
			this.chkInvert.Size = new System.Drawing.Size(77, 17);
			this.chkInvert.TabIndex = 9;
			this.chkInvert.Text = "Invert Font";
			this.chkInvert.UseVisualStyleBackColor = true;
			// 
			// chkSaveMetrics
			// 
			this.chkSaveMetrics.AutoSize = true;
			this.chkSaveMetrics.Checked = true;
			this.chkSaveMetrics.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSaveMetrics.Location = new System.Drawing.Point(16, 174);
			this.chkSaveMetrics.Name = "chkSaveMetrics";
			this.chkSaveMetrics.Size = new System.Drawing.Size(88, 17);
			this.chkSaveMetrics.TabIndex = 9;
			this.chkSaveMetrics.Text = "Save Metrics";
			this.chkSaveMetrics.UseVisualStyleBackColor = true;
			// 
			// udFontId
			// 
			this.udFontId.Location = new System.Drawing.Point(120, 48);
			this.udFontId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udFontId.Name = "udFontId";
			this.udFontId.Size = new System.Drawing.Size(56, 20);
			this.udFontId.TabIndex = 8;
			this.udFontId.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// udCharSpacing
			// 
			this.udCharSpacing.Location = new System.Drawing.Point(120, 80);
			this.udCharSpacing.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udCharSpacing.Name = "udCharSpacing";
			this.udCharSpacing.Size = new System.Drawing.Size(56, 20);
			this.udCharSpacing.TabIndex = 7;
			this.udCharSpacing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// grid1
			// 
			this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grid1.BackColor = System.Drawing.SystemColors.Control;
			this.grid1.GridToolTipActive = true;
			this.grid1.Location = new System.Drawing.Point(12, 275);
			this.grid1.Name = "grid1";
			this.grid1.Size = new System.Drawing.Size(392, 224);
			this.grid1.SpecialKeys = ((SourceGrid3.GridSpecialKeys)(((((((SourceGrid3.GridSpecialKeys.Arrows | SourceGrid3.GridSpecialKeys.Tab)
                        | SourceGrid3.GridSpecialKeys.PageDownUp)
                        | SourceGrid3.GridSpecialKeys.Enter)
                        | SourceGrid3.GridSpecialKeys.Escape)
                        | SourceGrid3.GridSpecialKeys.Control)
                        | SourceGrid3.GridSpecialKeys.Shift)));
			this.grid1.StyleGrid = null;
			this.grid1.TabIndex = 5;
			this.grid1.Visible = false;
			// 
			// progressBar1
			// 
			this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Location = new System.Drawing.Point(0, 508);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(416, 23);
			this.progressBar1.TabIndex = 4;
			this.progressBar1.Value = 45;
			this.progressBar1.Visible = false;
			// 
			// panelEx4
			// 
			this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx4.Location = new System.Drawing.Point(16, 245);
			this.panelEx4.Name = "panelEx4";
			this.panelEx4.Size = new System.Drawing.Size(160, 24);
			// 
			// 
			// 
			this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx4.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx4.Style.GradientAngle = 90;
			// 
			// 
			// 
			this.panelEx4.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx4.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
			this.panelEx4.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground2;
			this.panelEx4.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
			this.panelEx4.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedText;
			// 
			// 
			// 
			this.panelEx4.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx4.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBackground;
			this.panelEx4.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBackground2;
			this.panelEx4.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
			this.panelEx4.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotText;
			this.panelEx4.TabIndex = 3;
			this.panelEx4.Text = "Upload && Set Metrics";
			this.panelEx4.Click += new System.EventHandler(this.panelEx4_Click);
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.Location = new System.Drawing.Point(16, 16);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 1;
			this.panelEx2.Text = "Font";
			// 
			// cboFonts
			// 
			this.cboFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFonts.Location = new System.Drawing.Point(120, 16);
			this.cboFonts.Name = "cboFonts";
			this.cboFonts.Size = new System.Drawing.Size(232, 21);
			this.cboFonts.TabIndex = 0;
			this.cboFonts.SelectedIndexChanged += new System.EventHandler(this.cboFonts_SelectedIndexChanged);
			// 
			// panelEx3
			// 
			this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx3.Location = new System.Drawing.Point(16, 48);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx3.Style.GradientAngle = 90;
			this.panelEx3.TabIndex = 1;
			this.panelEx3.Text = "Font ID";
			// 
			// panelEx5
			// 
			this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx5.Location = new System.Drawing.Point(16, 80);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx5.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx5.Style.GradientAngle = 90;
			this.panelEx5.TabIndex = 1;
			this.panelEx5.Text = "Char Spacing";
			// 
			// panelEx6
			// 
			this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx6.Location = new System.Drawing.Point(16, 112);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx6.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx6.Style.GradientAngle = 90;
			this.panelEx6.TabIndex = 1;
			this.panelEx6.Text = "Line Spacing";
			// 
			// udLineSpacing
			// 
			this.udLineSpacing.Location = new System.Drawing.Point(120, 112);
			this.udLineSpacing.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udLineSpacing.Name = "udLineSpacing";
			this.udLineSpacing.Size = new System.Drawing.Size(56, 20);
			this.udLineSpacing.TabIndex = 6;
			this.udLineSpacing.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// udLeftMargin
			// 
			this.udLeftMargin.Location = new System.Drawing.Point(296, 80);
			this.udLeftMargin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udLeftMargin.Name = "udLeftMargin";
			this.udLeftMargin.Size = new System.Drawing.Size(56, 20);
			this.udLeftMargin.TabIndex = 6;
			// 
			// panelEx7
			// 
			this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx7.Location = new System.Drawing.Point(192, 112);
			this.panelEx7.Name = "panelEx7";
			this.panelEx7.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx7.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx7.Style.GradientAngle = 90;
			this.panelEx7.TabIndex = 1;
			this.panelEx7.Text = "Top Margin";
			// 
			// udTopMargin
			// 
			this.udTopMargin.Location = new System.Drawing.Point(296, 112);
			this.udTopMargin.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udTopMargin.Name = "udTopMargin";
			this.udTopMargin.Size = new System.Drawing.Size(56, 20);
			this.udTopMargin.TabIndex = 6;
			// 
			// panelEx8
			// 
			this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx8.Location = new System.Drawing.Point(192, 80);
			this.panelEx8.Name = "panelEx8";
			this.panelEx8.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx8.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx8.Style.GradientAngle = 90;
			this.panelEx8.TabIndex = 1;
			this.panelEx8.Text = "Left Margin";
			// 
			// panelEx9
			// 
			this.panelEx9.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx9.Location = new System.Drawing.Point(16, 144);
			this.panelEx9.Name = "panelEx9";
			this.panelEx9.Size = new System.Drawing.Size(88, 24);
			// 
			// 
			// 
			this.panelEx9.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx9.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx9.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx9.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx9.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx9.Style.GradientAngle = 90;
			this.panelEx9.TabIndex = 1;
			this.panelEx9.Text = "Scroll Start";
			// 
			// udScroll
			// 
			this.udScroll.Location = new System.Drawing.Point(120, 144);
			this.udScroll.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.udScroll.Name = "udScroll";
			this.udScroll.Size = new System.Drawing.Size(56, 20);
			this.udScroll.TabIndex = 6;
			this.udScroll.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
			// 
			// panelEx10
			// 
			this.panelEx10.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx10.Location = new System.Drawing.Point(201, 245);
			this.panelEx10.Name = "panelEx10";
			this.panelEx10.Size = new System.Drawing.Size(160, 24);
			// 
			// 
			// 
			this.panelEx10.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx10.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx10.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx10.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.TopLeft;
			this.panelEx10.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx10.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx10.Style.GradientAngle = 90;
			// 
			// 
			// 
			this.panelEx10.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx10.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground;
			this.panelEx10.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBackground2;
			this.panelEx10.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedBorder;
			this.panelEx10.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonPressedText;
			// 
			// 
			// 
			this.panelEx10.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx10.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBackground;
			this.panelEx10.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBackground2;
			this.panelEx10.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotBorder;
			this.panelEx10.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ButtonHotText;
			this.panelEx10.TabIndex = 3;
			this.panelEx10.Text = "SetMetrics";
			this.panelEx10.Click += new System.EventHandler(this.panelEx10_Click);
			// 
			// lblWarn
			// 
			this.lblWarn.AutoSize = true;
			this.lblWarn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblWarn.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.lblWarn.Location = new System.Drawing.Point(358, 19);
			this.lblWarn.Name = "lblWarn";
			this.lblWarn.Size = new System.Drawing.Size(0, 13);
			this.lblWarn.TabIndex = 10;
			this.lblWarn.Click += new System.EventHandler(this.lblWarn_Click);
			// 
			// UploadFont
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "UploadFont";
			this.Size = new System.Drawing.Size(416, 531);
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.udFontId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udCharSpacing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udLineSpacing)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udLeftMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udTopMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.udScroll)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public void SetFontIdMaximum(ProtocolRev revision)
		{
			// Revision rev81 and later allow font IDs up to 1023; earlier ones allow up to 255,
			// and lowering Maximum below the current value pulls the value down with it.
			if (revision >= ProtocolRev.rev81)
			{
				this.udFontId.Maximum = 1023;
			}
			else
			{
				this.udFontId.Maximum = 255;
			}
		}

		private void panelEx4_Click(object sender, System.EventArgs e)
		{
			if (cboFonts.SelectedIndex == -1) { return; }
			// A port of "Unknown" means no port has been chosen, so nothing is opened.
			IComminfo comInfo = (IComminfo)this.Tag;
			if (comInfo.Port == "Unknown")
			{
				MessageBox.Show("No Comport selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			try
			{
				using (Glk driver = GlkDriver.GLKFactory.BuildGLK(comInfo.I2C))
				{
					driver.Open(comInfo.Port, (uint)comInfo.Speed);
					driver.Timeout = 4000;
					// Progress reports drive the bar, which is reset to 0 and shown before the
					// upload starts.
					driver.OnUploadProgress += new UploadProgressDelegate(Driver_OnUploadProgress);
					progressBar1.Value = 0;
					progressBar1.Visible = true;
					
					Mgf font = (Mgf)cboFonts.SelectedItem;
					// Any Warnings text other than "No Warnings" needs confirmation; declining
					// hides the bar, and the using block still disposes the driver.
					if (font.Warnings != "No Warnings")
					{
						if (
							MessageBox.Show("This font has errors (See modify section for details)\r\n"+
							"Uploading this font will result in a invalid font file, upload Anyway?" ,
							"Warning", 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Exclamation) 
							== DialogResult.No)
						{
							this.progressBar1.Visible = false;
							return;
						}
					}
					int id = (int)this.udFontId.Value;
					try
					{
						if (!driver.UploadFont(id, font, this.chkInvert.Checked))
						{
							MessageBox.Show("There was a problem uploading the font to the device..", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							// The new ID is selected before drawing so that the test text below
							// renders in the uploaded font.
							driver.SelectFont(id);
							if (this.chkInvert.Checked == true)
							{
								// An inverted upload fills the whole LCD black instead of clearing
								// it, before the metrics are applied and the test text is written.
								driver.FillRectangle(0, 0 , comInfo.LcdWidth, comInfo.LcdHeight, GlkDriver.Color.Black);
							}
							else
							{
								driver.ClearDisplay();
							}
							// Arguments go in this order: left margin, top margin, character
							// spacing, line spacing, scroll start, and whether to save them.
							driver.SetFontMetrics((int)(udLeftMargin.Value), (int)(udTopMargin.Value), (int)(udCharSpacing.Value), (int)(udLineSpacing.Value), (int)(udScroll.Value), chkSaveMetrics.Checked);
							driver.SetCursorPosition(0, 0);
							driver.Write("If you can read this the font has been uploaded successfully..");
							driver.Close();
							MessageBox.Show("Font uploaded successfully..", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					catch (SerialTimeoutException)
					{
						MessageBox.Show("There was a problem uploading the font to the device..(Read Timeout)\r\n"+
							"If you continue to get this error check the baud speed and powercycle the device.",
							"Error", 
							MessageBoxButtons.OK, 
							MessageBoxIcon.Error);
					}
					catch (Exception ex)
					{
						MessageBox.Show("Error communicating with display: "+ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					finally
					{
						// The bar is hidden whether the upload succeeded, failed or threw.
						this.Cursor = Cursors.Arrow;
						this.progressBar1.Visible = false;
					}
				}
			}
			catch (FileNotFoundException ) 
			{
				MessageBox.Show("Unable to open port "+comInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			catch (Exception ex) 
			{
				MessageBox.Show("Error communicating with display: "+ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
		}

		/// <summary>
		/// Runs the same sequence as the upload after its upload step, always clearing the screen
		/// rather than filling it, so it suits a font ID already stored on the device.
		/// </summary>
		private void UpdateMetrics()
		{
			IComminfo comInfo = (IComminfo)this.Tag;
			if (comInfo.Port == "Unknown")
			{
				MessageBox.Show("No Comport selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				using (Glk driver = GLKFactory.BuildGLK(comInfo.I2C))
				{
					driver.Open(comInfo.Port, (uint)comInfo.Speed);
					int id = (int)this.udFontId.Value;
					driver.SelectFont(id);
					driver.ClearDisplay();
					driver.SetFontMetrics((int)(udLeftMargin.Value), (int)(udTopMargin.Value), (int)(udCharSpacing.Value), (int)(udLineSpacing.Value), (int)(udScroll.Value), chkSaveMetrics.Checked);
					driver.SetCursorPosition(0, 0);
					driver.Write("If you can read this the font metrics have been updated successfully..");
					driver.Close();
				}
			}
			catch (FileNotFoundException)
			{
				MessageBox.Show("Unable to open port "+comInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: "+ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void Driver_OnUploadProgress(int Progress)
		{
			this.progressBar1.Value = Progress;
			// The form is repainted so that bar updates show while the upload is still running.
			Application.DoEvents();
		}

		private void LoadFont(Mgf Font)
		{
			grid1.Redim(0, 0);
			
			CharEntryCollection chars = new CharEntryCollection();
			// One entry is made per code from StartCharacter to EndCharacter inclusive. A code
			// whose image lookup throws gets a blank bitmap of the font's width and height.
			for (int i = Font.StartCharacter; i <= Font.EndCharacter; i++)
			{
				CharEntry entry = new CharEntry();
				entry.Id = i;
				try
				{
					entry.Image = Font.Images[i];
				}
				catch
				{
					entry.Image = new Bitmap(Font.Width, Font.Height);
				}
				chars.Add(entry);
			}

			int Columns = 16;
			// With 16 columns and StartCharacter 32, EndCharacter 127, this gives 95/16 = 5, plus
			// 1 = 6 rows, which holds all 96 glyphs exactly. With 0 to 16 it gives 2 rows for 17
			// glyphs.
			int Rows = ((Font.EndCharacter - Font.StartCharacter) / Columns) + 1;
			grid1.Redim(Rows, Columns);
			grid1.AutoSize();

			int column = 0;
			int row = 0;
			// Cells are filled row by row, wrapping to the next row after the sixteenth column.
			for (int i = 0; i < chars.Count; i++)
			{
				grid1[row, column] = new SourceGrid3.Cells.Real.Cell("");
				grid1[row, column].Image = chars[i].Image;
				column++;
				if (column == Columns)
				{
					column = 0;
					row++;
				}
			}
			for (int column2 = 0; column2 < Columns; column2++)
			{
				this.grid1.Columns.SetWidth(column2, Font.Width);
			}

			for (int row2 = 0; row2 < this.grid1.Rows.Count; row2++)
			{
				this.grid1.Rows.SetHeight(row2, Font.Height);
			}
			
			// The full warning text is kept on the label's Tag so that clicking the label can show
			// it.
			this.lblWarn.Tag = Font.Warnings;
			if (Font.Warnings != "No Warnings")
			{
				lblWarn.Text = "Warning, invalid font";
			}
			else
			{
				lblWarn.Text = "";
			}
		}

		private void FitGridHorizontal()
		{
			// Stretches the third column to fill whatever width remains after 66 pixels, but only
			// on a grid wider than 66 with exactly 3 columns.
			if (this.grid1.Width > 66 && this.grid1.Columns.Count == 3)
			{
				grid1.Columns.SetWidth(2, this.grid1.Width - 66);
			}
		}
		private void cboFonts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadFont((Mgf)cboFonts.SelectedItem);
			// The grid stays hidden until the first font is chosen.
			grid1.Visible = true;
		}

		private void panelEx10_Click(object sender, System.EventArgs e)
		{
			UpdateMetrics();
		}

		#region IPostCreate Members

		public void PostInit()
		{
			IComminfo comInfo = (IComminfo)this.Tag;			
			// The scroll start defaults to the display height taken from the connection info.
			udScroll.Value = comInfo.LcdHeight;
			SetFontIdMaximum(comInfo.Revision);
		}

		#endregion

		private void panelEx1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void lblWarn_Click(object sender, System.EventArgs e)
		{
			// Shows the warnings text stored by LoadFont for the current font.
			MessageBox.Show(lblWarn.Tag.ToString(), "Font Problems", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
	}
}
