/*
 * Builds one table row per command parameter: its name and type, a text box holding the current
 * value, and its description. The text boxes are kept in _ValueBoxes in the same order as
 * command.Parameters. On OK each text is converted to bytes by the parameter's Type and stored in
 * a new CommandParameter, so the command's own parameters are not changed. The caller reads the
 * result through GetParameterValues after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace AllaNix.Panels
{
    /// <summary>
    /// Dialog that edits the parameter values of one script command. OK converts each text by the
    /// parameter's Type; a text that does not convert is reported and the dialog stays open.
    /// </summary>
    public class ParameterWindow : Form
    {
        private Command _Command;
        private List<CommandParameter> _Values;
        private TableLayoutPanel tableParameters;
        private Label lblDescription;
        private Button btnOK;
        private Button btnCancel;
        /// <summary>
        /// Index i here pairs with index i of _Command.Parameters; btnOK_Click depends on that
        /// pairing.
        /// </summary>
        private List<TextBox> _ValueBoxes = new List<TextBox>();

        public ParameterWindow(Command command)
        {
            _Command = command;
            InitializeComponent();
            this.Text = command.Name;
            this.lblDescription.Text = command.Description;
            foreach (CommandParameter parameter in command.Parameters)
            {
                TextBox valueBox = new TextBox();
                valueBox.Text = parameter.GetValueString();
                valueBox.Width = 120;
                Label nameLabel = new Label();
                nameLabel.AutoSize = true;
                nameLabel.Text = parameter.Name + " (" + parameter.Type + ")";
                Label descriptionLabel = new Label();
                descriptionLabel.AutoSize = true;
                descriptionLabel.Text = parameter.Description;
                // The table has three columns, so the three controls added for each parameter fill
                // exactly one row.
                this.tableParameters.Controls.Add(nameLabel);
                this.tableParameters.Controls.Add(valueBox);
                this.tableParameters.Controls.Add(descriptionLabel);
                _ValueBoxes.Add(valueBox);
            }
        }

        private void InitializeComponent()
        {
            this.lblDescription = new System.Windows.Forms.Label();
            this.tableParameters = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Padding = new System.Windows.Forms.Padding(6);
            this.lblDescription.Size = new System.Drawing.Size(440, 40);
            // 
            // tableParameters
            // 
            this.tableParameters.AutoScroll = true;
            this.tableParameters.ColumnCount = 3;
            this.tableParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableParameters.Name = "tableParameters";
            this.tableParameters.Padding = new System.Windows.Forms.Padding(6);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(270, 8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(355, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // ParameterWindow
            // 
            Panel buttons = new Panel();
            buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            buttons.Height = 40;
            buttons.Controls.Add(this.btnOK);
            buttons.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 260);
            this.Controls.Add(this.tableParameters);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(buttons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The parameters with the values entered; valid once the dialog closed with OK.
        /// </summary>
        public List<CommandParameter> GetParameterValues()
        {
            // Returns null until OK succeeds, so a cancelled dialog gives null.
            return _Values;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CommandConverter commandConverter = new CommandConverter();
            List<CommandParameter> values = new List<CommandParameter>();
            for (int i = 0; i < _Command.Parameters.Count; i++)
            {
                CommandParameter parameter = _Command.Parameters[i];
                CommandParameter value = new CommandParameter();
                value.Name = parameter.Name;
                value.Description = parameter.Description;
                value.Type = parameter.Type;
                try
                {
                    // Only "Integer" and "Short" have their own converters; any other type name is
                    // converted as a byte string.
                    switch (parameter.Type)
                    {
                        case "Integer":
                            value.Value = commandConverter.IntegerStringToByteArray(_ValueBoxes[i].Text);
                            break;
                        case "Short":
                            value.Value = commandConverter.ShortStringToByteArray(_ValueBoxes[i].Text);
                            break;
                        default:
                            value.Value = commandConverter.ByteStringToByteArray(_ValueBoxes[i].Text);
                            break;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("\"" + _ValueBoxes[i].Text + "\" is not a valid value for " + parameter.Name + " (" + parameter.Type + ")",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _ValueBoxes[i].Focus();
                    // Returning before DialogResult is set keeps the dialog open with the bad text
                    // focused. The values converted so far are thrown away, and _Values keeps what
                    // it held before.
                    return;
                }
                values.Add(value);
            }
            _Values = values;
            // Setting DialogResult is what closes the modal dialog. btnOK has no DialogResult of
            // its own, so the form cannot close before every value has converted.
            this.DialogResult = DialogResult.OK;
        }
    }
}
