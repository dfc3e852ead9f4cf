/*
 * Settings panel that drives a connected display module. Each handler builds a fresh Glk from the
 * IComminfo held in this control's Tag, opens the port at that object's Speed, sends one command
 * and disposes the Glk when its using block ends. The Tag therefore has to be set before any
 * control fires. The baud-rate change writes the new speed back into that shared object so later
 * opens use it. The contrast, RGB and brightness slider handlers send at once and then arm a 750
 * ms timer, whose tick resends the latest value once the slider has rested.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using GlkDriver;

namespace AllaNix.Panels
{
	/// <summary>
	/// Docked panel whose layout comes from InitializeComponent; apart from the contrast value,
	/// port and speed settings live in the Tag object rather than in this control.
	/// </summary>
	public class Configuration : UserControl
	{
		/// <summary>
		/// Backing store for contrastValue, kept within 0 to 255 by the setter, so the byte casts
		/// in UpdateContrast and timer2_Tick never wrap.
		/// </summary>
		private int _contrastValue;

		private DevComponents.DotNetBar.PanelEx panelEx1;
		#region InitializeComponent
		private DevComponents.DotNetBar.PanelEx lblBacklight;
		private System.Windows.Forms.CheckBox chkBacklight;
		private System.Windows.Forms.TextBox txtBacklight;
		private DevComponents.DotNetBar.PanelEx panelEx2;
		private DevComponents.DotNetBar.PanelEx panelEx3;
		private DevComponents.DotNetBar.PanelEx lblAutoScroll;
		private System.Windows.Forms.CheckBox chkAutoScroll;
		private System.Windows.Forms.ComboBox cboBaudRate;
		private DevComponents.DotNetBar.PanelEx pnlBaudrate;
		private DevComponents.DotNetBar.PanelEx pnlChangeBaudRate;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.TextBox txtRev;
		private DevComponents.DotNetBar.PanelEx panelEx4;
		private System.Windows.Forms.TextBox txtCustomerData;
		private DevComponents.DotNetBar.PanelEx pnlCustomerRead;
		private DevComponents.DotNetBar.PanelEx pnlWriteCustomerData;
		private DevComponents.DotNetBar.PanelEx pnlTriColor;
		private System.Windows.Forms.TrackBar trackRed;
		private DevComponents.DotNetBar.PanelEx panelEx8;
		private System.Windows.Forms.TrackBar TrackBlue;
		private DevComponents.DotNetBar.PanelEx panelEx7;
		private System.Windows.Forms.TrackBar TrackGreen;
		private DevComponents.DotNetBar.PanelEx panelEx5;
		/// <summary>
		/// timer1, timer2 and timer3 each fire 750 ms after the last RGB, contrast or brightness
		/// send respectively; they are created inside components, so Dispose releases them.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Panel pnlBrightness;
		private System.Windows.Forms.TrackBar tbBrightness;
		private DevComponents.DotNetBar.PanelEx panelEx6;
		private System.Windows.Forms.Timer timer3;
		private System.ComponentModel.IContainer components;
		#endregion

		/// <summary>
		/// Setting this clamps and then pushes the value to the module at once; for example 300 is
		/// stored as 255 and -5 as 0 before UpdateContrast runs.
		/// </summary>
		public int contrastValue
		{
			get
			{
				return _contrastValue;
			}
			set
			{
				_contrastValue = value;

				if (_contrastValue > 255) _contrastValue = 255;
				if (_contrastValue < 0) _contrastValue = 0;

				UpdateContrast();
			}
		}

		public Configuration()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Chooses between the tricolor and single-brightness slider panels, which sit at the same
		/// spot (8, 211), so only one is visible. With no IComminfo in Tag the brightness panel is
		/// the default. The choice is made only when Dock changes, so Tag must already be set by
		/// then.
		/// </summary>
		protected override void OnDockChanged(EventArgs e)
		{
			base.OnDockChanged (e);

			IComminfo commInfo = this.Tag as IComminfo;
			if (commInfo != null)
			{
				pnlTriColor.Visible = commInfo.TriColor;
				pnlBrightness.Visible = !commInfo.TriColor;
			}
			else
			{
				pnlTriColor.Visible = false;
				pnlBrightness.Visible = true;
			}

		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container freed here owns the three timers, so they stop and are released with
			// the control.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.pnlTriColor = new DevComponents.DotNetBar.PanelEx();
			this.trackRed = new System.Windows.Forms.TrackBar();
			this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
			this.TrackBlue = new System.Windows.Forms.TrackBar();
			this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
			this.TrackGreen = new System.Windows.Forms.TrackBar();
			this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
			this.txtCustomerData = new System.Windows.Forms.TextBox();
			this.txtRev = new System.Windows.Forms.TextBox();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.cboBaudRate = new System.Windows.Forms.ComboBox();
			this.txtBacklight = new System.Windows.Forms.TextBox();
			this.chkBacklight = new System.Windows.Forms.CheckBox();
			this.lblBacklight = new DevComponents.DotNetBar.PanelEx();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
			this.pnlWriteCustomerData = new DevComponents.DotNetBar.PanelEx();
			this.pnlCustomerRead = new DevComponents.DotNetBar.PanelEx();
			this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
			this.pnlBaudrate = new DevComponents.DotNetBar.PanelEx();
			this.lblAutoScroll = new DevComponents.DotNetBar.PanelEx();
			this.chkAutoScroll = new System.Windows.Forms.CheckBox();
			this.pnlChangeBaudRate = new DevComponents.DotNetBar.PanelEx();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.pnlBrightness = new System.Windows.Forms.Panel();
			this.tbBrightness = new System.Windows.Forms.TrackBar();
			this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
			this.timer3 = new System.Windows.Forms.Timer(this.components);
			this.panelEx1.SuspendLayout();
			this.pnlTriColor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TrackBlue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TrackGreen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.pnlBrightness.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.pnlBrightness);
			this.panelEx1.Controls.Add(this.pnlTriColor);
			this.panelEx1.Controls.Add(this.txtCustomerData);
			this.panelEx1.Controls.Add(this.txtRev);
			this.panelEx1.Controls.Add(this.trackBar1);
			this.panelEx1.Controls.Add(this.cboBaudRate);
			this.panelEx1.Controls.Add(this.txtBacklight);
			this.panelEx1.Controls.Add(this.chkBacklight);
			this.panelEx1.Controls.Add(this.lblBacklight);
			this.panelEx1.Controls.Add(this.panelEx2);
			this.panelEx1.Controls.Add(this.panelEx3);
			this.panelEx1.Controls.Add(this.pnlWriteCustomerData);
			this.panelEx1.Controls.Add(this.pnlCustomerRead);
			this.panelEx1.Controls.Add(this.panelEx4);
			this.panelEx1.Controls.Add(this.pnlBaudrate);
			this.panelEx1.Controls.Add(this.lblAutoScroll);
			this.panelEx1.Controls.Add(this.chkAutoScroll);
			this.panelEx1.Controls.Add(this.pnlChangeBaudRate);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Location = new System.Drawing.Point(0, 0);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(488, 556);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			// 
			// pnlTriColor
			// 
			this.pnlTriColor.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlTriColor.Controls.Add(this.trackRed);
			this.pnlTriColor.Controls.Add(this.panelEx8);
			this.pnlTriColor.Controls.Add(this.TrackBlue);
			this.pnlTriColor.Controls.Add(this.panelEx7);
			this.pnlTriColor.Controls.Add(this.TrackGreen);
			this.pnlTriColor.Controls.Add(this.panelEx5);
			this.pnlTriColor.Location = new System.Drawing.Point(8, 211);
			this.pnlTriColor.Name = "pnlTriColor";
			this.pnlTriColor.Size = new System.Drawing.Size(397, 161);
			this.pnlTriColor.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlTriColor.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlTriColor.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlTriColor.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlTriColor.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlTriColor.Style.GradientAngle = 90;
			this.pnlTriColor.TabIndex = 12;
			this.pnlTriColor.TabStop = true;
			// 
			// trackRed
			// 
			this.trackRed.Location = new System.Drawing.Point(122, 11);
			this.trackRed.Maximum = 255;
			this.trackRed.Name = "trackRed";
			this.trackRed.Size = new System.Drawing.Size(257, 45);
			this.trackRed.TabIndex = 12;
			this.trackRed.TickFrequency = 16;
			this.trackRed.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackRed.Scroll += new System.EventHandler(this.trackRed_Scroll);
			// 
			// panelEx8
			// 
			this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx8.Location = new System.Drawing.Point(4, 21);
			this.panelEx8.Name = "panelEx8";
			this.panelEx8.Size = new System.Drawing.Size(112, 24);
			this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx8.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx8.Style.GradientAngle = 90;
			this.panelEx8.TabIndex = 11;
			this.panelEx8.Text = "Red";
			// 
			// TrackBlue
			// 
			this.TrackBlue.Location = new System.Drawing.Point(122, 113);
			this.TrackBlue.Maximum = 255;
			this.TrackBlue.Name = "TrackBlue";
			this.TrackBlue.Size = new System.Drawing.Size(257, 45);
			this.TrackBlue.TabIndex = 10;
			this.TrackBlue.TickFrequency = 16;
			this.TrackBlue.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.TrackBlue.Scroll += new System.EventHandler(this.trackRed_Scroll);
			// 
			// panelEx7
			// 
			this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx7.Location = new System.Drawing.Point(4, 122);
			this.panelEx7.Name = "panelEx7";
			this.panelEx7.Size = new System.Drawing.Size(112, 24);
			this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx7.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx7.Style.GradientAngle = 90;
			this.panelEx7.TabIndex = 9;
			this.panelEx7.Text = "Blue";
			// 
			// TrackGreen
			// 
			this.TrackGreen.Location = new System.Drawing.Point(122, 62);
			this.TrackGreen.Maximum = 255;
			this.TrackGreen.Name = "TrackGreen";
			this.TrackGreen.Size = new System.Drawing.Size(257, 45);
			this.TrackGreen.TabIndex = 8;
			this.TrackGreen.TickFrequency = 16;
			this.TrackGreen.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.TrackGreen.Scroll += new System.EventHandler(this.trackRed_Scroll);
			// 
			// panelEx5
			// 
			this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx5.Location = new System.Drawing.Point(4, 71);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new System.Drawing.Size(112, 24);
			this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx5.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx5.Style.GradientAngle = 90;
			this.panelEx5.TabIndex = 7;
			this.panelEx5.Text = "Green";
			// 
			// txtCustomerData
			// 
			this.txtCustomerData.Location = new System.Drawing.Point(128, 181);
			this.txtCustomerData.MaxLength = 16;
			this.txtCustomerData.Name = "txtCustomerData";
			this.txtCustomerData.Size = new System.Drawing.Size(121, 20);
			this.txtCustomerData.TabIndex = 7;
			// 
			// txtRev
			// 
			this.txtRev.Location = new System.Drawing.Point(128, 151);
			this.txtRev.Name = "txtRev";
			this.txtRev.Size = new System.Drawing.Size(121, 20);
			this.txtRev.TabIndex = 7;
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(128, 40);
			this.trackBar1.Maximum = 255;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(257, 45);
			this.trackBar1.TabIndex = 6;
			this.trackBar1.TickFrequency = 16;
			this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// cboBaudRate
			// 
			this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaudRate.Items.AddRange(new object[] {
															 "9600",
															 "19200",
															 "57600",
															 "76800",
															 "115200"});
			this.cboBaudRate.Location = new System.Drawing.Point(128, 121);
			this.cboBaudRate.Name = "cboBaudRate";
			this.cboBaudRate.Size = new System.Drawing.Size(121, 21);
			this.cboBaudRate.TabIndex = 5;
			// 
			// txtBacklight
			// 
			this.txtBacklight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBacklight.Location = new System.Drawing.Point(280, 11);
			this.txtBacklight.Name = "txtBacklight";
			this.txtBacklight.Size = new System.Drawing.Size(105, 20);
			this.txtBacklight.TabIndex = 2;
			this.txtBacklight.Text = "0";
			this.txtBacklight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBacklight_KeyPress);
			this.txtBacklight.TextChanged += new System.EventHandler(this.txtBacklight_TextChanged);
			// 
			// chkBacklight
			// 
			this.chkBacklight.BackColor = System.Drawing.Color.Transparent;
			this.chkBacklight.Location = new System.Drawing.Point(128, 8);
			this.chkBacklight.Name = "chkBacklight";
			this.chkBacklight.Size = new System.Drawing.Size(16, 24);
			this.chkBacklight.TabIndex = 1;
			this.chkBacklight.UseVisualStyleBackColor = false;
			this.chkBacklight.CheckedChanged += new System.EventHandler(this.chkBacklight_CheckedChanged);
			// 
			// lblBacklight
			// 
			this.lblBacklight.CanvasColor = System.Drawing.SystemColors.Control;
			this.lblBacklight.Location = new System.Drawing.Point(8, 8);
			this.lblBacklight.Name = "lblBacklight";
			this.lblBacklight.Size = new System.Drawing.Size(112, 24);
			this.lblBacklight.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.lblBacklight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.lblBacklight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.lblBacklight.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.lblBacklight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.lblBacklight.Style.GradientAngle = 90;
			this.lblBacklight.TabIndex = 0;
			this.lblBacklight.Text = "Backlight On/Off";
			this.lblBacklight.Click += new System.EventHandler(this.lblBacklight_Click);
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx2.Location = new System.Drawing.Point(152, 8);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new System.Drawing.Size(120, 24);
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 0;
			this.panelEx2.Text = "On time in minutes";
			// 
			// panelEx3
			// 
			this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx3.Location = new System.Drawing.Point(8, 40);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new System.Drawing.Size(112, 24);
			this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx3.Style.GradientAngle = 90;
			this.panelEx3.TabIndex = 0;
			this.panelEx3.Text = "Contrast";
			// 
			// pnlWriteCustomerData
			// 
			this.pnlWriteCustomerData.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlWriteCustomerData.Location = new System.Drawing.Point(255, 181);
			this.pnlWriteCustomerData.Name = "pnlWriteCustomerData";
			this.pnlWriteCustomerData.Size = new System.Drawing.Size(112, 24);
			this.pnlWriteCustomerData.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlWriteCustomerData.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlWriteCustomerData.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlWriteCustomerData.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlWriteCustomerData.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlWriteCustomerData.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlWriteCustomerData.Style.GradientAngle = 90;
			this.pnlWriteCustomerData.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlWriteCustomerData.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.pnlWriteCustomerData.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.pnlWriteCustomerData.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.pnlWriteCustomerData.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.pnlWriteCustomerData.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlWriteCustomerData.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
			this.pnlWriteCustomerData.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
			this.pnlWriteCustomerData.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
			this.pnlWriteCustomerData.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
			this.pnlWriteCustomerData.TabIndex = 0;
			this.pnlWriteCustomerData.Text = "Write";
			this.pnlWriteCustomerData.Click += new System.EventHandler(this.pnlWriteCustomerData_Click);
			// 
			// pnlCustomerRead
			// 
			this.pnlCustomerRead.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlCustomerRead.Location = new System.Drawing.Point(8, 181);
			this.pnlCustomerRead.Name = "pnlCustomerRead";
			this.pnlCustomerRead.Size = new System.Drawing.Size(112, 24);
			this.pnlCustomerRead.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlCustomerRead.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlCustomerRead.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlCustomerRead.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlCustomerRead.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlCustomerRead.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlCustomerRead.Style.GradientAngle = 90;
			this.pnlCustomerRead.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlCustomerRead.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.pnlCustomerRead.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.pnlCustomerRead.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.pnlCustomerRead.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.pnlCustomerRead.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlCustomerRead.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
			this.pnlCustomerRead.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
			this.pnlCustomerRead.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
			this.pnlCustomerRead.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
			this.pnlCustomerRead.TabIndex = 0;
			this.pnlCustomerRead.Text = "Read Customer Data";
			this.pnlCustomerRead.Click += new System.EventHandler(this.pnlCustomerRead_Click);
			// 
			// panelEx4
			// 
			this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx4.Location = new System.Drawing.Point(8, 151);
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
			this.panelEx4.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.panelEx4.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.panelEx4.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx4.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
			this.panelEx4.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
			this.panelEx4.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
			this.panelEx4.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
			this.panelEx4.TabIndex = 0;
			this.panelEx4.Text = "Read Revision";
			this.panelEx4.Click += new System.EventHandler(this.panelEx4_Click);
			// 
			// pnlBaudrate
			// 
			this.pnlBaudrate.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlBaudrate.Location = new System.Drawing.Point(8, 121);
			this.pnlBaudrate.Name = "pnlBaudrate";
			this.pnlBaudrate.Size = new System.Drawing.Size(112, 24);
			this.pnlBaudrate.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlBaudrate.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlBaudrate.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlBaudrate.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlBaudrate.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlBaudrate.Style.GradientAngle = 90;
			this.pnlBaudrate.TabIndex = 0;
			this.pnlBaudrate.Text = "New Baudrate";
			this.pnlBaudrate.Click += new System.EventHandler(this.panelEx4_Click);
			// 
			// lblAutoScroll
			// 
			this.lblAutoScroll.CanvasColor = System.Drawing.SystemColors.Control;
			this.lblAutoScroll.Location = new System.Drawing.Point(8, 89);
			this.lblAutoScroll.Name = "lblAutoScroll";
			this.lblAutoScroll.Size = new System.Drawing.Size(112, 24);
			this.lblAutoScroll.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.lblAutoScroll.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.lblAutoScroll.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.lblAutoScroll.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.lblAutoScroll.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.lblAutoScroll.Style.GradientAngle = 90;
			this.lblAutoScroll.TabIndex = 0;
			this.lblAutoScroll.Text = "Autoscroll On/Off";
			this.lblAutoScroll.Click += new System.EventHandler(this.lblAutoScroll_Click);
			// 
			// chkAutoScroll
			// 
			this.chkAutoScroll.BackColor = System.Drawing.Color.Transparent;
			this.chkAutoScroll.Location = new System.Drawing.Point(128, 89);
			this.chkAutoScroll.Name = "chkAutoScroll";
			this.chkAutoScroll.Size = new System.Drawing.Size(16, 24);
			this.chkAutoScroll.TabIndex = 1;
			this.chkAutoScroll.UseVisualStyleBackColor = false;
			this.chkAutoScroll.CheckedChanged += new System.EventHandler(this.chkAutoScroll_CheckedChanged);
			// 
			// pnlChangeBaudRate
			// 
			this.pnlChangeBaudRate.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlChangeBaudRate.Location = new System.Drawing.Point(256, 121);
			this.pnlChangeBaudRate.Name = "pnlChangeBaudRate";
			this.pnlChangeBaudRate.Size = new System.Drawing.Size(112, 24);
			this.pnlChangeBaudRate.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlChangeBaudRate.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.pnlChangeBaudRate.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.pnlChangeBaudRate.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlChangeBaudRate.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlChangeBaudRate.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.pnlChangeBaudRate.Style.GradientAngle = 90;
			this.pnlChangeBaudRate.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlChangeBaudRate.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
			this.pnlChangeBaudRate.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
			this.pnlChangeBaudRate.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
			this.pnlChangeBaudRate.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
			this.pnlChangeBaudRate.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlChangeBaudRate.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
			this.pnlChangeBaudRate.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
			this.pnlChangeBaudRate.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
			this.pnlChangeBaudRate.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
			this.pnlChangeBaudRate.TabIndex = 0;
			this.pnlChangeBaudRate.Text = "Change";
			this.pnlChangeBaudRate.Click += new System.EventHandler(this.pnlChangeBaudRate_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 750;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// timer2
			// 
			this.timer2.Interval = 750;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// pnlBrightness
			// 
			this.pnlBrightness.Controls.Add(this.tbBrightness);
			this.pnlBrightness.Controls.Add(this.panelEx6);
			this.pnlBrightness.Location = new System.Drawing.Point(8, 211);
			this.pnlBrightness.Name = "pnlBrightness";
			this.pnlBrightness.Size = new System.Drawing.Size(397, 100);
			this.pnlBrightness.TabIndex = 13;
			// 
			// tbBrightness
			// 
			this.tbBrightness.Location = new System.Drawing.Point(122, 3);
			this.tbBrightness.Maximum = 255;
			this.tbBrightness.Name = "tbBrightness";
			this.tbBrightness.Size = new System.Drawing.Size(257, 45);
			this.tbBrightness.TabIndex = 14;
			this.tbBrightness.TickFrequency = 16;
			this.tbBrightness.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.tbBrightness.Scroll += new System.EventHandler(this.tbBrightness_Scroll);
			// 
			// panelEx6
			// 
			this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx6.Location = new System.Drawing.Point(4, 13);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new System.Drawing.Size(112, 24);
			this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.panelEx6.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx6.Style.GradientAngle = 90;
			this.panelEx6.TabIndex = 13;
			this.panelEx6.Text = "Brightness";
			// 
			// timer3
			// 
			this.timer3.Interval = 750;
			this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
			// 
			// Configuration
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "Configuration";
			this.Size = new System.Drawing.Size(488, 556);
			this.panelEx1.ResumeLayout(false);
			this.panelEx1.PerformLayout();
			this.pnlTriColor.ResumeLayout(false);
			this.pnlTriColor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TrackBlue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TrackGreen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.pnlBrightness.ResumeLayout(false);
			this.pnlBrightness.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		private void buttonItem1_Click(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Lets through digits and control keys such as Backspace, so typed input stays numeric for
		/// int.Parse in UpdateBacklight; every other key is swallowed.
		/// </summary>
		private void txtBacklight_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (char.IsControl(e.KeyChar) || char.IsNumber(e.KeyChar))
				e.Handled = false;
			else e.Handled = true;
		}

		/// <summary>
		/// Reads the on/off checkbox and the minutes box together and sends both in one
		/// SetBacklight call, so either control changing resends the pair; a typed 300 is sent as
		/// 255.
		/// </summary>
		private void UpdateBacklight()
		{
			IComminfo commInfo = this.Tag as IComminfo;
			// An emptied box sends nothing until a number is typed again.
			if (txtBacklight.Text == "")
				return;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					// Text too large for an int makes int.Parse throw, and the general catch below
					// reports it in an error box.
					int brightness = int.Parse(txtBacklight.Text);

					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					BacklightStatus status;
					if (chkBacklight.Checked)
						status = BacklightStatus.On;
					else
						status = BacklightStatus.Off;

					// The module takes at most 255 minutes.
					glk.SetBacklight(status, (byte)Math.Min(brightness, 255));
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception e)
			{
				MessageBox.Show("Error communicating with display: " + e.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void UpdateContrast()
		{
			// Stops any pending resend first; the timer is re-armed only after SetContrast
			// returns, so a failed send leaves no tick to repeat it.
			timer2.Enabled = false;
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);
					// The cast cannot wrap because the setter has already clamped contrastValue to
					// 0..255.
					glk.SetContrast((byte)contrastValue, false);
					timer2.Enabled = true;
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception e)
			{
				MessageBox.Show("Error communicating with display: " + e.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

		}

		/// <summary>
		/// Runs on each checkbox change, including ones made through lblAutoScroll_Click, and sends
		/// the checked state as AutoScroll.On or Off.
		/// </summary>
		private void UpdateAutoScroll()
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					AutoScroll status;

					if (chkAutoScroll.Checked)
						status = GlkDriver.AutoScroll.On;
					else
						status = GlkDriver.AutoScroll.Off;
			
					glk.SetAutoScroll(status);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception e)
			{
				MessageBox.Show("Error communicating with display: " + e.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void WipeModule()
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					glk.PurgeMemory();
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception e)
			{
				MessageBox.Show("Error communicating with display: " + e.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Every text change, including Backspace, resends the backlight settings.
		/// </summary>
		private void txtBacklight_TextChanged(object sender, EventArgs e)
		{
			UpdateBacklight();
		}

		private void chkBacklight_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBacklight();
		}

		/// <summary>
		/// Toggling the checkbox raises CheckedChanged, which performs the device call, so the
		/// label click needs none of its own.
		/// </summary>
		private void lblBacklight_Click(object sender, EventArgs e)
		{
			chkBacklight.Checked = !chkBacklight.Checked;
		}

		private void lblAutoScroll_Click(object sender, EventArgs e)
		{
			chkAutoScroll.Checked = !chkAutoScroll.Checked;
		}

		private void chkAutoScroll_CheckedChanged(object sender, EventArgs e)
		{
			UpdateAutoScroll();
		}

		/// <summary>
		/// Shows the module revision in lowercase hex with a 0x prefix; a revision of 26 appears as
		/// 0x1a.
		/// </summary>
		private void panelEx4_Click(object sender, EventArgs e)
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					txtRev.Text = "0x" + glk.GetRevision().ToString("x");
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The new rate is sent over the link at the old speed, then stored in commInfo.Speed so
		/// every later Open uses it. If SetBaudRate throws, Speed is left unchanged. With no item
		/// selected, SelectedItem is null and the resulting exception goes to the general catch.
		/// </summary>
		private void pnlChangeBaudRate_Click(object sender, EventArgs e)
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);
					glk.SetBaudRate(int.Parse(cboBaudRate.SelectedItem.ToString()));
					commInfo.Speed = int.Parse(cboBaudRate.SelectedItem.ToString());
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void pnlWipe_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Are you really sure you want to clear display memory?\nAll stored bitmaps and fonts will be lost!",
				"Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Hand) == DialogResult.OK)
			{
				WipeModule();
			}
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Fires on every value change, whether by drag, keyboard or code, and routes the value
		/// through the clamping contrastValue setter, which sends it.
		/// </summary>
		private void trackBar1_ValueChanged(object sender, EventArgs e)
		{
			contrastValue = trackBar1.Value;

		}

		private void panelEx4_Click_1(object sender, EventArgs e)
		{
			IComminfo commInfo = this.Tag as IComminfo;

			using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
			{
				glk.Open(commInfo.Port, (uint)commInfo.Speed);

				System.Threading.Thread.Sleep(10000);
			}
		}

		/// <summary>
		/// Replaces the text box contents with whatever the module returns.
		/// </summary>
		private void pnlCustomerRead_Click(object sender, EventArgs e)
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					txtCustomerData.Text = glk.ReadCustomerData();
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Sends the box text as it stands; the box's MaxLength limits typed input to 16
		/// characters.
		/// </summary>
		private void pnlWriteCustomerData_Click(object sender, EventArgs e)
		{
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					glk.WriteCustomerData(txtCustomerData.Text);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Shared Scroll handler of all three colour sliders, so moving any one sends the full red,
		/// green, blue triple. Each scroll disables and re-enables timer1, restarting its 750 ms
		/// countdown.
		/// </summary>
		private void trackRed_Scroll(object sender, EventArgs e)
		{
			timer1.Enabled = false;
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					glk.SetRgb(trackRed.Value, TrackGreen.Value, TrackBlue.Value, false);
					// Re-armed only after SetRgb returns, so a failed send schedules no resend.
					timer1.Enabled = true;

				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// One-shot follow-up to trackRed_Scroll; it reads the sliders again at tick time, so it
		/// sends their resting positions.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			// Disabled first so the timer does not tick again under an error box.
			timer1.Enabled = false;
			IComminfo commInfo = this.Tag as IComminfo;
			try
			{
				try
				{
					using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
					{
						glk.Open(commInfo.Port, (uint)commInfo.Speed);

						glk.SetRgb(trackRed.Value, TrackGreen.Value, TrackBlue.Value, false);

					}
				}
				catch (System.IO.FileNotFoundException)
				{
					MessageBox.Show("Unable to open port " + commInfo.Port,
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				catch (Exception ex)
				{
					MessageBox.Show("Error communicating with display: " + ex.ToString(),
						"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				timer1.Enabled = false;
			}
		}

		/// <summary>
		/// Resends contrastValue once, 750 ms after the last successful UpdateContrast; disabling
		/// first keeps the timer one-shot.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			timer2.Enabled = false;

			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);
					glk.SetContrast((byte)contrastValue, false);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Same send-then-arm pattern as trackRed_Scroll, applied to the single brightness value; a
		/// failed send leaves timer3 off.
		/// </summary>
		private void tbBrightness_Scroll(object sender, EventArgs e)
		{
			timer3.Enabled = false;
			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);
					glk.SetBrightness(tbBrightness.Value, false);
					timer3.Enabled = true;

				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Resends the brightness slider's current value once after it has rested for 750 ms;
		/// disabling first keeps the timer one-shot.
		/// </summary>
		private void timer3_Tick(object sender, EventArgs e)
		{
			timer3.Enabled = false;

			IComminfo commInfo = this.Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);
					glk.SetBrightness(tbBrightness.Value, false);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port,
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(),
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

	}
}
