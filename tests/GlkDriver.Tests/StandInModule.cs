/*
 * Starts one module process per instance through stubs/start-module.sh, giving it its own port
 * path and log file through environment variables, and tears both down in Dispose. Tests call Open
 * for a connected Glk and Logged for what the module recorded.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace GlkDriver.Tests
{
    /// <summary>
    /// One display stand-in (stubs/glkmodule) on its own pty, started by stubs/start-module.sh.
    /// </summary>
    public sealed class StandInModule : IDisposable
    {
        /// <summary>
        /// Counts instances across threads so each port name is unique within the process.
        /// </summary>
        static int _Count;
        public readonly string Port;
        public readonly string Log;

        public static string Root
        {
            get
            {
                // Walks up from the test assembly's folder until one holds AllaNix.sln, the folder
                // that stubs is found under.
                var dir = new DirectoryInfo(Path.GetDirectoryName(new Uri(typeof(StandInModule).Assembly.CodeBase).LocalPath));
                while (!File.Exists(Path.Combine(dir.FullName, "AllaNix.sln")))
                    dir = dir.Parent;
                return dir.FullName;
            }
        }

        public StandInModule(params string[] options)
        {
            var n = Interlocked.Increment(ref _Count);
            Port = "/tmp/ttyGLKt" + Process.GetCurrentProcess().Id + "_" + n;
            Log = Port + ".log";
            File.Delete(Log);
            var start = new ProcessStartInfo("bash", Path.Combine(Root, "stubs", "start-module.sh") + " " + string.Join(" ", options))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["GLK_PORT"] = Port;
            start.EnvironmentVariables["GLK_LOG"] = Log;
            using (var p = Process.Start(start))
            {
                // Reading the output to its end before WaitForExit keeps a full pipe from blocking
                // the script; a nonzero exit means the module did not start.
                p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new InvalidOperationException("the module stand-in did not start");
            }
        }

        /// <summary>What the module logged so far, once it has caught up.</summary>
        public string Logged()
        {
            // The 400 ms wait gives the module time to write its log; a missing log reads as
            // empty.
            Thread.Sleep(400);
            return File.Exists(Log) ? File.ReadAllText(Log) : "";
        }

        public Glk Open(bool i2c = false)
        {
            var glk = GLKFactory.BuildGLK(i2c);
            glk.Open(Port, 19200);
            return glk;
        }

        public void Dispose()
        {
            // The trailing space in the pattern keeps port ..._1 from also matching ..._10.
            Process.Start("pkill", "-f \"glk_module.py --port " + Port + " \"").WaitForExit();
            File.Delete(Port);
            File.Delete(Log);
        }
    }
}
