/*
 * Runs a script file against a display: it builds the driver (I2C only when the third argument is
 * exactly "i2c"), opens the port at 19200 with a 1000 ms timeout, hooks the script's events, then
 * loads and runs the script. The exit code is 2 for a usage error, 1 when OnAbort fired and 0
 * otherwise.
 */
using System;
using GlkDriver;
using GlkDriver.glk;

namespace ScriptExample
{
    /// <summary>
    /// Plays a script file on a display: ScriptExample PORT SCRIPT [i2c]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.WriteLine("usage: ScriptExample PORT SCRIPT [i2c]");
                return 2;
            }
            using (Glk glk = GLKFactory.BuildGLK(args.Length > 2 && args[2] == "i2c"))
            {
                glk.Open(args[0], 19200);
                glk.Timeout = 1000;
                Script script = new Script();
                script.Target = glk;
                script.OnLog += line => Console.WriteLine(line);
                // The handler sets carryOn to true, so the script is told to go on after a
                // timeout.
                script.OnTimeOut += (ref bool carryOn) => { Console.WriteLine("no answer, going on"); carryOn = true; };
                bool aborted = false;
                script.OnAbort += () => aborted = true;
                script.Load(args[1]);
                script.Run();
                Console.WriteLine(aborted ? "script aborted" : "script done");
                // The aborted flag is only read after Run returns, so it counts aborts raised
                // while Run was running.
                return aborted ? 1 : 0;
            }
        }
    }
}
