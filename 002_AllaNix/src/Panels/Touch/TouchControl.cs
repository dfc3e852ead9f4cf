/*
 * Collects the eight values of one scripted touch button in up-down fields and sends them to the
 * display in a single SetScriptedTouchButton call. The connection details come from the IComminfo
 * object placed in Tag. Each time the panel is entered, the limits for position and size are taken
 * from the display's dimensions. Each send opens a new driver connection and disposes it
 * afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AllaNix;
using GlkDriver;

namespace allanix.Panels.Touch
{
    /// <summary>
    /// Panel that defines one scripted touch button on the display: its id, region, type and the
    /// script files run on touch down and up.
    /// </summary>
    public class TouchControl : UserControl
    {
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx pnlSend;
        private NumericUpDown udId;
        private NumericUpDown udX;
        private NumericUpDown udY;
        private NumericUpDown udWidth;
        private NumericUpDown udHeight;
        private NumericUpDown udType;
        private NumericUpDown udDownFile;
        private NumericUpDown udUpFile;

        public TouchControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.pnlSend = new DevComponents.DotNetBar.PanelEx();
            this.udId = new System.Windows.Forms.NumericUpDown();
            this.udX = new System.Windows.Forms.NumericUpDown();
            this.udY = new System.Windows.Forms.NumericUpDown();
            this.udWidth = new System.Windows.Forms.NumericUpDown();
            this.udHeight = new System.Windows.Forms.NumericUpDown();
            this.udType = new System.Windows.Forms.NumericUpDown();
            this.udDownFile = new System.Windows.Forms.NumericUpDown();
            this.udUpFile = new System.Windows.Forms.NumericUpDown();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(416, 320);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.TabIndex = 0;
            this.AddField("Button id", this.udId, 0, 255);
            this.AddField("X", this.udX, 1, 255);
            this.AddField("Y", this.udY, 2, 255);
            this.AddField("Width", this.udWidth, 3, 255);
            this.AddField("Height", this.udHeight, 4, 255);
            this.AddField("Type", this.udType, 5, 255);
            this.AddField("Touch down file id", this.udDownFile, 6, 65535);
            this.AddField("Touch up file id", this.udUpFile, 7, 65535);
            // 
            // pnlSend
            // 
            this.pnlSend.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSend.Location = new System.Drawing.Point(130, 260);
            this.pnlSend.Name = "pnlSend";
            this.pnlSend.Size = new System.Drawing.Size(120, 24);
            this.pnlSend.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.pnlSend.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSend.TabIndex = 8;
            this.pnlSend.Text = "Set Touch Button";
            this.pnlSend.Click += new System.EventHandler(this.pnlSend_Click);
            this.panelEx1.Controls.Add(this.pnlSend);
            // 
            // TouchControl
            // 
            this.Controls.Add(this.panelEx1);
            this.Name = "TouchControl";
            this.Size = new System.Drawing.Size(416, 320);
            this.Enter += new System.EventHandler(this.TouchControl_Enter);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places each field by its row number. Row 3 puts its label at y = 12 + 90 = 102 and its
        /// up-down at y = 100. The row number also sets the tab order.
        /// </summary>
        private void AddField(string text, NumericUpDown updown, int row, int maximum)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(8, 12 + row * 30);
            label.Size = new Size(120, 20);
            updown.Location = new Point(130, 10 + row * 30);
            updown.Size = new Size(80, 20);
            updown.Maximum = maximum;
            updown.TabIndex = row;
            this.panelEx1.Controls.Add(label);
            this.panelEx1.Controls.Add(updown);
        }

        /// <summary>
        /// Positions and sizes follow the display size each time the panel is entered, as in Drawing.
        /// </summary>
        private void TouchControl_Enter(object sender, EventArgs e)
        {
            IComminfo commInfo = Tag as IComminfo;
            // On a display 240 pixels wide, X runs from 0 to 239 while Width may reach 240. Tag
            // must already hold an IComminfo when the panel is entered.
            udX.Maximum = commInfo.LcdWidth - 1;
            udWidth.Maximum = commInfo.LcdWidth;
            udY.Maximum = commInfo.LcdHeight - 1;
            udHeight.Maximum = commInfo.LcdHeight;
        }

        private void pnlSend_Click(object sender, EventArgs e)
        {
            IComminfo commInfo = Tag as IComminfo;
            try
            {
                using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
                {
                    glk.Open(commInfo.Port, (uint)commInfo.Speed);
                    glk.SetScriptedTouchButton((byte)udId.Value, (byte)udX.Value, (byte)udY.Value, (byte)udWidth.Value,
                        (byte)udHeight.Value, (byte)udType.Value, (int)udDownFile.Value, (int)udUpFile.Value);
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // A FileNotFoundException is reported as a port that could not be opened; any
                // other error shows its full exception text.
                MessageBox.Show("Unable to open port " + commInfo.Port, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error communicating with display: " + ex.ToString(), "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
