/*
 * Searches every port that SerialScan reports, at each of five speeds, as soon as the dialog is
 * shown. For each port it keeps the first speed at which a module answers, and lists it with its
 * module id and revision. On OK, the chosen DetectedDisplay is handed back through
 * SelectedDisplay. Callers go through RunDetect, because it sets the link type before ShowDialog
 * starts the scan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GlkDriver;

namespace AllaNix.AutoDetect
{
    /// <summary>
    /// A module that answered the probe: where it was found and what it reported.
    /// </summary>
    public class DetectedDisplay
    {
        public string port_name;
        public int Baudrate;
        public byte Module;
        public int Version;
    }

    /// <summary>
    /// Looks for displays on every listed port at each speed, lists those that answered, and
    /// returns the one the user picks.
    /// </summary>
    public class AutoDetectForm : Form
    {
        /// <summary>
        /// Each port is tried at these speeds in this order. The scan stops at the first speed that
        /// answers, so a module that replies at 19200 is never tried at 57600 or above.
        /// </summary>
        private static readonly int[] Speeds = new int[] { 9600, 19200, 57600, 76800, 115200 };
        /// <summary>
        /// This is read by the Shown handler. It stays false if the form is shown with ShowDialog
        /// rather than RunDetect.
        /// </summary>
        private bool _I2C;
        private ListView lstFound;
        private Label lblStatus;
        private Button btnOK;
        private Button btnCancel;

        public AutoDetectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This stays null when the dialog is cancelled or no display was found.
        /// </summary>
        public DetectedDisplay SelectedDisplay { get; private set; }

        private void InitializeComponent()
        {
            this.lstFound = new System.Windows.Forms.ListView();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstFound
            // 
            this.lstFound.Columns.Add("Port", 150);
            this.lstFound.Columns.Add("Speed", 70);
            this.lstFound.Columns.Add("Module", 70);
            this.lstFound.Columns.Add("Revision", 70);
            this.lstFound.FullRowSelect = true;
            this.lstFound.HideSelection = false;
            this.lstFound.Location = new System.Drawing.Point(8, 32);
            this.lstFound.MultiSelect = false;
            this.lstFound.Name = "lstFound";
            this.lstFound.Size = new System.Drawing.Size(384, 160);
            this.lstFound.View = System.Windows.Forms.View.Details;
            this.lstFound.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(8, 8);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(384, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(236, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(317, 200);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // AutoDetectForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(400, 232);
            this.Controls.Add(this.lstFound);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoDetectForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Detect Display";
            this.Shown += new System.EventHandler(this.AutoDetectForm_Shown);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the form, which searches over the link that comminfo's I2C chooses.
        /// </summary>
        public DialogResult RunDetect(IComminfo comminfo)
        {
            // This must be set before ShowDialog, because the scan runs in the Shown handler while
            // ShowDialog is active.
            _I2C = comminfo.I2C;
            return ShowDialog();
        }

        /// <summary>
        /// Asks the module on a port for its id and revision; null when nothing answers.
        /// Glk.Open assumes a revision when it times out, so the probe asks again itself.
        /// </summary>
        public static DetectedDisplay Probe(string port, int speed, bool i2c)
        {
            // Any exception while building, opening or querying counts as "nothing answered", so
            // the scan moves on to the next speed.
            try
            {
                using (Glk glk = GLKFactory.BuildGLK(i2c))
                {
                    glk.Open(port, (uint)speed);
                    // The short timeout is set only after Open and before the two queries that
                    // decide whether a module is there.
                    glk.Timeout = 300;
                    DetectedDisplay found = new DetectedDisplay();
                    found.port_name = port;
                    found.Baudrate = speed;
                    // If either query throws, the partly filled result is dropped and the method
                    // returns null.
                    found.Module = glk.GetModule();
                    found.Version = glk.GetRevision();
                    return found;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The scan runs on the UI thread, so it blocks the form until every port and speed has
        /// been tried.
        /// </summary>
        private void AutoDetectForm_Shown(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            foreach (string port in SerialScan.GetPorts())
            {
                foreach (int speed in Speeds)
                {
                    lblStatus.Text = "Trying " + port + " at " + speed + "..";
                    // DoEvents lets the status label repaint before the next blocking probe.
                    Application.DoEvents();
                    DetectedDisplay found = Probe(port, speed, _I2C);
                    if (found != null)
                    {
                        // Module and revision are shown as lowercase hex; for example, a Version
                        // of 26 shows as 0x1a.
                        ListViewItem item = new ListViewItem(new string[] { port, speed.ToString(), "0x" + found.Module.ToString("x"), "0x" + found.Version.ToString("x") });
                        // The Tag keeps the probe result so that btnOK_Click can return it.
                        item.Tag = found;
                        lstFound.Items.Add(item);
                        // A module answers at one speed, so the port's other speeds are skipped.
                        break;
                    }
                }
            }
            this.Cursor = Cursors.Arrow;
            if (lstFound.Items.Count == 0)
            {
                MessageBox.Show("No display found", "Auto Detect", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the modal dialog as cancelled.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            lblStatus.Text = "Displays found: " + lstFound.Items.Count;
            // The first row is preselected, so pressing Enter (the accept button) picks it
            // straight away.
            lstFound.Items[0].Selected = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A double-click also lands here; with no row selected, the dialog stays open.
            if (lstFound.SelectedItems.Count == 0)
                return;
            SelectedDisplay = (DetectedDisplay)lstFound.SelectedItems[0].Tag;
            this.DialogResult = DialogResult.OK;
        }
    }
}
