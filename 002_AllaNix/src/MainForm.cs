/*
 * Main window of a desktop tool that configures graphic display modules and uploads fonts,
 * bitmaps, animations, file systems and scripts to them. On load it reads Display.xml into a list
 * of known displays and fills the display-type, port and speed lists, then restores the last
 * choices from user settings. Each button in the left explorer bar calls AddPanel, which swaps a
 * new panel instance into pnlHost; most panels get this form as their Tag so they can query it
 * through IComminfo. The selected display description and PCB revision pick a record from the
 * loaded list, and Revision turns that record's protocol string into a ProtocolRev. cboRev_Click
 * uses that revision to enable or disable feature buttons. On close, the current port, speed,
 * module and protocol index are written back to settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using allanix.Properties;
using GlkDriver;

namespace AllaNix
{
   public class MainForm : System.Windows.Forms.Form, IComminfo
   {
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem2;
      private DevComponents.DotNetBar.ButtonItem buttonItem5;
      private DevComponents.DotNetBar.ButtonItem buttonItem6;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem2;
      private DevComponents.Editors.ComboItem comboItem1;
      private DevComponents.Editors.ComboItem comboItem2;
      private DevComponents.Editors.ComboItem comboItem3;
      private DevComponents.Editors.ComboItem comboItem4;
      private DevComponents.Editors.ComboItem comboItem5;
      private DevComponents.Editors.ComboItem comboItem6;
      private DevComponents.Editors.ComboItem comboItem7;
      private DevComponents.Editors.ComboItem comboItem8;
      private DevComponents.Editors.ComboItem comboItem9;
      private DevComponents.Editors.ComboItem comboItem10;
      private DevComponents.DotNetBar.ExplorerBar explorerBar1;
      private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem1;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem3;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem4;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem5;
      private DevComponents.DotNetBar.LabelItem labelItem1;
      private DevComponents.DotNetBar.ComboBoxItem cboPort;
      private DevComponents.DotNetBar.LabelItem labelspeed;
      private DevComponents.DotNetBar.ButtonItem btnUploadFont;
      private DevComponents.DotNetBar.ButtonItem btnEditFont;
      private DevComponents.DotNetBar.ButtonItem btnDownloadFS;
      private DevComponents.DotNetBar.ButtonItem btnUploadFS;
      private DevComponents.DotNetBar.ButtonItem buttonItem7;
      private DevComponents.DotNetBar.ComboBoxItem cboSpeed;
      private DevComponents.DotNetBar.ButtonItem btnGenerateFont;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      private DevComponents.DotNetBar.ComboBoxItem comboFont;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem1;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem3;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem4;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem5;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem6;
      private DevComponents.DotNetBar.LabelItem labelItem2;
      private DevComponents.Editors.ComboItem comboItem11;
      private DevComponents.Editors.ComboItem comboItem12;
      private DevComponents.DotNetBar.ComboBoxItem cboRev;
      private DevComponents.DotNetBar.PanelEx pnlHost;
      private DevComponents.DotNetBar.LabelItem labelItem3;
      private DevComponents.Editors.ComboItem comboItem14;
      private DevComponents.Editors.ComboItem comboItem15;
      private DevComponents.DotNetBar.ComboBoxItem cboDisplayType;
      private DevComponents.DotNetBar.ButtonItem btnConfigure;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem6;
      private DevComponents.DotNetBar.ButtonItem btnGraphics;
      private DevComponents.DotNetBar.ButtonItem btnDrawText;
      private DevComponents.DotNetBar.ButtonItem buttonItem1;
      private DevComponents.Editors.ComboItem comboItem17;
      private DevComponents.Editors.ComboItem comboItem16;
      private DevComponents.Editors.ComboItem comboItem18;
      private DevComponents.Editors.ComboItem comboItem13;
      private DevComponents.Editors.ComboItem comboItem19;
      private DevComponents.Editors.ComboItem comboItem20;
      private DevComponents.DotNetBar.ButtonItem btnDetect;
      private DevComponents.DotNetBar.ButtonItem btnTouch;
      private DevComponents.DotNetBar.ComboBoxItem cboI2C;
      private DevComponents.Editors.ComboItem cbiRS232;
      private DevComponents.Editors.ComboItem cbiI2c;
      private DevComponents.DotNetBar.LabelItem lblProt;
      private DevComponents.DotNetBar.LabelItem labelItem4;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem7;
      private DevComponents.DotNetBar.ButtonItem btnScriptEdit;
      private DevComponents.DotNetBar.ButtonItem btnScriptUpload;
      private DevComponents.DotNetBar.ComboBoxItem comboBoxItem7;
      private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItemAnimate;
      private DevComponents.DotNetBar.ButtonItem buttonItemAnimate;
      /// <summary>
      /// Display records deserialized from Display.xml in Form1_Load. CurrentDisplay, CurrentPcb
      /// and auto-detect all search this array, so they rely on the load having succeeded.
      /// </summary>
      private displays _DisplayList;

      public MainForm()
      {
          //
          // Required for Windows Form Designer support
          //
          InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose (bool disposing)
      {
         if (disposing)
         {
            DisposePanels();

            if (components != null) 
            {
               components.Dispose();
            }
         }
         base.Dispose (disposing);
      }

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.explorerBarGroupItem2 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
			this.comboItem1 = new DevComponents.Editors.ComboItem();
			this.comboItem2 = new DevComponents.Editors.ComboItem();
			this.comboItem3 = new DevComponents.Editors.ComboItem();
			this.comboItem4 = new DevComponents.Editors.ComboItem();
			this.comboItem5 = new DevComponents.Editors.ComboItem();
			this.comboBoxItem2 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboItem6 = new DevComponents.Editors.ComboItem();
			this.comboItem7 = new DevComponents.Editors.ComboItem();
			this.comboItem8 = new DevComponents.Editors.ComboItem();
			this.comboItem9 = new DevComponents.Editors.ComboItem();
			this.comboItem10 = new DevComponents.Editors.ComboItem();
			this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
			this.explorerBarGroupItem1 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.btnGenerateFont = new DevComponents.DotNetBar.ButtonItem();
			this.btnEditFont = new DevComponents.DotNetBar.ButtonItem();
			this.btnUploadFont = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItem3 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.btnDownloadFS = new DevComponents.DotNetBar.ButtonItem();
			this.btnUploadFS = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItem4 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItemAnimate = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.buttonItemAnimate = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItem6 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.btnDrawText = new DevComponents.DotNetBar.ButtonItem();
			this.btnGraphics = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItem7 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.btnScriptEdit = new DevComponents.DotNetBar.ButtonItem();
			this.btnScriptUpload = new DevComponents.DotNetBar.ButtonItem();
			this.explorerBarGroupItem5 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
			this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
			this.cboPort = new DevComponents.DotNetBar.ComboBoxItem();
			this.lblProt = new DevComponents.DotNetBar.LabelItem();
			this.cboI2C = new DevComponents.DotNetBar.ComboBoxItem();
			this.cbiRS232 = new DevComponents.Editors.ComboItem();
			this.cbiI2c = new DevComponents.Editors.ComboItem();
			this.labelspeed = new DevComponents.DotNetBar.LabelItem();
			this.cboSpeed = new DevComponents.DotNetBar.ComboBoxItem();
			this.labelItem3 = new DevComponents.DotNetBar.LabelItem();
			this.cboDisplayType = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboItem16 = new DevComponents.Editors.ComboItem();
			this.comboItem14 = new DevComponents.Editors.ComboItem();
			this.comboItem15 = new DevComponents.Editors.ComboItem();
			this.comboItem18 = new DevComponents.Editors.ComboItem();
			this.comboItem17 = new DevComponents.Editors.ComboItem();
			this.comboItem13 = new DevComponents.Editors.ComboItem();
			this.comboItem19 = new DevComponents.Editors.ComboItem();
			this.comboItem20 = new DevComponents.Editors.ComboItem();
			this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
			this.cboRev = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboItem11 = new DevComponents.Editors.ComboItem();
			this.comboItem12 = new DevComponents.Editors.ComboItem();
			this.btnDetect = new DevComponents.DotNetBar.ButtonItem();
			this.btnConfigure = new DevComponents.DotNetBar.ButtonItem();
			this.btnTouch = new DevComponents.DotNetBar.ButtonItem();
			this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
			this.comboFont = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem1 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem3 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem4 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem5 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem6 = new DevComponents.DotNetBar.ComboBoxItem();
			this.comboBoxItem7 = new DevComponents.DotNetBar.ComboBoxItem();
			this.pnlHost = new DevComponents.DotNetBar.PanelEx();
			this.labelItem4 = new DevComponents.DotNetBar.LabelItem();
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// explorerBarGroupItem2
			// 
			this.explorerBarGroupItem2.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem2.BackStyle.BorderColor = System.Drawing.SystemColors.Window;
			this.explorerBarGroupItem2.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem2.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem2.BackStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem2.ExpandBackColor = System.Drawing.SystemColors.Window;
			this.explorerBarGroupItem2.ExpandBorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.explorerBarGroupItem2.Expanded = true;
			this.explorerBarGroupItem2.ExpandForeColor = System.Drawing.SystemColors.Highlight;
			this.explorerBarGroupItem2.ExpandHotBackColor = System.Drawing.SystemColors.Window;
			this.explorerBarGroupItem2.ExpandHotBorderColor = System.Drawing.SystemColors.ActiveCaption;
			this.explorerBarGroupItem2.Name = "explorerBarGroupItem2";
			this.explorerBarGroupItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem5,
            this.buttonItem6});
			this.explorerBarGroupItem2.Text = "Upload/Download";
			this.explorerBarGroupItem2.TitleHotStyle.BackColor = System.Drawing.SystemColors.Window;
			this.explorerBarGroupItem2.TitleHotStyle.BackColor2 = System.Drawing.SystemColors.InactiveCaption;
			this.explorerBarGroupItem2.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleHotStyle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
			this.explorerBarGroupItem2.TitleHotStyle.TextColor = System.Drawing.SystemColors.ActiveCaption;
			this.explorerBarGroupItem2.TitleStyle.BackColor = System.Drawing.SystemColors.Window;
			this.explorerBarGroupItem2.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem2.TitleStyle.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
			this.explorerBarGroupItem2.TitleStyle.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// buttonItem5
			// 
			this.buttonItem5.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem5.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonItem5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItem5.HotFontUnderline = true;
			this.buttonItem5.HotForeColor = System.Drawing.SystemColors.ControlDark;
			this.buttonItem5.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonItem5.Name = "buttonItem5";
			this.buttonItem5.Text = "FileSystem";
			// 
			// buttonItem6
			// 
			this.buttonItem6.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem6.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonItem6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonItem6.HotFontUnderline = true;
			this.buttonItem6.HotForeColor = System.Drawing.SystemColors.ControlDark;
			this.buttonItem6.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonItem6.Name = "buttonItem6";
			this.buttonItem6.Text = "Fonts";
			// 
			// comboItem1
			// 
			this.comboItem1.Text = "Com1";
			// 
			// comboItem2
			// 
			this.comboItem2.Text = "Com2";
			// 
			// comboItem3
			// 
			this.comboItem3.Text = "Com3";
			// 
			// comboItem4
			// 
			this.comboItem4.Text = "Com4";
			// 
			// comboBoxItem2
			// 
			this.comboBoxItem2.ItemHeight = 14;
			this.comboBoxItem2.Items.AddRange(new object[] {
            this.comboItem6,
            this.comboItem7,
            this.comboItem8,
            this.comboItem9,
            this.comboItem10});
			this.comboBoxItem2.Name = "comboBoxItem2";
			this.comboBoxItem2.Text = "comboBoxItem2";
			this.comboBoxItem2.ThemeAware = true;
			// 
			// comboItem6
			// 
			this.comboItem6.Text = "2400";
			// 
			// comboItem7
			// 
			this.comboItem7.Text = "9600";
			// 
			// comboItem8
			// 
			this.comboItem8.Text = "19200";
			// 
			// comboItem9
			// 
			this.comboItem9.Text = "115200";
			// 
			// explorerBar1
			// 
			this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
			// 
			// 
			// 
			this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
			this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.explorerBar1.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBar1.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBar1.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Left;
			this.explorerBar1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.explorerBar1.GroupImages = null;
			this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.explorerBarGroupItem1,
            this.explorerBarGroupItem3,
            this.explorerBarGroupItem4,
            this.explorerBarGroupItemAnimate,
            this.explorerBarGroupItem6,
            this.explorerBarGroupItem7,
            this.explorerBarGroupItem5});
			this.explorerBar1.GroupSpacing = 12;
			this.explorerBar1.Images = null;
			this.explorerBar1.Location = new System.Drawing.Point(0, 0);
			this.explorerBar1.Name = "explorerBar1";
			this.explorerBar1.Size = new System.Drawing.Size(160, 796);
			this.explorerBar1.TabIndex = 0;
			this.explorerBar1.Text = "explorerBar1";
			this.explorerBar1.ThemeAware = true;
			// 
			// explorerBarGroupItem1
			// 
			this.explorerBarGroupItem1.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem1.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem1.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem1.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem1.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem1.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem1.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem1.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem1.Expanded = true;
			this.explorerBarGroupItem1.Name = "explorerBarGroupItem1";
			this.explorerBarGroupItem1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnGenerateFont,
            this.btnEditFont,
            this.btnUploadFont});
			this.explorerBarGroupItem1.Text = "Fonts";
			this.explorerBarGroupItem1.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem1.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem1.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem1.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem1.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem1.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem1.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem1.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem1.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem1.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem1.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem1.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem1.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem1.XPSpecialGroup = true;
			// 
			// btnGenerateFont
			// 
			this.btnGenerateFont.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnGenerateFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGenerateFont.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnGenerateFont.HotFontUnderline = true;
			this.btnGenerateFont.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnGenerateFont.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnGenerateFont.Name = "btnGenerateFont";
			this.btnGenerateFont.Text = "Generate";
			this.btnGenerateFont.Click += new System.EventHandler(this.btnGenerateFont_Click);
			// 
			// btnEditFont
			// 
			this.btnEditFont.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnEditFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnEditFont.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnEditFont.HotFontUnderline = true;
			this.btnEditFont.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnEditFont.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnEditFont.Name = "btnEditFont";
			this.btnEditFont.Text = "Modify";
			this.btnEditFont.Click += new System.EventHandler(this.btnEditFont_Click);
			// 
			// btnUploadFont
			// 
			this.btnUploadFont.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnUploadFont.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUploadFont.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnUploadFont.HotFontUnderline = true;
			this.btnUploadFont.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnUploadFont.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnUploadFont.Name = "btnUploadFont";
			this.btnUploadFont.Text = "Upload to device";
			this.btnUploadFont.Click += new System.EventHandler(this.btnUploadFont_Click);
			// 
			// explorerBarGroupItem3
			// 
			this.explorerBarGroupItem3.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem3.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem3.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem3.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem3.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem3.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem3.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem3.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem3.Expanded = true;
			this.explorerBarGroupItem3.Name = "explorerBarGroupItem3";
			this.explorerBarGroupItem3.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDownloadFS,
            this.btnUploadFS,
            this.buttonItem1});
			this.explorerBarGroupItem3.Text = "Filesystem";
			this.explorerBarGroupItem3.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem3.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem3.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem3.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem3.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem3.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem3.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem3.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem3.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem3.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem3.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem3.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem3.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem3.XPSpecialGroup = true;
			// 
			// btnDownloadFS
			// 
			this.btnDownloadFS.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDownloadFS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDownloadFS.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnDownloadFS.HotFontUnderline = true;
			this.btnDownloadFS.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnDownloadFS.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnDownloadFS.Name = "btnDownloadFS";
			this.btnDownloadFS.Text = "Download from device";
			this.btnDownloadFS.Click += new System.EventHandler(this.buttonItem1_Click);
			// 
			// btnUploadFS
			// 
			this.btnUploadFS.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnUploadFS.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnUploadFS.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnUploadFS.HotFontUnderline = true;
			this.btnUploadFS.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnUploadFS.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnUploadFS.Name = "btnUploadFS";
			this.btnUploadFS.Text = "Upload to device";
			this.btnUploadFS.Click += new System.EventHandler(this.buttonItem2_Click);
			// 
			// buttonItem1
			// 
			this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonItem1.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.buttonItem1.HotFontUnderline = true;
			this.buttonItem1.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.buttonItem1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.Text = "Wipe Module File System";
			this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click_1);
			// 
			// explorerBarGroupItem4
			// 
			this.explorerBarGroupItem4.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem4.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem4.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem4.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem4.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem4.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem4.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem4.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem4.Expanded = true;
			this.explorerBarGroupItem4.Name = "explorerBarGroupItem4";
			this.explorerBarGroupItem4.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem7});
			this.explorerBarGroupItem4.Text = "Bitmaps";
			this.explorerBarGroupItem4.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem4.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem4.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem4.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem4.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem4.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem4.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem4.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem4.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem4.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem4.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem4.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem4.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem4.XPSpecialGroup = true;
			// 
			// buttonItem7
			// 
			this.buttonItem7.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem7.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonItem7.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.buttonItem7.HotFontUnderline = true;
			this.buttonItem7.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.buttonItem7.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonItem7.Name = "buttonItem7";
			this.buttonItem7.Text = "Upload to device";
			this.buttonItem7.Click += new System.EventHandler(this.buttonItem7_Click);
			// 
			// explorerBarGroupItemAnimate
			// 
			this.explorerBarGroupItemAnimate.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItemAnimate.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItemAnimate.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItemAnimate.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItemAnimate.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItemAnimate.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItemAnimate.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItemAnimate.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItemAnimate.Expanded = true;
			this.explorerBarGroupItemAnimate.Name = "explorerBarGroupItemAnimate";
			this.explorerBarGroupItemAnimate.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItemAnimate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItemAnimate});
			this.explorerBarGroupItemAnimate.Text = "Animations";
			this.explorerBarGroupItemAnimate.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItemAnimate.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItemAnimate.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItemAnimate.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItemAnimate.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItemAnimate.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItemAnimate.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItemAnimate.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItemAnimate.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItemAnimate.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItemAnimate.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItemAnimate.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItemAnimate.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItemAnimate.XPSpecialGroup = true;
			// 
			// buttonItemAnimate
			// 
			this.buttonItemAnimate.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItemAnimate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonItemAnimate.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.buttonItemAnimate.HotFontUnderline = true;
			this.buttonItemAnimate.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.buttonItemAnimate.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.buttonItemAnimate.Name = "buttonItemAnimate";
			this.buttonItemAnimate.Text = "Upload to Device";
			this.buttonItemAnimate.Click += new System.EventHandler(this.buttonItemAnimate_Click);
			// 
			// explorerBarGroupItem6
			// 
			this.explorerBarGroupItem6.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem6.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem6.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem6.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem6.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem6.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem6.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem6.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem6.Expanded = true;
			this.explorerBarGroupItem6.Name = "explorerBarGroupItem6";
			this.explorerBarGroupItem6.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnDrawText,
            this.btnGraphics});
			this.explorerBarGroupItem6.Text = "Drawing";
			this.explorerBarGroupItem6.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem6.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem6.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem6.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem6.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem6.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem6.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem6.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem6.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem6.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem6.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem6.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem6.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem6.XPSpecialGroup = true;
			// 
			// btnDrawText
			// 
			this.btnDrawText.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDrawText.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDrawText.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnDrawText.HotFontUnderline = true;
			this.btnDrawText.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnDrawText.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnDrawText.Name = "btnDrawText";
			this.btnDrawText.Text = "Text";
			this.btnDrawText.Click += new System.EventHandler(this.btnDrawText_Click);
			// 
			// btnGraphics
			// 
			this.btnGraphics.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnGraphics.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnGraphics.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnGraphics.HotFontUnderline = true;
			this.btnGraphics.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnGraphics.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnGraphics.Name = "btnGraphics";
			this.btnGraphics.Text = "Graphics";
			this.btnGraphics.Click += new System.EventHandler(this.btnGraphics_Click);
			// 
			// explorerBarGroupItem7
			// 
			this.explorerBarGroupItem7.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem7.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem7.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem7.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem7.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem7.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem7.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem7.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem7.Expanded = true;
			this.explorerBarGroupItem7.Name = "explorerBarGroupItem7";
			this.explorerBarGroupItem7.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnScriptEdit,
            this.btnScriptUpload});
			this.explorerBarGroupItem7.Text = "Scripting";
			this.explorerBarGroupItem7.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem7.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem7.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem7.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem7.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem7.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem7.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem7.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem7.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem7.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem7.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem7.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem7.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem7.Visible = false;
			this.explorerBarGroupItem7.XPSpecialGroup = true;
			// 
			// btnScriptEdit
			// 
			this.btnScriptEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnScriptEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnScriptEdit.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnScriptEdit.HotFontUnderline = true;
			this.btnScriptEdit.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnScriptEdit.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnScriptEdit.Name = "btnScriptEdit";
			this.btnScriptEdit.Text = "Script Editor";
			this.btnScriptEdit.Click += new System.EventHandler(this.btnScriptEdit_Click);
			// 
			// btnScriptUpload
			// 
			this.btnScriptUpload.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnScriptUpload.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnScriptUpload.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnScriptUpload.HotFontUnderline = true;
			this.btnScriptUpload.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnScriptUpload.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnScriptUpload.Name = "btnScriptUpload";
			this.btnScriptUpload.Text = "Script Upload";
			this.btnScriptUpload.Click += new System.EventHandler(this.btnScriptUpload_Click);
			// 
			// explorerBarGroupItem5
			// 
			this.explorerBarGroupItem5.BackStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(239)), ((byte)(243)), ((byte)(255)));
			this.explorerBarGroupItem5.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem5.BackStyle.BorderBottomWidth = 1;
			this.explorerBarGroupItem5.BackStyle.BorderColor = System.Drawing.Color.White;
			this.explorerBarGroupItem5.BackStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.BackStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.BackStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem5.BackStyle.BorderLeftWidth = 1;
			this.explorerBarGroupItem5.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.explorerBarGroupItem5.BackStyle.BorderRightWidth = 1;
			this.explorerBarGroupItem5.Expanded = true;
			this.explorerBarGroupItem5.Name = "explorerBarGroupItem5";
			this.explorerBarGroupItem5.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
			this.explorerBarGroupItem5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.cboPort,
            this.lblProt,
            this.cboI2C,
            this.labelspeed,
            this.cboSpeed,
            this.labelItem3,
            this.cboDisplayType,
            this.labelItem2,
            this.cboRev,
            this.btnDetect,
            this.btnConfigure,
            this.btnTouch});
			this.explorerBarGroupItem5.Text = "Configuration";
			this.explorerBarGroupItem5.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem5.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem5.TitleHotStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleHotStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleHotStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleHotStyle.CornerDiameter = 3;
			this.explorerBarGroupItem5.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem5.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem5.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.explorerBarGroupItem5.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(73)), ((byte)(181)));
			this.explorerBarGroupItem5.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((byte)(41)), ((byte)(93)), ((byte)(206)));
			this.explorerBarGroupItem5.TitleStyle.BorderColor2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleStyle.BorderColorLight = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleStyle.BorderColorLight2 = System.Drawing.Color.Empty;
			this.explorerBarGroupItem5.TitleStyle.CornerDiameter = 3;
			this.explorerBarGroupItem5.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem5.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
			this.explorerBarGroupItem5.TitleStyle.TextColor = System.Drawing.Color.White;
			this.explorerBarGroupItem5.XPSpecialGroup = true;
			// 
			// labelItem1
			// 
			this.labelItem1.BackColor = System.Drawing.Color.Empty;
			this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.labelItem1.DividerStyle = false;
			this.labelItem1.Font = null;
			this.labelItem1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelItem1.Name = "labelItem1";
			this.labelItem1.PaddingBottom = 0;
			this.labelItem1.PaddingLeft = 0;
			this.labelItem1.PaddingRight = 0;
			this.labelItem1.PaddingTop = 0;
			this.labelItem1.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.labelItem1.Text = "Port";
			this.labelItem1.TextAlignment = System.Drawing.StringAlignment.Near;
			this.labelItem1.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.labelItem1.ThemeAware = true;
			// 
			// cboPort
			// 
			this.cboPort.ItemHeight = 14;
			this.cboPort.Name = "cboPort";
			this.cboPort.Text = "comboBoxItem1";
			this.cboPort.ThemeAware = true;
			this.cboPort.Click += new System.EventHandler(this.cboPort_Click);
			// 
			// lblProt
			// 
			this.lblProt.BackColor = System.Drawing.Color.Empty;
			this.lblProt.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.lblProt.DividerStyle = false;
			this.lblProt.Font = null;
			this.lblProt.ForeColor = System.Drawing.SystemColors.ControlText;
			this.lblProt.Name = "lblProt";
			this.lblProt.PaddingBottom = 0;
			this.lblProt.PaddingLeft = 0;
			this.lblProt.PaddingRight = 0;
			this.lblProt.PaddingTop = 0;
			this.lblProt.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.lblProt.Text = "Protocol";
			this.lblProt.TextAlignment = System.Drawing.StringAlignment.Near;
			this.lblProt.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.lblProt.ThemeAware = true;
			// 
			// cboI2C
			// 
			this.cboI2C.ItemHeight = 14;
			this.cboI2C.Items.AddRange(new object[] {
            this.cbiRS232,
            this.cbiI2c});
			this.cboI2C.Name = "cboI2C";
			this.cboI2C.ThemeAware = true;
			// 
			// cbiRS232
			// 
			this.cbiRS232.Text = "RS232";
			// 
			// cbiI2c
			// 
			this.cbiI2c.Text = "I2C";
			// 
			// labelspeed
			// 
			this.labelspeed.BackColor = System.Drawing.Color.Empty;
			this.labelspeed.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.labelspeed.DividerStyle = false;
			this.labelspeed.Font = null;
			this.labelspeed.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelspeed.Name = "labelspeed";
			this.labelspeed.PaddingBottom = 0;
			this.labelspeed.PaddingLeft = 0;
			this.labelspeed.PaddingRight = 0;
			this.labelspeed.PaddingTop = 0;
			this.labelspeed.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.labelspeed.Text = "Speed";
			this.labelspeed.TextAlignment = System.Drawing.StringAlignment.Near;
			this.labelspeed.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.labelspeed.ThemeAware = true;
			// 
			// cboSpeed
			// 
			this.cboSpeed.ItemHeight = 14;
			this.cboSpeed.Name = "cboSpeed";
			this.cboSpeed.Text = "comboBoxItem1";
			this.cboSpeed.ThemeAware = true;
			// 
			// labelItem3
			// 
			this.labelItem3.BackColor = System.Drawing.Color.Empty;
			this.labelItem3.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.labelItem3.DividerStyle = false;
			this.labelItem3.Font = null;
			this.labelItem3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelItem3.Name = "labelItem3";
			this.labelItem3.PaddingBottom = 0;
			this.labelItem3.PaddingLeft = 0;
			this.labelItem3.PaddingRight = 0;
			this.labelItem3.PaddingTop = 0;
			this.labelItem3.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.labelItem3.Text = "Display Type";
			this.labelItem3.TextAlignment = System.Drawing.StringAlignment.Near;
			this.labelItem3.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.labelItem3.ThemeAware = true;
			// 
			// cboDisplayType
			// 
			this.cboDisplayType.ItemHeight = 14;
			this.cboDisplayType.Items.AddRange(new object[] {
            this.comboItem16,
            this.comboItem14,
            this.comboItem15,
            this.comboItem18,
            this.comboItem17,
            this.comboItem13,
            this.comboItem19,
            this.comboItem20});
			this.cboDisplayType.Name = "cboDisplayType";
			this.cboDisplayType.Text = "comboBoxItem8";
			this.cboDisplayType.ThemeAware = true;
			this.cboDisplayType.Click += new System.EventHandler(this.cboDisplayType_Click);
			// 
			// comboItem16
			// 
			this.comboItem16.Text = "GLC24064";
			// 
			// comboItem14
			// 
			this.comboItem14.Text = "GLK12232-25-SM";
			// 
			// comboItem15
			// 
			this.comboItem15.Text = "GLK12232-25-WBL";
			// 
			// comboItem18
			// 
			this.comboItem18.Text = "GLK24064-25";
			// 
			// comboItem17
			// 
			this.comboItem17.Text = "GLK240128-25";
			// 
			// comboItem13
			// 
			this.comboItem13.Text = "GLK12864-25-SM";
			// 
			// comboItem19
			// 
			this.comboItem19.Text = "GLK24064-16-1U";
			// 
			// comboItem20
			// 
			this.comboItem20.Text = "GLK19264-7T-1U";
			// 
			// labelItem2
			// 
			this.labelItem2.BackColor = System.Drawing.Color.Empty;
			this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.labelItem2.DividerStyle = false;
			this.labelItem2.Font = null;
			this.labelItem2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelItem2.Name = "labelItem2";
			this.labelItem2.PaddingBottom = 0;
			this.labelItem2.PaddingLeft = 0;
			this.labelItem2.PaddingRight = 0;
			this.labelItem2.PaddingTop = 0;
			this.labelItem2.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.labelItem2.Text = "Pcb Revision";
			this.labelItem2.TextAlignment = System.Drawing.StringAlignment.Near;
			this.labelItem2.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.labelItem2.ThemeAware = true;
			// 
			// cboRev
			// 
			this.cboRev.ItemHeight = 14;
			this.cboRev.Items.AddRange(new object[] {
            this.comboItem11,
            this.comboItem12});
			this.cboRev.Name = "cboRev";
			this.cboRev.Text = "comboBoxItem8";
			this.cboRev.ThemeAware = true;
			this.cboRev.Click += new System.EventHandler(this.cboRev_Click);
			// 
			// comboItem11
			// 
			this.comboItem11.Text = "1.x";
			// 
			// comboItem12
			// 
			this.comboItem12.Text = "2.0";
			// 
			// btnDetect
			// 
			this.btnDetect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDetect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnDetect.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnDetect.HotFontUnderline = true;
			this.btnDetect.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnDetect.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnDetect.Name = "btnDetect";
			this.btnDetect.Text = "Auto Detect Display";
			this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
			// 
			// btnConfigure
			// 
			this.btnConfigure.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnConfigure.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnConfigure.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnConfigure.HotFontUnderline = true;
			this.btnConfigure.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnConfigure.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnConfigure.Name = "btnConfigure";
			this.btnConfigure.Text = "Configure Display Defaults";
			this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
			// 
			// btnTouch
			// 
			this.btnTouch.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnTouch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnTouch.ForeColor = System.Drawing.Color.FromArgb(((byte)(33)), ((byte)(93)), ((byte)(198)));
			this.btnTouch.HotFontUnderline = true;
			this.btnTouch.HotForeColor = System.Drawing.Color.FromArgb(((byte)(66)), ((byte)(142)), ((byte)(255)));
			this.btnTouch.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.btnTouch.Name = "btnTouch";
			this.btnTouch.Text = "Touch";
			this.btnTouch.Click += new System.EventHandler(this.btnTouch_Click);
			// 
			// expandableSplitter1
			// 
			this.expandableSplitter1.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
			this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelItemBackground;
			this.expandableSplitter1.ExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.GripDarkColor = System.Drawing.SystemColors.ControlText;
			this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((byte)(252)), ((byte)(252)), ((byte)(252)));
			this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((byte)(163)), ((byte)(209)), ((byte)(255)));
			this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((byte)(234)), ((byte)(244)), ((byte)(255)));
			this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSelectedBackground2;
			this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemSelectedBackground;
			this.expandableSplitter1.HotExpandFillColor = System.Drawing.SystemColors.ControlDarkDark;
			this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
			this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.expandableSplitter1.HotGripDarkColor = System.Drawing.SystemColors.ControlDarkDark;
			this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((byte)(252)), ((byte)(252)), ((byte)(252)));
			this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.expandableSplitter1.Location = new System.Drawing.Point(160, 0);
			this.expandableSplitter1.Name = "expandableSplitter1";
			this.expandableSplitter1.Size = new System.Drawing.Size(3, 796);
			this.expandableSplitter1.TabIndex = 1;
			this.expandableSplitter1.TabStop = false;
			// 
			// comboFont
			// 
			this.comboFont.ComboWidth = 96;
			this.comboFont.Enabled = false;
			this.comboFont.FontCombo = true;
			this.comboFont.ItemHeight = 12;
			this.comboFont.Name = "comboFont";
			// 
			// comboBoxItem1
			// 
			this.comboBoxItem1.ComboWidth = 96;
			this.comboBoxItem1.Enabled = false;
			this.comboBoxItem1.FontCombo = true;
			this.comboBoxItem1.ItemHeight = 12;
			this.comboBoxItem1.Name = "comboBoxItem1";
			// 
			// comboBoxItem3
			// 
			this.comboBoxItem3.ComboWidth = 96;
			this.comboBoxItem3.Enabled = false;
			this.comboBoxItem3.FontCombo = true;
			this.comboBoxItem3.ItemHeight = 12;
			this.comboBoxItem3.Name = "comboBoxItem3";
			// 
			// comboBoxItem4
			// 
			this.comboBoxItem4.ComboWidth = 96;
			this.comboBoxItem4.Enabled = false;
			this.comboBoxItem4.FontCombo = true;
			this.comboBoxItem4.ItemHeight = 12;
			this.comboBoxItem4.Name = "comboBoxItem4";
			// 
			// comboBoxItem5
			// 
			this.comboBoxItem5.ComboWidth = 96;
			this.comboBoxItem5.Enabled = false;
			this.comboBoxItem5.FontCombo = true;
			this.comboBoxItem5.ItemHeight = 12;
			this.comboBoxItem5.Name = "comboBoxItem5";
			// 
			// comboBoxItem6
			// 
			this.comboBoxItem6.ComboWidth = 96;
			this.comboBoxItem6.Enabled = false;
			this.comboBoxItem6.FontCombo = true;
			this.comboBoxItem6.ItemHeight = 12;
			this.comboBoxItem6.Name = "comboBoxItem6";
			// 
			// comboBoxItem7
			// 
			this.comboBoxItem7.ComboWidth = 96;
			this.comboBoxItem7.Enabled = false;
			this.comboBoxItem7.FontCombo = true;
			this.comboBoxItem7.ItemHeight = 12;
			this.comboBoxItem7.Name = "comboBoxItem7";
			// 
			// pnlHost
			// 
			this.pnlHost.CanvasColor = System.Drawing.SystemColors.Control;
			this.pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHost.Location = new System.Drawing.Point(163, 0);
			this.pnlHost.Name = "pnlHost";
			this.pnlHost.Size = new System.Drawing.Size(562, 796);
			this.pnlHost.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlHost.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.pnlHost.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
			this.pnlHost.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
			this.pnlHost.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
			this.pnlHost.Style.GradientAngle = 90;
			this.pnlHost.TabIndex = 2;
			// 
			// labelItem4
			// 
			this.labelItem4.BackColor = System.Drawing.Color.Empty;
			this.labelItem4.BorderType = DevComponents.DotNetBar.eBorderType.None;
			this.labelItem4.DividerStyle = false;
			this.labelItem4.Font = null;
			this.labelItem4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelItem4.Name = "labelItem4";
			this.labelItem4.PaddingBottom = 0;
			this.labelItem4.PaddingLeft = 0;
			this.labelItem4.PaddingRight = 0;
			this.labelItem4.PaddingTop = 0;
			this.labelItem4.SingleLineColor = System.Drawing.SystemColors.ControlDark;
			this.labelItem4.Text = "Speed";
			this.labelItem4.TextAlignment = System.Drawing.StringAlignment.Near;
			this.labelItem4.TextLineAlignment = System.Drawing.StringAlignment.Center;
			this.labelItem4.ThemeAware = true;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(725, 796);
			this.Controls.Add(this.pnlHost);
			this.Controls.Add(this.expandableSplitter1);
			this.Controls.Add(this.explorerBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.Text = "AllaNix";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.Form1_Load);
			((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

      private void Form1_Load(object sender, System.EventArgs e)
      {
         System.Reflection.AssemblyName a = System.Reflection.Assembly.GetEntryAssembly().GetName();
         System.Version v = a.Version;
         // Builds the title from the entry assembly's version, so version 1.4.27 gives "BRANOTIA#
         // 1.4.27"; the revision part is not shown.
         this.Text = String.Format("BRANOTIA# {0}.{1}.{2}", v.Major, v.Minor, v.Build);

         // Display.xml must sit beside the executable. If it is missing or fails to deserialize,
         // an error box is shown and the application exits, because every display lookup depends
         // on _DisplayList.
         string file = Application.StartupPath + Path.DirectorySeparatorChar + @"Display.xml";
         if ( File.Exists ( file ) )
         {
            try
            {
               XmlSerializer ser = new XmlSerializer ( typeof ( displays ) );
               using ( FileStream fs = File.OpenRead ( file ) )
                  _DisplayList = ( displays ) ser.Deserialize ( fs );
               // Clears the designer's entries so the list holds only descriptions from the file,
               // sorted alphabetically. CurrentDisplay matches the selected text against
               // description and returns the first hit, so a duplicate description always resolves
               // to the earlier record.
               cboDisplayType.Items.Clear();
               System.Collections.Generic.List<string> dname = new System.Collections.Generic.List<string>();

               for ( int i = 0; i < _DisplayList.Items.Length; i++ )
               {
                  dname.Add ( _DisplayList.Items[i].description );
               }
               dname.Sort();
               for ( int i = 0; i < dname.Count; i++ )
               {
                  cboDisplayType.Items.Add ( dname[i] );
               }
            }
            catch
            {
               MessageBox.Show ( "Error loading Display.xml ", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
               Application.Exit();
               return;
            }
         }
         else
         {
            MessageBox.Show ( "Display.xml not found", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
            Application.Exit();
            return;
         }

         FillPortList();
         FillSpeedList();
         // cboRev still holds the designer items "1.x" and "2.0" here, so index 1 is "2.0".
         // cboRev_Click then sets button enablement from whatever Revision resolves to for that
         // text.
         cboRev.SelectedIndex = 1;
         cboDisplayType.SelectedIndex = 0;
         cboRev_Click ( null, null );

         // Saved values are applied in order inside a try with an empty catch. If one assignment
         // throws, for example a saved protocol index outside the two items, the assignments after
         // it are skipped, but startup continues.
         try
         {
            cboPort.SelectedItem = allanix.Properties.Settings.Default.LastCom;
            cboSpeed.SelectedItem = allanix.Properties.Settings.Default.LastBaud;
            cboDisplayType.SelectedItem = allanix.Properties.Settings.Default.LastModule;
            cboI2C.SelectedIndex = allanix.Properties.Settings.Default.Protocol;
            // Shows the RS232/I2C selector only when the Production setting is true.
            lblProt.Visible = allanix.Properties.Settings.Default.Production;
            cboI2C.Visible = allanix.Properties.Settings.Default.Production;
         }
         catch { }

         // Hide certain panels if we are a production version
         if ( allanix.Properties.Settings.Default.Production )
         {
            // Production mode collapses the Fonts, Bitmaps and Drawing groups.
            explorerBarGroupItem1.Expanded = false;
            explorerBarGroupItem4.Expanded = false;
            explorerBarGroupItem6.Expanded = false;
         }


      }

      private void FillSpeedList()
      {
         cboSpeed.Items.Add ( "9600" );
         cboSpeed.Items.Add ( "19200" );
         cboSpeed.Items.Add ( "57600" );
         cboSpeed.Items.Add ( "76800" );
         cboSpeed.Items.Add ( "115200" );
         // Index 1 selects "19200", the same value Speed falls back to when nothing is selected.
         // The items are strings, so the Speed setter selects by the invariant-culture text of the
         // number.
         cboSpeed.SelectedIndex = 1;
      }

      /// <summary>
      /// Rebuilds the list from SerialScan.GetPorts and selects the first port. With no ports,
      /// SelectedIndex stays -1 and Port reports "Unknown".
      /// </summary>
      private void FillPortList()
      {
         cboPort.Items.Clear();
         string[] ports = SerialScan.GetPorts();
         for ( int i = 0; i < ports.Length; i++ )
         {
            cboPort.Items.Add ( ports[i] );
         }
         if ( cboPort.Items.Count > 0 )
         {
            cboPort.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Replaces the content of pnlHost with a new instance of panelType built through its
      /// parameterless constructor. Parameter is stored in Tag before the control is added, so the
      /// panel can read it in PostInit. The cursor is reset to Arrow before PostInit runs.
      /// </summary>
      private void AddPanel ( string name, Type panelType, object Parameter )
      {
         this.Cursor = Cursors.WaitCursor;
         DisposePanels();
         pnlHost.Controls.Clear();
         Control c = null;
         if ( panelType == typeof(AllaNix.Panels.GenerateFont) )
         {
            c = new AllaNix.Panels.GenerateFont();
         }
         else
         {
            c = ( Control ) Activator.CreateInstance ( panelType );
         }

         c.Tag = Parameter;
         pnlHost.Controls.Add ( c );
         c.Dock = DockStyle.Fill;
         this.Cursor = Cursors.Arrow;
         // PostInit is called only after the control is hosted and docked to fill, so the panel
         // already has its parent and final size.
         allanix.Panels.IPostCreate pc = c as allanix.Panels.IPostCreate;
         if ( pc != null )
         {
            pc.PostInit();
         }
      }

      private void DisposePanels()
      {
         if ( pnlHost.Controls != null )
         {
            for ( int i = 0; i < pnlHost.Controls.Count; i++ )
            {
            }
         }
      }

      /// <summary>
      /// Overload for panels that need no Tag; they receive null.
      /// </summary>
      private void AddPanel ( string name, Type panelType )
      {
         AddPanel ( name, panelType, null );
      }
      

      /// <summary>
      /// The font generate and modify panels get no Tag; every other panel opened from this form
      /// receives the form itself.
      /// </summary>
      private void btnGenerateFont_Click ( object sender, System.EventArgs e )
      {
         AddPanel ( "Generate Font", typeof ( Panels.GenerateFont ) );
      }

      private void btnEditFont_Click(object sender, EventArgs e)
      {
         AddPanel("Modify font", typeof(Panels.ModifyFont));
      }

      private void btnUploadFont_Click(object sender, EventArgs e)
      {
         AddPanel("Upload Font", typeof(Panels.UploadFont),this);
      }

      private void buttonItem7_Click(object sender, EventArgs e)
      {
         AddPanel("Upload Bitmap", typeof(Panels.UploadImage), this);

      }

      private void buttonItemAnimate_Click(object sender, EventArgs e)
      {
          AddPanel("Upload Animation", typeof(Panels.AnimationGrid), this);
      }

      private void btnConfigure_Click(object sender, EventArgs e)
      {
         AddPanel("Defaults", typeof(Panels.Configuration), this);
      }

      private void btnGraphics_Click(object sender, EventArgs e)
      {
         AddPanel("Drawing", typeof(Panels.Drawing), this);
      }

      private void btnDrawText_Click(object sender, EventArgs e)
      {
         AddPanel("DrawingText", typeof(Panels.DrawingText), this);
      }

      #region IComminfo Members

      /// <summary>
      /// Returns the selected port name, or the literal "Unknown" when nothing is selected.
      /// </summary>
      public string Port
      {
         get 
         {
            if ( cboPort.SelectedIndex != -1 )
               return cboPort.SelectedItem.ToString();
            else
               return "Unknown";
         }
      }

      /// <summary>
      /// Parses the selected text with invariant culture, so "57600" gives 57600; with no selection
      /// it returns 19200. The setter selects the matching string, so 115200 selects "115200".
      /// </summary>
      public int Speed
      {
         get 
         {
            if ( cboSpeed.SelectedIndex != -1 )
               return int.Parse ( cboSpeed.SelectedItem.ToString(), System.Globalization.CultureInfo.InvariantCulture );
            else
               return 19200;
         }
         set { cboSpeed.SelectedItem = value.ToString ( System.Globalization.CultureInfo.InvariantCulture ); }
      }
      
      #endregion

      /// <summary>
      /// Creates a driver for the chosen bus through GLKFactory, opens the selected port at the
      /// selected speed and purges the module's memory. The using block disposes the driver even
      /// when Open or PurgeMemory throws.
      /// </summary>
      private void WipeModule()
      {
         IComminfo ci = this;
         try
         {
            using ( Glk glk = GLKFactory.BuildGLK ( ci.I2C ) )
            {
               glk.Open ( ci.Port, ( uint ) ci.Speed );
               glk.PurgeMemory();
            }
         }
         catch ( System.IO.FileNotFoundException )
         {
            // A FileNotFoundException is reported as a failure to open the port. Any other
            // exception is shown with its full text.
            MessageBox.Show ( "Unable to open port " + ci.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
         }
         catch ( Exception ex )
         {
            MessageBox.Show ( "Error communicating with display: " + ex.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
         }
      }

      /// <summary>
      /// Width is stored as text in the XML and parsed here, for example "240" gives 240. Returns
      /// -1 when no display record matches the selection.
      /// </summary>
      public int LcdWidth
      {
         get { return CurrentDisplay == null ? -1 : int.Parse ( CurrentDisplay.width ); }
      }

      public int LcdHeight
      {
         get { return CurrentDisplay == null ? -1 : int.Parse ( CurrentDisplay.height ); }
      }

      public bool I2C
      {
         // Compares by reference against the I2C combo item, so the result is true only when that
         // exact item is selected.
         get { return cboI2C.SelectedItem == cbiI2c; }
      }

      /// <summary>
      /// Searched linearly on every access, and returns null when nothing is selected or no
      /// description matches. The setter selects by description and then rebuilds the PCB revision
      /// list.
      /// </summary>
      private displaysDisplay CurrentDisplay
      {
         get
         {
            if ( cboDisplayType.SelectedItem != null )
            {
               for ( int i = 0; i < _DisplayList.Items.Length; i++ )
               {
                  if ( cboDisplayType.SelectedItem.ToString() == _DisplayList.Items[i].description )
                  {
                     return _DisplayList.Items[i];
                  }
               }
            }
            return null;
         }
         set
         {
            cboDisplayType.SelectedItem = value.description;
            RefreshPCBList();
         }
      }

      /// <summary>
      /// Returns null when there is no current display, no selected revision, or no pcb entry whose
      /// revision text equals the selected item.
      /// </summary>
      private displaysDisplayPcb CurrentPcb
      {
         get 
         {
            if ( CurrentDisplay == null )
               return null;

            if ( cboRev.SelectedItem == null )
               return null;

            for ( int i = 0; i < CurrentDisplay.pcb.Length; i++ )
            {
               if ( cboRev.SelectedItem.ToString() == CurrentDisplay.pcb[i].revision )
               {
                  return CurrentDisplay.pcb[i];
               }
            }
            return null;
         }
      }

      public bool TriColor
      {
         // Case-insensitive match on "true". A missing attribute or no current display gives
         // false.
         get { return CurrentDisplay == null ? false : CurrentDisplay.triColor == null ? false : CurrentDisplay.triColor.ToLower() == "true"; }
      }

      /// <summary>
      /// Maps the PCB's protocol string to the driver enum, for example "8.3" gives rev83.
      /// Unrecognised strings, and a missing PCB, fall back to rev1X.
      /// </summary>
      public GlkDriver.ProtocolRev Revision
      {
         get 
         {
            if ( CurrentPcb != null )
            {
               switch ( CurrentPcb.protocol.ToLower() )
               {
                  case "1.0":     return GlkDriver.ProtocolRev.rev1X;
                  case "2.0":     return GlkDriver.ProtocolRev.rev20;
                  case "8.1":     return GlkDriver.ProtocolRev.rev81;
                  case "8.3":     return GlkDriver.ProtocolRev.rev83;
                  case "8.4":     return GlkDriver.ProtocolRev.rev84;
                  case "8.5":     return GlkDriver.ProtocolRev.rev85;
                  default:
                     return GlkDriver.ProtocolRev.rev1X;
               }
            }
            return GlkDriver.ProtocolRev.rev1X;
         }
      }

      private void buttonItem1_Click(object sender, EventArgs e)
      {
         AddPanel("DownloadFileSystem", typeof(Panels.DownloadFileSystem), this); 
      }

      private void buttonItem2_Click(object sender, EventArgs e)
      {
         AddPanel("UploadFileSystem", typeof(Panels.UploadFileSystem), this); 
      }

      /// <summary>
      /// Gates the file system, scripting and animation buttons by comparing ProtocolRev values
      /// numerically. These thresholds therefore follow the order of the enum's underlying values.
      /// </summary>
      private void cboRev_Click(object sender, EventArgs e)
      {
         btnDownloadFS.Enabled = Revision >= GlkDriver.ProtocolRev.rev20;
         btnUploadFS.Enabled = Revision >= GlkDriver.ProtocolRev.rev20;
         btnScriptEdit.Enabled = Revision >= GlkDriver.ProtocolRev.rev85;
         btnScriptUpload.Enabled = Revision >= GlkDriver.ProtocolRev.rev85;
         buttonItemAnimate.Enabled = Revision >= GlkDriver.ProtocolRev.rev83;
      }

      private void buttonItem1_Click_1(object sender, EventArgs e)
      {
         // Memory is wiped only if the user confirms with OK.
         if ( MessageBox.Show ( "Are you really sure you want to clear display memory?\nAll stored bitmaps and fonts will be lost!", "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Error ) == DialogResult.OK )
         {
            WipeModule();
         }
      }

      /// <summary>
      /// Lists the current display's PCB revisions in file order and selects the last one.
      /// </summary>
      private void RefreshPCBList()
      {
         cboRev.Items.Clear();
         if ( CurrentDisplay != null )
         {
            for ( int i = 0; i < CurrentDisplay.pcb.Length; i++ )
            {
               cboRev.Items.Add ( CurrentDisplay.pcb[i].revision );
            }
            if ( CurrentDisplay.pcb.Length > 0 )
            {
               cboRev.SelectedIndex = cboRev.Items.Count - 1;
            }
         }
      }

      private void cboDisplayType_Click(object sender, EventArgs e)
      {
         RefreshPCBList();
      }

      private void btnDetect_Click(object sender, EventArgs e)
      {
         // Runs the detection dialog and acts only when it returns OK with a display found. It
         // first refreshes the port list so the detected port name can be selected.
         AutoDetect.AutoDetectForm frm = new AutoDetect.AutoDetectForm();
         if ( frm.RunDetect ( this ) == DialogResult.OK )
         {
            if ( frm.SelectedDisplay != null )
            {
                FillPortList();
               this.cboPort.SelectedItem = frm.SelectedDisplay.port_name;

               foreach ( displaysDisplay dd in _DisplayList.Items )
               {
                  // Builds the id as "0x" plus the module number in lowercase hex, so module 26
                  // gives "0x1a"; ids in Display.xml must be written in that form to match. The
                  // loop has no break, so if several records match, the last one wins.
                  if ( dd.id == "0x" + frm.SelectedDisplay.Module.ToString ( "x" ) )
                  {
                     CurrentDisplay = dd;

                     int selitem = -1;
                     // Keeps the last pcb index whose modulerev does not exceed the reported
                     // firmware version. For example, with modulerevs 0x10 and 0x20 and version
                     // 0x18, index 0 is chosen; if every modulerev is higher, the revision
                     // selection is left unchanged.
                     for ( int i = 0; i < dd.pcb.Length; i++ )
                     {
                        // Substring(2) strips the "0x" prefix, and HexNumber then parses the rest,
                        // so "1F" gives 31.
                        int modrev = int.Parse ( dd.pcb[i].modulerev.Substring(2), System.Globalization.NumberStyles.HexNumber );
                        if ( frm.SelectedDisplay.Version >= modrev )
                        {
                           selitem = i;
                        }
                     }
                     if ( selitem != -1 )
                     {
                        cboRev.SelectedItem = dd.pcb[selitem].revision;
                     }
                  }
               }
               // Selects the detected baud rate by its decimal text, which matches an entry only
               // if it is one of the listed speeds.
               cboSpeed.SelectedItem = frm.SelectedDisplay.Baudrate.ToString();
            }
         }
      }

      private void btnScriptUpload_Click(object sender, EventArgs e)
      {
         AddPanel("UploadScript", typeof(Panels.UploadScript), this); 
      }

      private void btnScriptEdit_Click(object sender, EventArgs e)
      {
          AddPanel("Scripting 3.0", typeof(Panels.ScriptPanel), this); 
      }

      /// <summary>
      /// Port, speed and module are saved only when selected. The protocol index is saved as it
      /// stands, which can be -1.
      /// </summary>
      private void MainForm_FormClosing ( object sender, FormClosingEventArgs e )
      {
         if ( cboPort.SelectedItem != null )
            allanix.Properties.Settings.Default.LastCom = cboPort.SelectedItem.ToString();
         if ( cboSpeed.SelectedItem != null )
            allanix.Properties.Settings.Default.LastBaud = cboSpeed.SelectedItem.ToString();
         if ( cboDisplayType.SelectedItem != null )
            allanix.Properties.Settings.Default.LastModule = cboDisplayType.SelectedItem.ToString();
         allanix.Properties.Settings.Default.Protocol = cboI2C.SelectedIndex;
         allanix.Properties.Settings.Default.Save();

      }

      private void btnTouch_Click ( object sender, EventArgs e )
      {
         // The touch panel receives this form as its Tag, like the other device-facing panels.
         AddPanel ( "Touch", typeof ( allanix.Panels.Touch.TouchControl ), this );
      }

      private void cboPort_Click(object sender, EventArgs e)
      {
      }
   }
}
