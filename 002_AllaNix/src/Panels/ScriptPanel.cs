/*
 * A panel for building display scripts. It loads a catalog of commands from GraphicCommands.xml
 * into a tree, and the user adds commands to script_list by double-click or drag, setting
 * parameters in a ParameterWindow. Scripts are saved and loaded as text or raw bytes, and Play
 * writes each byte to a display driver opened from the IComminfo in Tag. Every change to
 * script_list is followed by UpdateScriptListView, which rebuilds all rows, so row i of
 * ScriptListView always shows script_list[i] and the handlers can use view indices directly as
 * list indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using AllaNix.Panels;
using GlkDriver;

namespace AllaNix.Panels
{
    public partial class ScriptPanel : UserControl
    {
        /// <summary>
        /// Built anew by OpenDisplay for each Play and closed by CloseDisplay when the script has
        /// been sent.
        /// </summary>
        private Glk driver;  
        /// <summary>
        /// Group order and command order here match the tree, so a command node's Parent.Index and
        /// Index locate its template.
        /// </summary>
        private Collection<CommandGroup> command_list;
        private Collection<Command> script_list;
        public ScriptPanel()
        {
            InitializeComponent();
            command_list = new Collection<CommandGroup>();
            script_list = new Collection<Command>();
            // The relative path in GetCommandList is resolved against the process's current
            // directory.
            UpdateCommandList();
            UpdateScriptListView();
        }

        #region Button_Events

        private void NewButton_Click(object sender, EventArgs e)
        {
            script_list = new Collection<Command>();
            UpdateScriptListView();
        }
        private void OpenButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = "bin";
            openFileDialog.Filter = "Binary File|*.bin|Text File|*.txt";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                script_list = new Collection<Command>();
                // The comparison is exact and case-sensitive: only ".bin" uses the binary reader,
                // and every other extension, ".BIN" included, is parsed as text.
                if (Path.GetExtension(openFileDialog.FileName) == ".bin")
                {
                    foreach (Command command in ReadBinary(openFileDialog.FileName))
                        script_list.Add(command);
                }
                else
                {
                    foreach (Command command in ReadFile(openFileDialog.FileName))
                        script_list.Add(command);
                }
                UpdateScriptListView();
            }
        }
        private void SaveButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = "bin";
            saveFileDialog.ValidateNames = true;
            saveFileDialog.Filter = "Binary File|*.bin|Text File|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (Path.GetExtension(saveFileDialog.FileName) == ".bin")
                    WriteBinary(saveFileDialog.FileName);
                else
                    WriteFile(saveFileDialog.FileName);
            }
        }
        private void PlayButton_Click(object sender, EventArgs e)
        {
            // When no port is set, OpenDisplay shows a message and nothing is sent.
            if (!OpenDisplay())
                return;
            try
            {
                // For each command the prefix bytes are sent first, then each parameter's bytes in
                // order. This is the layout WriteBinary uses, so playing a script sends the same
                // bytes a saved .bin file would hold.
                foreach (Command command in script_list)
                {
                    foreach (byte value in command.Value)
                        driver.Write(value);
                    for (int i = 0; i < command.Parameters.Count; i++)
                    {
                        foreach (byte value in command.Parameters[i].Value)
                            driver.Write(value);
                    }
                }
            }
            finally
            {
                // Runs even if a write throws, so the port is released.
                CloseDisplay();
            }
        }
        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so at most one index can be selected.
            if (ScriptListView.SelectedIndices.Count > 0)
            {
                script_list.RemoveAt(ScriptListView.SelectedIndices[0]);
                UpdateScriptListView();
            }
        }

        #endregion

        #region List_Events

        private void CommandTreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Group nodes have no parent. Only command nodes one level down add anything.
            if (CommandTreeView.SelectedNode != null && CommandTreeView.SelectedNode.Parent != null)
            {
                // The catalog template is cloned, and the parameters chosen in the window are set
                // on the clone.
                Command c = command_list[CommandTreeView.SelectedNode.Parent.Index].Commands[CommandTreeView.SelectedNode.Index].DeepClone();
                if (c.Parameters.Count > 0)
                {
                    ParameterWindow parameterWindow = new ParameterWindow(c);
                    parameterWindow.ShowDialog();
                    // Cancelling leaves the script unchanged.
                    if (parameterWindow.DialogResult == DialogResult.Cancel)
                        return;
                    c.Parameters = parameterWindow.GetParameterValues();
                }
                script_list.Add(c);
                UpdateScriptListView();
            }
        }
        private void ScriptListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Edits a clone of the row's command, which then takes that row's place.
            Command c = script_list.ElementAt(ScriptListView.SelectedIndices[0]).DeepClone();
            if (c.Parameters.Count > 0)
            {
                ParameterWindow parameterWindow = new ParameterWindow(c);
                parameterWindow.ShowDialog();
                if (parameterWindow.DialogResult == DialogResult.Cancel)
                    return;
                c.Parameters = parameterWindow.GetParameterValues();
            }
            // The view is not rebuilt until UpdateScriptListView, so SelectedIndices[0] still
            // gives the same index after RemoveAt. For example, with rows A, B, C and B edited:
            // removing index 1 gives A, C, and inserting at 1 gives A, B', C.
            script_list.RemoveAt(ScriptListView.SelectedIndices[0]);
            script_list.Insert(ScriptListView.SelectedIndices[0], c);
            UpdateScriptListView();
        }

        #endregion

        #region Drag_Events

        private void CommandTreeView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Both lists drag with Link, and DragEnter accepts Link only for their own items.
            DoDragDrop(e.Item, DragDropEffects.Link);
        }
        private void ScriptListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Link);
        }
        private void ScriptListView_DragEnter(object sender, DragEventArgs e)
        {
            // Files and other outside data are refused: a drop of them would be taken for a move
            // of the selected row.
            if (e.Data.GetDataPresent(typeof(TreeNode)) || e.Data.GetDataPresent(typeof(ListViewItem)))
                e.Effect = DragDropEffects.Link;
            else
                e.Effect = DragDropEffects.None;
        }

        private void ScriptListView_DragDrop(object sender, DragEventArgs e)
        {
            // Drag coordinates are in screen space, so they are converted before hit-testing a
            // row.
            Point point = ScriptListView.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = ScriptListView.GetItemAt(point.X, point.Y);
            // A drop below the last row appends, because index stays at Count.
            int index = script_list.Count;
            if (item != null)
                index = item.Index;
            // A tree node inserts a new command before the target row. Anything else that
            // DragEnter let through is a ListViewItem, which is handled as a move of the selected
            // row.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode node = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (node != null && node.Parent != null)
                {
                    Command c = command_list[node.Parent.Index].Commands[node.Index].DeepClone();
                    if (c.Parameters.Count > 0)
                    {
                        ParameterWindow parameterWindow = new ParameterWindow(c);
                        parameterWindow.ShowDialog();
                        if (parameterWindow.DialogResult == DialogResult.Cancel)
                            return;
                        c.Parameters = parameterWindow.GetParameterValues();
                    }
                    script_list.Insert(index, c);
                }
            }
            else
            {
                // The command is inserted at the target first, and then the old slot is removed,
                // shifted by one when it now sits after the insert. Example: moving D (3) onto B
                // (1) in A, B, C, D gives A, D, B, C, D, then removes index 4 to give A, D, B, C.
                // Moving A (0) onto C (2) gives A, B, A, C, D, then removes index 0 to give B, A,
                // C, D.
                int cIndex = ScriptListView.SelectedIndices[0];
                script_list.Insert(index, script_list[cIndex]);
                if (cIndex > index)
                    cIndex++;
                script_list.RemoveAt(cIndex);
            }
            UpdateScriptListView();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Updates command_list and the CommandTreeview. This can be called if a new command type has been added
        /// such as the updating of the XML file.
        /// </summary>
        public void UpdateCommandList()
        {
            // Rebuilds both the field and the tree from the XML, so tree positions line up with
            // the new collection.
            command_list = new Collection<CommandGroup>(GetCommandList());
            CommandTreeView.Nodes.Clear();
            int x;
            foreach (CommandGroup commandGroup in command_list)
            {
                // Nodes.Add returns the index of the new root node, and that index is used to
                // attach its commands.
                x = CommandTreeView.Nodes.Add(new TreeNode(commandGroup.GroupName));
                foreach (Command command in commandGroup.Commands)
                {
                    CommandTreeView.Nodes[x].Nodes.Add(new TreeNode(command.Name));
                }
            }
        }
        private void UpdateScriptListView()
        {
            ScriptListView.Items.Clear();
            foreach (Command command in script_list)
            {
                ScriptListView.Items.Add(new ListViewItem(new string[] { command.Name, command.GetParameterString(), command.GetValueString() }));
            }
            // Each column is sized to fit its longest cell.
            ScriptListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            ScriptListView.Update();
        }

        /// <summary>
        /// Reads GraphicCommands.xml and returns a Collection of Command Groups
        /// </summary>
        /// <returns>A Collection of Command Groups</returns>
        public Collection<CommandGroup> GetCommandList()
        {
            // This local collection hides the field, so calling GetCommandList alone does not
            // change the panel's catalog.
            Collection<CommandGroup> command_list = new Collection<CommandGroup>();
            string path = "GraphicCommands.xml";
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.Load(path);
            }
            catch (Exception)
            {
                // Any load failure, such as a missing file or malformed XML, gives an empty
                // catalog and so an empty tree.
                return new Collection<CommandGroup>();
            }
            // Matches Command elements at any depth, in document order.
            XmlNodeList commands = xmlDocument.GetElementsByTagName("Command");
            foreach (XmlNode command in commands)
            {
                // Each Command element needs Name, DocLarge and Group attributes, and each child
                // node needs a Name attribute.
                Command newCommand = new Command(command.Attributes["Name"].Value);
                newCommand.Description = command.Attributes["DocLarge"].Value;
                newCommand.Group = command.Attributes["Group"].Value;
                foreach (XmlNode parameter in command.ChildNodes)
                {
                    if (parameter.Attributes["Name"].Value == "CommandPrefix")
                    {
                        // The prefix is written as space-separated decimal bytes, so "1 2" becomes
                        // {1, 2}. A token above 255 or a non-number throws.
                        string[] CommandTokens = parameter.Attributes["Value"].Value.Split(' ');
                        Byte[] CommandValues = new Byte[CommandTokens.Length];
                        for (int i = 0; i < CommandTokens.Length; i++)
                        {
                            CommandValues[i] = Convert.ToByte(CommandTokens[i]);
                        }
                        newCommand.Value = CommandValues;
                    }
                    else
                    {
                        CommandParameter commandParameter = new CommandParameter();
                        commandParameter.Name = parameter.Attributes["Name"].Value;
                        commandParameter.Description = parameter.Attributes["Description"].Value;
                        commandParameter.Type = parameter.Attributes["Type"].Value;
                        CommandConverter commandConverter = new CommandConverter();
                        // Every type gets a zero default. The length of the resulting array is the
                        // number of bytes ReadBinary later reads for this parameter.
                        switch (commandParameter.Type)
                        {
                            case "Integer":
                                commandParameter.Value = commandConverter.IntegerStringToByteArray("0");
                                break;
                            case "Short":
                                commandParameter.Value = commandConverter.ShortStringToByteArray("0");
                                break;
                            case "Byte":
                                commandParameter.Value = commandConverter.ByteStringToByteArray("0");
                                break;
                            case "Byte[]":
                                commandParameter.Value = commandConverter.ByteStringToByteArray("0");
                                break;
                            default:
                                commandParameter.Value = commandConverter.ByteStringToByteArray("0");
                                break;
                        }
                        newCommand.Parameters.Add(commandParameter);
                    }
                }
                // Commands are grouped by exact Group text, and groups appear in the order their
                // first command appears.
                bool exist = false;
                foreach (CommandGroup commandGroup in command_list)
                {
                    if (commandGroup.GroupName == command.Attributes["Group"].Value)
                    {
                        commandGroup.Commands.Add(newCommand);
                        exist = true;
                        break;
                    }
                }
                if (!exist)
                {
                    CommandGroup NewCommandGroup = new CommandGroup(command.Attributes["Group"].Value);
                    NewCommandGroup.Commands.Add(newCommand);
                    command_list.Add(NewCommandGroup);
                }
            }
            return command_list;
        }
        public void WriteFile(string filename)
        {
            // Each command is written as a line "Name count", then "Command" followed by its
            // prefix bytes, then one line per parameter with its name and bytes, all in decimal.
            // For example, a command Clear with prefix {1, 2} and no parameters becomes "Clear 0"
            // and "Command 1 2".
            TextWriter tw = File.CreateText(filename);
            foreach (Command command in script_list)
            {
                tw.WriteLine("{0} {1}", command.Name, command.Parameters.Count);
                tw.Write("Command");
                foreach (byte value in command.Value)
                    tw.Write(" " + value);
                tw.Write("\r\n");
                for (int i = 0; i < command.Parameters.Count; i++)
                {
                    tw.Write(command.Parameters[i].Name);
                    foreach (byte value in command.Parameters[i].Value)
                        tw.Write(" " + value);
                    tw.Write("\r\n");
                }
            }
            tw.Close();
        }
        public void WriteBinary(string filename)
        {
            // Only raw bytes are written, with no names or counts, so ReadBinary has to rely on
            // the catalog to find where each command ends.
            BinaryWriter bw = new BinaryWriter(File.Create(filename));
            foreach (Command command in script_list)
            {
                foreach (byte value in command.Value)
                    bw.Write(value);
                for (int i = 0; i < command.Parameters.Count; i++)
                {
                    foreach (byte value in command.Parameters[i].Value)
                        bw.Write(value);
                }
            }
            bw.Close();
        }
        public Collection<Command> ReadFile(string filename)
        {
            Collection<Command> commands = new Collection<Command>();
            string[] scriptText = System.IO.File.ReadAllLines(filename);
            for (int i = 0; i < scriptText.Length; i++)
            {
                string name = scriptText[i].Remove(scriptText[i].LastIndexOf(' '));
                int parameterCount = Convert.ToInt32(scriptText[i].Remove(0, (scriptText[i].LastIndexOf(' ') + 1)));
                Command command = new Command(name);
                i++;
                // The first token is the "Command" label and is skipped. The remaining tokens are
                // the prefix bytes.
                string[] value = scriptText[i].Split(' ');
                command.Value = new byte[value.Length - 1];
                for (int j = 0; j < value.Length - 1; j++)
                {
                    command.Value[j] = Convert.ToByte(value[j + 1]);
                }
                for (int x = 0; x < parameterCount; x++)
                {
                    i++;
                    // A parameter's name is its first token, so a name with a space would be split
                    // into bytes.
                    string[] parameter = scriptText[i].Split(' ');
                    CommandParameter commandParameter = new CommandParameter();
                    commandParameter.Name = parameter[0];
                    commandParameter.Value = new byte[parameter.Length - 1];
                    for (int y = 0; y < parameter.Length - 1; y++)
                    {
                        commandParameter.Value[y] = Convert.ToByte(parameter[y + 1]);
                    }
                    command.Parameters.Add(commandParameter);
                }
                commands.Add(command);
            }
            return commands;
        }
        public Collection<Command> ReadBinary(string filename)
        {
            // The catalog is read again from the XML, so decoding depends on the file as it is
            // now.
            Collection<CommandGroup> command_list = new Collection<CommandGroup>(GetCommandList());
            Collection<Command> Commands = new Collection<Command>();
            BinaryReader br = new BinaryReader(File.Open(filename, FileMode.Open));
            // i counts the bytes consumed and is advanced on every ReadByte, so the loop runs
            // while at least two unread bytes remain. A byte other than 0xFE is skipped on its
            // own.
            for (long i = 0; i < (br.BaseStream.Length - 1); i++)
            {
                byte value = br.ReadByte();
                if (value == 0xFE) //is command
                {
                    byte value2 = br.ReadByte();
                    i++;
                    // A prefix is always two bytes here, so only catalog commands with exactly two
                    // prefix bytes can match. Two bytes that match no command are dropped.
                    Byte[] Prefix = new Byte[] { value, value2 };
                    foreach (CommandGroup commandGroup in command_list)
                    {
                        foreach (Command command in commandGroup.Commands)
                        {
                            if (command.Value.SequenceEqual(Prefix))
                            {
                                Command newCommand = command.DeepClone();
                                for (int a = 0; a < newCommand.Parameters.Count; a++)
                                {
                                    // The parameter lengths come from the template's default
                                    // values, and the file's bytes overwrite the cloned defaults
                                    // in place.
                                    for (int b = 0; b < newCommand.Parameters[a].Value.Length; b++)
                                    {
                                        newCommand.Parameters[a].Value[b] = br.ReadByte();
                                        i++;
                                    }
                                }
                                Commands.Add(newCommand);
                                break;
                            }
                        }
                    }
                }
            }
            br.Close();
            return Commands;
        }
        private bool OpenDisplay()
        {
            // The panel's Tag must hold an IComminfo before Play is pressed, since the cast is
            // unchecked.
            IComminfo comminfo = (IComminfo)this.Tag;
            if (comminfo.Port == "Unknown") // no comport given
            {
                MessageBox.Show("No Comport selected", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // The factory picks the driver from the I2C flag, and the driver is then opened on the
            // chosen port at the configured speed.
            driver = GLKFactory.BuildGLK(comminfo.I2C);
            driver.Open(comminfo.Port, (uint)comminfo.Speed);
            driver.Timeout = 1000;
            return true;
        }
        private void CloseDisplay()
        {
            // CloseDisplay is only reached after OpenDisplay returned true, so driver has been
            // set.
            if (driver.IsOpen)
            {
                driver.Close();
            }            
        }
    }
    #endregion
}
