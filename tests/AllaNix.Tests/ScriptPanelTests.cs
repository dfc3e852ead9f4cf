/*
 * Exercises the script editor panel through reflection on its private fields and handlers. A
 * three-command script is cloned from the panel's own command list and injected into a panel. That
 * panel is then written and read back as text and binary, played, and shown a file drop. Other
 * tests drive the parameter dialog's typed conversion and the upload of a script file to a slot.
 * What reached the module is checked through the text that Ui.Module returns from Logged.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AllaNix.Panels;
using Xunit;

namespace AllaNix.Tests
{
    /// <summary>The script editor: its files, the parameter dialog and Play.</summary>
    public class ScriptPanelTests
    {
        static Command Find(ScriptPanel panel, string name)
        {
            // Searches every group's commands for the first one with this name and returns a deep
            // clone, so setting its parameters leaves the panel's list unchanged; First throws if
            // no command has the name.
            return panel.GetCommandList().SelectMany(g => g.Commands).First(c => c.Name == name).DeepClone();
        }

        static string Bytes(Command command)
        {
            // Flattens a command to its own bytes followed by each parameter's bytes,
            // space-joined, so commands compare by content whatever their parameter types.
            return string.Join(" ", command.Value.Concat(command.Parameters.SelectMany(p => p.Value)));
        }

        static ScriptPanel Panel(MainForm form, params Command[] commands)
        {
            var panel = Ui.Panel<ScriptPanel>(form);
            // Replaces the private script_list with the given commands, so the test decides what
            // is saved and played without using the editor's controls.
            typeof(ScriptPanel).GetField("script_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(panel, new Collection<Command>(commands.ToList()));
            return panel;
        }

        static Command[] Script(ScriptPanel panel)
        {
            // Builds Clear Screen, a Draw Line whose first parameter is 1 and fourth 0xFE (played
            // as 1 0 0 254), and Select Font with a short parsed from "258".
            var line = Find(panel, "Draw Line");
            line.Parameters[0].Value = new byte[] { 1 };
            line.Parameters[3].Value = new byte[] { 0xFE };
            var font = Find(panel, "Select Font");
            font.Parameters[0].Value = new CommandConverter().ShortStringToByteArray("258");
            return new[] { Find(panel, "Clear Screen"), line, font };
        }

        [Fact]
        public void AScriptReadsBackFromTextAndBinary()
        {
            using (var form = Ui.Main())
            {
                var template = Ui.Panel<ScriptPanel>(form);
                var script = Script(template);
                var panel = Panel(form, script);
                var text = Path.GetTempFileName() + ".txt";
                var binary = Path.GetTempFileName() + ".bin";
                panel.WriteFile(text);
                panel.WriteBinary(binary);
                foreach (var back in new[] { panel.ReadFile(text), panel.ReadBinary(binary) })
                {
                    // Both readers must give back the same names and bytes as the script that was
                    // written.
                    Assert.Equal(script.Select(c => c.Name), back.Select(c => c.Name));
                    // The text file keeps no parameter types, so the bytes are compared.
                    Assert.Equal(script.Select(Bytes), back.Select(Bytes));
                }
                File.Delete(text);
                File.Delete(binary);
            }
        }

        [Fact]
        public void ParametersConvertByTypeAndABadValueIsRefused()
        {
            var command = new Command("Test");
            foreach (var type in new[] { "Integer", "Short", "Byte", "Byte[]" })
                command.Parameters.Add(new CommandParameter { Name = type, Type = type, Value = new byte[type == "Integer" ? 4 : type == "Short" ? 2 : 1] });
            using (var window = new ParameterWindow(command))
            {
                var boxes = Ui.Get<List<TextBox>>(window, "_ValueBoxes");
                // 70000 is 0x00011170, expected back little-endian as 70 11 01 00; -2 as a short
                // is FE FF; 300 does not fit a Byte, so OK must refuse.
                boxes[0].Text = "70000";
                boxes[1].Text = "-2";
                boxes[2].Text = "300";
                boxes[3].Text = "1 2 3";
                // The one message is the refusal of 300; while any box is invalid,
                // GetParameterValues stays null and the result is not OK.
                var messages = Ui.Messages(() => Ui.Click(window, "btnOK_Click"));
                Assert.Single(messages);
                Assert.Null(window.GetParameterValues());
                Assert.NotEqual(DialogResult.OK, window.DialogResult);

                boxes[2].Text = "200";
                Ui.Click(window, "btnOK_Click");
                Assert.Equal(DialogResult.OK, window.DialogResult);
                var values = window.GetParameterValues();
                Assert.Equal(new byte[] { 0x70, 0x11, 1, 0 }, values[0].Value);
                Assert.Equal(new byte[] { 0xFE, 0xFF }, values[1].Value);
                Assert.Equal(new byte[] { 200 }, values[2].Value);
                Assert.Equal(new byte[] { 1, 2, 3 }, values[3].Value);
            }
        }

        [Fact]
        public void OutsideDataIsNotTakenForARowMove()
        {
            using (var form = Ui.Main())
            {
                var panel = Panel(form, Script(Ui.Panel<ScriptPanel>(form)));
                // A file drop is data from outside the panel, so DragEnter must leave the effect
                // at None rather than allow a row move.
                var drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.txt" }), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                typeof(ScriptPanel).GetMethod("ScriptListView_DragEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(panel, new object[] { panel, drop });
                Assert.Equal(DragDropEffects.None, drop.Effect);
            }
        }

        [Fact]
        public void UploadSendsTheScriptFileAndReportsOneThatIsGone()
        {
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, new byte[] { 0xFE, 0x58 });
            using (var form = Ui.Main())
            using (var panel = Ui.Panel<UploadScript>(form))
            {
                Ui.Get<TextBox>(panel, "textBox1").Text = file;
                Ui.Get<NumericUpDown>(panel, "Slot").Value = 4;
                // With the file present, the click shows no message and the module logs a 2-byte
                // upload to slot 4; once the file is deleted, the same click shows exactly one
                // message.
                Assert.Empty(Ui.Messages(() => Ui.Click(panel, "pnlUpload_Click")));
                Assert.Contains("xmodem upload script 4: 2 bytes", Ui.Module.Logged());
                File.Delete(file);
                Assert.Single(Ui.Messages(() => Ui.Click(panel, "pnlUpload_Click")));
            }
        }

        [Fact]
        public void PlaySendsTheScript()
        {
            using (var form = Ui.Main())
            {
                var panel = Panel(form, Script(Ui.Panel<ScriptPanel>(form)));
                Ui.Click(panel, "PlayButton_Click");
                Assert.Contains("clear screen \nline (x1 y1 x2 y2) 1 0 0 254\nselect font 258\n", Ui.Module.Logged());
            }
        }
    }
}
