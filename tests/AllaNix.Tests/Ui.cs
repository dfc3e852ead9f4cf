using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AllaNix;
using GlkDriver.Tests;

namespace AllaNix.Tests
{
    /// <summary>
    /// Reaches the designer's private controls and handlers, as a click would.
    /// </summary>
    static class Ui
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// The stand-in the main window finds: Mono reads its registry once a process, so it is
        /// started, and the ports read, before a test starts another stand-in, which registers
        /// its own port in its place.
        /// </summary>
        public static readonly StandInModule Module = new StandInModule();

        static Ui()
        {
            SerialScan.GetPorts();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Module.Dispose();
        }

        /// <summary>The main window, loaded, with the stand-in's port and a display chosen.</summary>
        public static MainForm Main(string display = "GLK24064-25")
        {
            var stand = Module;
            var output = Path.GetDirectoryName(typeof(Ui).Assembly.Location);
            Environment.CurrentDirectory = output;
            // MainForm reads Display.xml beside the running exe, which here is the test host.
            var installed = Path.Combine(Application.StartupPath, "Display.xml");
            if (!File.Exists(installed) || File.ReadAllText(installed) != File.ReadAllText(Path.Combine(output, "Display.xml")))
                File.Copy(Path.Combine(output, "Display.xml"), installed, true);
            var form = new MainForm();
            Click(form, "Form1_Load");
            Get<DevComponents.DotNetBar.ComboBoxItem>(form, "cboPort").SelectedItem = stand.Port;
            Get<DevComponents.DotNetBar.ComboBoxItem>(form, "cboDisplayType").SelectedItem = display;
            Click(form, "cboDisplayType_Click");
            Click(form, "cboRev_Click");
            return form;
        }

        /// <summary>
        /// Runs an action and closes every message box it shows, returning their texts.
        /// </summary>
        public static System.Collections.Generic.List<string> Messages(Action action)
        {
            var shown = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name.Contains("MessageBox"))
                    {
                        var texts = new System.Text.StringBuilder();
                        foreach (Control c in open.Controls)
                            texts.Append(c.Text);
                        shown.Add(open.Text + ": " + texts);
                        open.Close();
                        break;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return shown;
        }

        public static T Panel<T>(MainForm form) where T : Control, new()
        {
            var panel = new T();
            panel.Tag = form;
            panel.CreateControl();
            return panel;
        }
    }
}
