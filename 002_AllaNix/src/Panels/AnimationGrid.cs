/*
 * Lets the user collect image files as grid rows, each with a display time in milliseconds, and
 * uploads them as one animation to a numbered slot. The upload reads the connection from the
 * panel's Tag, builds the whole Animation first, then opens the driver and sends it, showing
 * progress through OnUploadProgress. Every failure ends in a message box, and the finally block
 * restores the cursor and hides the progress bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GlkDriver;

namespace AllaNix.Panels
{
	/// <summary>
	/// Panel that builds an animation from image files, each shown for its own time, and uploads it
	/// to a slot of the display.
	/// </summary>
	public class AnimationGrid : System.Windows.Forms.UserControl
	{
		private DevComponents.DotNetBar.PanelEx panelEx1;
		private DevComponents.DotNetBar.PanelEx pnlAdd;
		private DevComponents.DotNetBar.PanelEx pnlRemove;
		private DevComponents.DotNetBar.PanelEx pnlUpload;
		private System.Windows.Forms.DataGridView gridFrames;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFile;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Slots run from 0 (the default minimum) to 255 and start at 1.
		/// </summary>
		private System.Windows.Forms.NumericUpDown udSlot;
		private System.Windows.Forms.ProgressBar progressBar1;

		public AnimationGrid()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.pnlAdd = new DevComponents.DotNetBar.PanelEx();
			this.pnlRemove = new DevComponents.DotNetBar.PanelEx();
			this.pnlUpload = new DevComponents.DotNetBar.PanelEx();
			this.gridFrames = new System.Windows.Forms.DataGridView();
			this.colFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.udSlot = new System.Windows.Forms.NumericUpDown();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.panelEx1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.Controls.Add(this.gridFrames);
			this.panelEx1.Controls.Add(this.pnlAdd);
			this.panelEx1.Controls.Add(this.pnlRemove);
			this.panelEx1.Controls.Add(this.label1);
			this.panelEx1.Controls.Add(this.udSlot);
			this.panelEx1.Controls.Add(this.pnlUpload);
			this.panelEx1.Controls.Add(this.progressBar1);
			this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new System.Drawing.Size(416, 480);
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.TabIndex = 0;
			// 
			// gridFrames
			// 
			this.gridFrames.AllowUserToAddRows = false;
			this.gridFrames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.gridFrames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colFile,
				this.colTime});
			this.gridFrames.Location = new System.Drawing.Point(8, 40);
			this.gridFrames.Name = "gridFrames";
			this.gridFrames.Size = new System.Drawing.Size(400, 380);
			this.gridFrames.TabIndex = 2;
			// 
			// colFile
			// 
			this.colFile.HeaderText = "Image";
			this.colFile.ReadOnly = true;
			this.colFile.Width = 280;
			// 
			// colTime
			// 
			this.colTime.HeaderText = "Time (ms)";
			this.colTime.Width = 80;
			// 
			// pnlAdd
			// 
			this.pnlAdd.Location = new System.Drawing.Point(8, 8);
			this.pnlAdd.Name = "pnlAdd";
			this.pnlAdd.Size = new System.Drawing.Size(112, 24);
			this.pnlAdd.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlAdd.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlAdd.TabIndex = 0;
			this.pnlAdd.Text = "Add frame";
			this.pnlAdd.Click += new System.EventHandler(this.pnlAdd_Click);
			// 
			// pnlRemove
			// 
			this.pnlRemove.Location = new System.Drawing.Point(128, 8);
			this.pnlRemove.Name = "pnlRemove";
			this.pnlRemove.Size = new System.Drawing.Size(112, 24);
			this.pnlRemove.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlRemove.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlRemove.TabIndex = 1;
			this.pnlRemove.Text = "Remove frame";
			this.pnlRemove.Click += new System.EventHandler(this.pnlRemove_Click);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 432);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 20);
			this.label1.Text = "Slot";
			// 
			// udSlot
			// 
			this.udSlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.udSlot.Location = new System.Drawing.Point(48, 430);
			this.udSlot.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
			this.udSlot.Name = "udSlot";
			this.udSlot.Size = new System.Drawing.Size(56, 20);
			this.udSlot.TabIndex = 3;
			this.udSlot.Value = new decimal(new int[] { 1, 0, 0, 0 });
			// 
			// pnlUpload
			// 
			this.pnlUpload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pnlUpload.Location = new System.Drawing.Point(112, 428);
			this.pnlUpload.Name = "pnlUpload";
			this.pnlUpload.Size = new System.Drawing.Size(112, 24);
			this.pnlUpload.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.pnlUpload.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.pnlUpload.TabIndex = 4;
			this.pnlUpload.Text = "Upload to slot";
			this.pnlUpload.Click += new System.EventHandler(this.pnlUpload_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(416, 16);
			this.progressBar1.Visible = false;
			// 
			// AnimationGrid
			// 
			this.Controls.Add(this.panelEx1);
			this.Name = "AnimationGrid";
			this.Size = new System.Drawing.Size(416, 480);
			this.panelEx1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Adds the chosen image files as frames, each shown for 100 ms until changed.
		/// </summary>
		private void pnlAdd_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog f = new OpenFileDialog();
			f.Multiselect = true;
			if (f.ShowDialog() == DialogResult.OK)
			{
				foreach (string file in f.FileNames)
				{
					// The time is stored as text and is only parsed when the animation is
					// uploaded.
					gridFrames.Rows.Add(file, "100");
				}
			}
		}

		private void pnlRemove_Click(object sender, System.EventArgs e)
		{
			foreach (DataGridViewRow row in gridFrames.SelectedRows)
			{
				gridFrames.Rows.Remove(row);
			}
		}

		private void pnlUpload_Click(object sender, System.EventArgs e)
		{
			// The Tag must hold the IComminfo set by the main window; the "Unknown" port check is
			// the only guard before the port is used.
			IComminfo commInfo = (IComminfo)this.Tag;

			if (commInfo.Port == "Unknown")
			{
				MessageBox.Show("No Comport selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				this.Cursor = Cursors.WaitCursor;

				Animation animation = new Animation();
				// Every frame is loaded before the port is opened. A missing file, or a time that
				// is not a whole number from 0 to 65535, throws here and reaches the general catch
				// without contacting the display.
				foreach (DataGridViewRow row in gridFrames.Rows)
				{
					animation.AddFrame(new Bitmap((string)row.Cells[0].Value), UInt16.Parse(row.Cells[1].Value.ToString()));
				}

				using (Glk glk = GLKFactory.BuildGLK(commInfo.I2C))
				{
					glk.Timeout = 10000;
					glk.Open(commInfo.Port, (uint)commInfo.Speed);

					progressBar1.Visible = true;
					// The handler is attached after Open and before the upload, so progress is
					// reported only for the upload.
					glk.OnUploadProgress += new UploadProgressDelegate(Driver_OnUploadProgress);
					// A false return is reported as a failure of its own, separately from an
					// exception.
					if (!glk.UploadAnimation((int)udSlot.Value, animation))
					{
						MessageBox.Show("There was a problem uploading the animation to the device..", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			catch (SerialTimeoutException)
			{
				// This catch comes before the general one, so read timeouts get their own advice.
				MessageBox.Show("There was a problem uploading the animation to the device..(Read Timeout)\r\nIf you continue to get this error check the Baud Speed, Pcb Revision and powercycle the device.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception err)
			{
				MessageBox.Show("Error communicating with display: " + err.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Arrow;
				progressBar1.Visible = false;
			}
		}

		void Driver_OnUploadProgress(int Progress)
		{
			// The value goes straight to the bar, so it must stay within the bar's range (0 to 100
			// by default). DoEvents repaints the bar during the blocking upload.
			progressBar1.Value = Progress;
			Application.DoEvents();
		}
	}
}
