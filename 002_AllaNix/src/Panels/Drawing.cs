/*
 * Sends graphics, bar-graph and bitmap commands to a graphic display through GlkDriver from a
 * WinForms user control. Each button's Click handler calls one private method. That method reads
 * the IComminfo held in the control's Tag, builds a Glk with GLKFactory using the I2C flag, opens
 * the port at the configured speed, sends one command and disposes the connection when its using
 * block ends. Coordinates come from the x1, y1, x2 and y2 spinners, and the colour comes from the
 * Black/White radio pair. Tag must hold an IComminfo before the control is entered or any button
 * is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GlkDriver;

namespace AllaNix.Panels
{
    /// <summary>
    /// Holds no connection between clicks; every command opens and closes its own Glk, so port
    /// settings changed in Tag apply to the next click.
    /// </summary>
    public class Drawing : System.Windows.Forms.UserControl
    {
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx lblBacklight;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.PanelEx panelEx4;
        private System.Windows.Forms.RadioButton radioButton2;
        private DevComponents.DotNetBar.PanelEx pnlDrawLine;
        private DevComponents.DotNetBar.PanelEx pnlDrawRect;
        private DevComponents.DotNetBar.PanelEx pnlDrawPixel;
        private DevComponents.DotNetBar.PanelEx pnlConLine;
        private DevComponents.DotNetBar.PanelEx pnlFillrect;
        private DevComponents.DotNetBar.PanelEx pnlClear;
        private DevComponents.DotNetBar.PanelEx panelEx10;
        private System.Windows.Forms.RadioButton rbBlack;
        private System.Windows.Forms.NumericUpDown x1;
        private System.Windows.Forms.NumericUpDown x2;
        private System.Windows.Forms.NumericUpDown y1;
        private System.Windows.Forms.NumericUpDown y2;
        private DevComponents.DotNetBar.PanelEx panelEx5;
        private DevComponents.DotNetBar.PanelEx panelEx7;
        private System.Windows.Forms.NumericUpDown barID;
        private DevComponents.DotNetBar.PanelEx pnlDefineBar;
        private DevComponents.DotNetBar.PanelEx panelEx8;
        private System.Windows.Forms.ComboBox cboDirection;
        private System.Windows.Forms.NumericUpDown BarValue;
        private DevComponents.DotNetBar.PanelEx pnlSetValue;
        private DevComponents.DotNetBar.PanelEx panelEx6;
        private System.Windows.Forms.NumericUpDown BitmapID;
        private DevComponents.DotNetBar.PanelEx pnlBitmap;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Drawing()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Without this, SelectedIndex starts at -1 and DefineBar would cast -1 to BarType; the
            // cast maps list position straight to a BarType value, so reordering the items changes
            // the type sent.
            cboDirection.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.cboDirection = new System.Windows.Forms.ComboBox();
            this.pnlDrawLine = new DevComponents.DotNetBar.PanelEx();
            this.rbBlack = new System.Windows.Forms.RadioButton();
            this.x1 = new System.Windows.Forms.NumericUpDown();
            this.lblBacklight = new DevComponents.DotNetBar.PanelEx();
            this.x2 = new System.Windows.Forms.NumericUpDown();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.y1 = new System.Windows.Forms.NumericUpDown();
            this.y2 = new System.Windows.Forms.NumericUpDown();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.pnlDrawRect = new DevComponents.DotNetBar.PanelEx();
            this.pnlDrawPixel = new DevComponents.DotNetBar.PanelEx();
            this.pnlConLine = new DevComponents.DotNetBar.PanelEx();
            this.pnlFillrect = new DevComponents.DotNetBar.PanelEx();
            this.pnlClear = new DevComponents.DotNetBar.PanelEx();
            this.panelEx10 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx7 = new DevComponents.DotNetBar.PanelEx();
            this.barID = new System.Windows.Forms.NumericUpDown();
            this.pnlDefineBar = new DevComponents.DotNetBar.PanelEx();
            this.panelEx8 = new DevComponents.DotNetBar.PanelEx();
            this.BarValue = new System.Windows.Forms.NumericUpDown();
            this.pnlSetValue = new DevComponents.DotNetBar.PanelEx();
            this.panelEx6 = new DevComponents.DotNetBar.PanelEx();
            this.BitmapID = new System.Windows.Forms.NumericUpDown();
            this.pnlBitmap = new DevComponents.DotNetBar.PanelEx();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.x1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.x2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.y2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BitmapID)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.cboDirection);
            this.panelEx1.Controls.Add(this.pnlDrawLine);
            this.panelEx1.Controls.Add(this.rbBlack);
            this.panelEx1.Controls.Add(this.x1);
            this.panelEx1.Controls.Add(this.lblBacklight);
            this.panelEx1.Controls.Add(this.x2);
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.y1);
            this.panelEx1.Controls.Add(this.y2);
            this.panelEx1.Controls.Add(this.panelEx3);
            this.panelEx1.Controls.Add(this.panelEx4);
            this.panelEx1.Controls.Add(this.radioButton2);
            this.panelEx1.Controls.Add(this.pnlDrawRect);
            this.panelEx1.Controls.Add(this.pnlDrawPixel);
            this.panelEx1.Controls.Add(this.pnlConLine);
            this.panelEx1.Controls.Add(this.pnlFillrect);
            this.panelEx1.Controls.Add(this.pnlClear);
            this.panelEx1.Controls.Add(this.panelEx10);
            this.panelEx1.Controls.Add(this.panelEx5);
            this.panelEx1.Controls.Add(this.panelEx7);
            this.panelEx1.Controls.Add(this.barID);
            this.panelEx1.Controls.Add(this.pnlDefineBar);
            this.panelEx1.Controls.Add(this.panelEx8);
            this.panelEx1.Controls.Add(this.BarValue);
            this.panelEx1.Controls.Add(this.pnlSetValue);
            this.panelEx1.Controls.Add(this.panelEx6);
            this.panelEx1.Controls.Add(this.BitmapID);
            this.panelEx1.Controls.Add(this.pnlBitmap);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(520, 352);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // cboDirection
            // 
            this.cboDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDirection.Items.AddRange(new object[] {
            "BottomToTop",
            "LeftToRight",
            "TopToBottom",
            "RightToLeft"});
            this.cboDirection.Location = new System.Drawing.Point(240, 192);
            this.cboDirection.Name = "cboDirection";
            this.cboDirection.Size = new System.Drawing.Size(121, 21);
            this.cboDirection.TabIndex = 12;
            // 
            // pnlDrawLine
            // 
            this.pnlDrawLine.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrawLine.Location = new System.Drawing.Point(8, 96);
            this.pnlDrawLine.Name = "pnlDrawLine";
            this.pnlDrawLine.Size = new System.Drawing.Size(112, 24);
            this.pnlDrawLine.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawLine.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDrawLine.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlDrawLine.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlDrawLine.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrawLine.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDrawLine.Style.GradientAngle = 90;
            this.pnlDrawLine.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawLine.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlDrawLine.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlDrawLine.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlDrawLine.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlDrawLine.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawLine.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlDrawLine.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlDrawLine.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlDrawLine.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlDrawLine.TabIndex = 6;
            this.pnlDrawLine.TabStop = true;
            this.pnlDrawLine.Text = "Draw Line";
            this.pnlDrawLine.Click += new System.EventHandler(this.pnlDrawLine_Click);
            // 
            // rbBlack
            // 
            this.rbBlack.BackColor = System.Drawing.Color.Transparent;
            this.rbBlack.Checked = true;
            this.rbBlack.Location = new System.Drawing.Point(304, 40);
            this.rbBlack.Name = "rbBlack";
            this.rbBlack.Size = new System.Drawing.Size(56, 24);
            this.rbBlack.TabIndex = 4;
            this.rbBlack.TabStop = true;
            this.rbBlack.Text = "Black";
            this.rbBlack.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.rbBlack.UseVisualStyleBackColor = false;
            // 
            // x1
            // 
            this.x1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x1.Location = new System.Drawing.Point(48, 40);
            this.x1.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.x1.Name = "x1";
            this.x1.Size = new System.Drawing.Size(48, 20);
            this.x1.TabIndex = 0;
            this.x1.Leave += new System.EventHandler(this.updown_Leave);
            this.x1.Enter += new System.EventHandler(this.updown_enter);
            // 
            // lblBacklight
            // 
            this.lblBacklight.CanvasColor = System.Drawing.SystemColors.Control;
            this.lblBacklight.Location = new System.Drawing.Point(8, 40);
            this.lblBacklight.Name = "lblBacklight";
            this.lblBacklight.Size = new System.Drawing.Size(32, 20);
            this.lblBacklight.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.lblBacklight.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.lblBacklight.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.lblBacklight.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.lblBacklight.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.lblBacklight.Style.GradientAngle = 90;
            this.lblBacklight.TabIndex = 1;
            this.lblBacklight.Text = "X1";
            // 
            // x2
            // 
            this.x2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.x2.Location = new System.Drawing.Point(48, 64);
            this.x2.Maximum = new decimal(new int[] {
            239,
            0,
            0,
            0});
            this.x2.Name = "x2";
            this.x2.Size = new System.Drawing.Size(48, 20);
            this.x2.TabIndex = 2;
            this.x2.Leave += new System.EventHandler(this.updown_Leave);
            this.x2.Enter += new System.EventHandler(this.updown_enter);
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.Location = new System.Drawing.Point(8, 64);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(32, 20);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            this.panelEx2.Text = "X2";
            // 
            // y1
            // 
            this.y1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.y1.Location = new System.Drawing.Point(152, 40);
            this.y1.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.y1.Name = "y1";
            this.y1.Size = new System.Drawing.Size(48, 20);
            this.y1.TabIndex = 1;
            this.y1.Leave += new System.EventHandler(this.updown_Leave);
            this.y1.Enter += new System.EventHandler(this.updown_enter);
            // 
            // y2
            // 
            this.y2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.y2.Location = new System.Drawing.Point(152, 64);
            this.y2.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this.y2.Name = "y2";
            this.y2.Size = new System.Drawing.Size(48, 20);
            this.y2.TabIndex = 3;
            this.y2.Leave += new System.EventHandler(this.updown_Leave);
            this.y2.Enter += new System.EventHandler(this.updown_enter);
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.Location = new System.Drawing.Point(112, 64);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(32, 20);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx3.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 1;
            this.panelEx3.Text = "Y2";
            // 
            // panelEx4
            // 
            this.panelEx4.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx4.Location = new System.Drawing.Point(112, 40);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Size = new System.Drawing.Size(32, 20);
            this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx4.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx4.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx4.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx4.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx4.Style.GradientAngle = 90;
            this.panelEx4.TabIndex = 1;
            this.panelEx4.Text = "Y1";
            // 
            // radioButton2
            // 
            this.radioButton2.BackColor = System.Drawing.Color.Transparent;
            this.radioButton2.Location = new System.Drawing.Point(304, 72);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(56, 24);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "White";
            this.radioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.radioButton2.UseVisualStyleBackColor = false;
            // 
            // pnlDrawRect
            // 
            this.pnlDrawRect.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrawRect.Location = new System.Drawing.Point(128, 96);
            this.pnlDrawRect.Name = "pnlDrawRect";
            this.pnlDrawRect.Size = new System.Drawing.Size(112, 24);
            this.pnlDrawRect.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawRect.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDrawRect.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlDrawRect.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlDrawRect.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrawRect.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDrawRect.Style.GradientAngle = 90;
            this.pnlDrawRect.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawRect.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlDrawRect.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlDrawRect.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlDrawRect.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlDrawRect.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawRect.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlDrawRect.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlDrawRect.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlDrawRect.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlDrawRect.TabIndex = 7;
            this.pnlDrawRect.TabStop = true;
            this.pnlDrawRect.Text = "Draw Rect";
            this.pnlDrawRect.Click += new System.EventHandler(this.pnlDrawRect_Click);
            // 
            // pnlDrawPixel
            // 
            this.pnlDrawPixel.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDrawPixel.Location = new System.Drawing.Point(248, 96);
            this.pnlDrawPixel.Name = "pnlDrawPixel";
            this.pnlDrawPixel.Size = new System.Drawing.Size(112, 24);
            this.pnlDrawPixel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawPixel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDrawPixel.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlDrawPixel.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlDrawPixel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDrawPixel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDrawPixel.Style.GradientAngle = 90;
            this.pnlDrawPixel.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawPixel.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlDrawPixel.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlDrawPixel.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlDrawPixel.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlDrawPixel.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDrawPixel.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlDrawPixel.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlDrawPixel.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlDrawPixel.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlDrawPixel.TabIndex = 8;
            this.pnlDrawPixel.TabStop = true;
            this.pnlDrawPixel.Text = "Draw Pixel (X1,Y1)";
            this.pnlDrawPixel.Click += new System.EventHandler(this.pnlDrawPixel_Click);
            // 
            // pnlConLine
            // 
            this.pnlConLine.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlConLine.Location = new System.Drawing.Point(8, 128);
            this.pnlConLine.Name = "pnlConLine";
            this.pnlConLine.Size = new System.Drawing.Size(112, 24);
            this.pnlConLine.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConLine.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlConLine.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlConLine.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlConLine.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlConLine.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlConLine.Style.GradientAngle = 90;
            this.pnlConLine.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConLine.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlConLine.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlConLine.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlConLine.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlConLine.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlConLine.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlConLine.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlConLine.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlConLine.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlConLine.TabIndex = 9;
            this.pnlConLine.TabStop = true;
            this.pnlConLine.Text = "Continue line (x1,y1)";
            this.pnlConLine.Click += new System.EventHandler(this.pnlConLine_Click);
            // 
            // pnlFillrect
            // 
            this.pnlFillrect.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlFillrect.Location = new System.Drawing.Point(128, 128);
            this.pnlFillrect.Name = "pnlFillrect";
            this.pnlFillrect.Size = new System.Drawing.Size(112, 24);
            this.pnlFillrect.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFillrect.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlFillrect.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlFillrect.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlFillrect.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlFillrect.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlFillrect.Style.GradientAngle = 90;
            this.pnlFillrect.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFillrect.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlFillrect.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlFillrect.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlFillrect.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlFillrect.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlFillrect.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlFillrect.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlFillrect.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlFillrect.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlFillrect.TabIndex = 10;
            this.pnlFillrect.TabStop = true;
            this.pnlFillrect.Text = "Fill Rectangle";
            this.pnlFillrect.Click += new System.EventHandler(this.pnlFillrect_Click);
            // 
            // pnlClear
            // 
            this.pnlClear.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlClear.Location = new System.Drawing.Point(248, 128);
            this.pnlClear.Name = "pnlClear";
            this.pnlClear.Size = new System.Drawing.Size(112, 24);
            this.pnlClear.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlClear.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlClear.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlClear.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlClear.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlClear.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlClear.Style.GradientAngle = 90;
            this.pnlClear.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlClear.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlClear.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlClear.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlClear.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlClear.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlClear.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlClear.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlClear.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlClear.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlClear.TabIndex = 11;
            this.pnlClear.TabStop = true;
            this.pnlClear.Text = "Clear Screen";
            this.pnlClear.Click += new System.EventHandler(this.pnlClear_Click);
            // 
            // panelEx10
            // 
            this.panelEx10.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx10.Location = new System.Drawing.Point(208, 40);
            this.panelEx10.Name = "panelEx10";
            this.panelEx10.Size = new System.Drawing.Size(88, 20);
            this.panelEx10.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx10.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx10.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx10.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx10.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx10.Style.GradientAngle = 90;
            this.panelEx10.TabIndex = 1;
            this.panelEx10.Text = "Drawing Color";
            // 
            // panelEx5
            // 
            this.panelEx5.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx5.Location = new System.Drawing.Point(8, 8);
            this.panelEx5.Name = "panelEx5";
            this.panelEx5.Size = new System.Drawing.Size(352, 24);
            this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx5.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx5.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx5.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx5.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx5.Style.GradientAngle = 90;
            this.panelEx5.TabIndex = 11;
            this.panelEx5.TabStop = true;
            this.panelEx5.Text = "Graphics";
            // 
            // panelEx7
            // 
            this.panelEx7.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx7.Location = new System.Drawing.Point(8, 160);
            this.panelEx7.Name = "panelEx7";
            this.panelEx7.Size = new System.Drawing.Size(352, 24);
            this.panelEx7.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx7.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx7.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx7.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx7.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx7.Style.GradientAngle = 90;
            this.panelEx7.TabIndex = 11;
            this.panelEx7.TabStop = true;
            this.panelEx7.Text = "Bars";
            // 
            // barID
            // 
            this.barID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.barID.Location = new System.Drawing.Point(120, 192);
            this.barID.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.barID.Name = "barID";
            this.barID.Size = new System.Drawing.Size(47, 20);
            this.barID.TabIndex = 0;
            // 
            // pnlDefineBar
            // 
            this.pnlDefineBar.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlDefineBar.Location = new System.Drawing.Point(8, 192);
            this.pnlDefineBar.Name = "pnlDefineBar";
            this.pnlDefineBar.Size = new System.Drawing.Size(104, 20);
            this.pnlDefineBar.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDefineBar.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlDefineBar.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlDefineBar.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlDefineBar.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlDefineBar.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlDefineBar.Style.GradientAngle = 90;
            this.pnlDefineBar.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDefineBar.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlDefineBar.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlDefineBar.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlDefineBar.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlDefineBar.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlDefineBar.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlDefineBar.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlDefineBar.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlDefineBar.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlDefineBar.TabIndex = 6;
            this.pnlDefineBar.TabStop = true;
            this.pnlDefineBar.Text = "Define bar";
            this.pnlDefineBar.Click += new System.EventHandler(this.pnlDefineBar_Click);
            // 
            // panelEx8
            // 
            this.panelEx8.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx8.Location = new System.Drawing.Point(176, 192);
            this.panelEx8.Name = "panelEx8";
            this.panelEx8.Size = new System.Drawing.Size(56, 21);
            this.panelEx8.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx8.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.panelEx8.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.panelEx8.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx8.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx8.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx8.Style.GradientAngle = 90;
            this.panelEx8.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx8.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.panelEx8.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.panelEx8.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.panelEx8.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.panelEx8.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx8.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.panelEx8.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.panelEx8.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.panelEx8.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.panelEx8.TabIndex = 6;
            this.panelEx8.TabStop = true;
            this.panelEx8.Text = "Direction";
            // 
            // BarValue
            // 
            this.BarValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BarValue.Location = new System.Drawing.Point(120, 224);
            this.BarValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.BarValue.Name = "BarValue";
            this.BarValue.Size = new System.Drawing.Size(47, 20);
            this.BarValue.TabIndex = 0;
            // 
            // pnlSetValue
            // 
            this.pnlSetValue.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSetValue.Location = new System.Drawing.Point(8, 224);
            this.pnlSetValue.Name = "pnlSetValue";
            this.pnlSetValue.Size = new System.Drawing.Size(104, 20);
            this.pnlSetValue.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetValue.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlSetValue.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlSetValue.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlSetValue.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSetValue.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlSetValue.Style.GradientAngle = 90;
            this.pnlSetValue.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetValue.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlSetValue.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlSetValue.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlSetValue.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlSetValue.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSetValue.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlSetValue.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlSetValue.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlSetValue.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlSetValue.TabIndex = 6;
            this.pnlSetValue.TabStop = true;
            this.pnlSetValue.Text = "Set Value";
            this.pnlSetValue.Click += new System.EventHandler(this.pnlSetValue_Click);
            // 
            // panelEx6
            // 
            this.panelEx6.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx6.Location = new System.Drawing.Point(8, 256);
            this.panelEx6.Name = "panelEx6";
            this.panelEx6.Size = new System.Drawing.Size(352, 24);
            this.panelEx6.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx6.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx6.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx6.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx6.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx6.Style.GradientAngle = 90;
            this.panelEx6.TabIndex = 11;
            this.panelEx6.TabStop = true;
            this.panelEx6.Text = "Bitmaps";
            // 
            // BitmapID
            // 
            this.BitmapID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BitmapID.Location = new System.Drawing.Point(160, 288);
            this.BitmapID.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.BitmapID.Name = "BitmapID";
            this.BitmapID.Size = new System.Drawing.Size(47, 20);
            this.BitmapID.TabIndex = 0;
            this.BitmapID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BitmapID.ValueChanged += new System.EventHandler(this.BitmapID_ValueChanged);
            // 
            // pnlBitmap
            // 
            this.pnlBitmap.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlBitmap.Location = new System.Drawing.Point(8, 288);
            this.pnlBitmap.Name = "pnlBitmap";
            this.pnlBitmap.Size = new System.Drawing.Size(144, 20);
            this.pnlBitmap.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBitmap.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.pnlBitmap.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.pnlBitmap.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.pnlBitmap.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlBitmap.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.pnlBitmap.Style.GradientAngle = 90;
            this.pnlBitmap.StyleMouseDown.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBitmap.StyleMouseDown.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.pnlBitmap.StyleMouseDown.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.pnlBitmap.StyleMouseDown.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.pnlBitmap.StyleMouseDown.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedText;
            this.pnlBitmap.StyleMouseOver.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlBitmap.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground;
            this.pnlBitmap.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBackground2;
            this.pnlBitmap.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotBorder;
            this.pnlBitmap.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemHotText;
            this.pnlBitmap.TabIndex = 6;
            this.pnlBitmap.TabStop = true;
            this.pnlBitmap.Text = "Draw Bitmap at (x1,y1)";
            this.pnlBitmap.Click += new System.EventHandler(this.pnlBitmap_Click);
            // 
            // Drawing
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "Drawing";
            this.Size = new System.Drawing.Size(520, 352);
            this.Enter += new System.EventHandler(this.Drawing_Enter);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.x1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.x2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.y2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BarValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BitmapID)).EndInit();
            this.ResumeLayout(false);

        }
        
        #endregion

		/// <summary>
		/// Paints the whole screen in the opposite of the drawing colour, so with Black selected it
		/// fills White; on a 240x64 display the rectangle runs from (0,0) to (239,63).
		/// </summary>
		private void ClearScreen()
		{
			// Yields null when Tag is not an IComminfo; the first member access inside the try
			// then throws and the general handler reports it.
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				// The using block disposes the Glk even when Open or the command throws, so a
				// failed click does not leave the port held.
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
						glk.FillRectangle(0, 0, commInfo.LcdWidth - 1, commInfo.LcdHeight - 1,
							Color.White);
					else
						glk.FillRectangle(0, 0, commInfo.LcdWidth - 1, commInfo.LcdHeight - 1,
                            Color.Black);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				// A port that cannot be opened surfaces as FileNotFoundException; this catch must
				// stay before the general one, which C# requires for the more specific type.
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Sets the colour first so that the following line command draws in it, then draws from
		/// (x1,y1) to (x2,y2).
		/// </summary>
		private void DrawLine()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
						glk.SetColor(Color.Black);
					else
						glk.SetColor(Color.White);

					glk.DrawLine((int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Passes only the end point x1,y1; x2 and y2 are not read.
		/// </summary>
		private void ContinueLine()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
						glk.SetColor(Color.Black);
					else
						glk.SetColor(Color.White);

					glk.ContinueLine((int)x1.Value, (int)y1.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Registers bar number barID (0 to 15) with the chosen direction and the x1,y1,x2,y2
		/// rectangle taken from the same spinners the drawing commands use.
		/// </summary>
		private void DefineBar()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					glk.InitBarGraph((int)barID.Value, (BarType)cboDirection.SelectedIndex,
						(int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SetValue()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					// BarValue's 0 to 255 range keeps the decimal-to-byte cast from throwing
					// OverflowException.
					glk.SetBarValue((int)barID.Value, (byte)BarValue.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Passes the colour with the rectangle call instead of setting it beforehand with
		/// SetColor.
		/// </summary>
		private void DrawRectangle()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
  						glk.DrawRectangle((int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value, Color.Black);
					else
						glk.DrawRectangle((int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value, Color.White);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same colour rule as DrawRectangle, but the area is filled; unlike ClearScreen, Black
		/// fills black.
		/// </summary>
		private void FillRectangle()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
						glk.FillRectangle((int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value,
							Color.Black);
					else
						glk.FillRectangle((int)x1.Value, (int)y1.Value, (int)x2.Value, (int)y2.Value,
							Color.White);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void DrawPixel()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					if (rbBlack.Checked)
						glk.SetColor(Color.Black);
					else
						glk.SetColor(Color.White);

					glk.SetPixel((int)x1.Value, (int)y1.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void DrawBitmap()
		{
			IComminfo commInfo = Tag as IComminfo;

			try
			{
				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					// The coordinates are cast to byte; if Drawing_Enter raised the x maximum
					// above 255, a larger x1 throws OverflowException, which the general catch
					// reports.
					glk.DrawBitmap((int)BitmapID.Value, (byte)x1.Value, (byte)y1.Value);
				}
			}
			catch (System.IO.FileNotFoundException)
			{
				MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void panelEx3_Click(object sender, EventArgs e)
		{
		}

		private void pnlClear_Click(object sender, EventArgs e)
		{
			ClearScreen();
		}

		/// <summary>
		/// Clamps the spinner into its current Minimum and Maximum when focus leaves it, e.g. a
		/// value of 250 against a maximum of 239 becomes 239.
		/// </summary>
		private void updown_Leave(object sender, EventArgs e)
		{
			NumericUpDown updown = sender as NumericUpDown;

			if (updown != null)
			{
				if (updown.Value > updown.Maximum)
					updown.Value = updown.Maximum;
				if (updown.Value < updown.Minimum)
					updown.Value = updown.Minimum;
			}
		}

		/// <summary>
		/// Selects the spinner's text on entry so that typing replaces the old number rather than
		/// inserting into it.
		/// </summary>
		private void updown_enter(object sender, EventArgs e)
		{
			NumericUpDown updown = sender as NumericUpDown;

			if (updown != null)
				updown.Select(0, 99);		// Hack....set a large range to cover entire text. 
		}

		/// <summary>
		/// These Click handlers each forward to one command method, which owns the connection and
		/// error reporting.
		/// </summary>
		private void pnlDrawLine_Click(object sender, EventArgs e)
		{
			DrawLine();
		}

		private void pnlDrawRect_Click(object sender, EventArgs e)
		{
			DrawRectangle();
		}

		private void pnlFillrect_Click(object sender, EventArgs e)
		{
			FillRectangle();
		}

		private void pnlDrawPixel_Click(object sender, EventArgs e)
		{
			DrawPixel();
		}

		private void pnlConLine_Click(object sender, EventArgs e)
		{
			ContinueLine();
		}

		/// <summary>
		/// Runs each time focus enters the control and sizes the coordinate spinners to the display
		/// from Tag; for 128x64 the x maxima become 127 and the y maxima 63. Lowering Maximum also
		/// pulls any larger current Value down to it.
		/// </summary>
		private void Drawing_Enter(object sender, EventArgs e)
		{
			IComminfo commInfo = Tag as IComminfo;

			x1.Maximum = commInfo.LcdWidth - 1;
			x2.Maximum = commInfo.LcdWidth - 1;
			y1.Maximum = commInfo.LcdHeight - 1;
			y2.Maximum = commInfo.LcdHeight - 1;
		}

        private void pnlDefineBar_Click(object sender, EventArgs e)
        {
			// Needs the bar rectangle and direction entered before the click, since they are read
			// only at this moment.
			DefineBar();
        }

		private void pnlSetValue_Click(object sender, EventArgs e)
		{
			// Sends only the value for bar number barID; the rectangle and direction fields are
			// not read.
			SetValue();
		}

        private void pnlBitmap_Click(object sender, EventArgs e)
        {
			// Uses the BitmapID spinner, which runs from 0 to 4096 and starts at 1.
			DrawBitmap();
        }

        private void BitmapID_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
