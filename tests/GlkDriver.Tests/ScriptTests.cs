/*
 * Runs glk.Script against a live module. Lines are written to a temporary file and loaded into a
 * script whose Target is the Glk. Run is observed through the OnLog, OnAbort, OnEnd, OnTimeOut and
 * OnBreakpointHit events and through the module's log. The tests fix that a failed compare or a
 * refused timeout aborts without ending, and that a breakpoint pauses before its line with Run
 * resuming there.
 */
using System.Collections.Generic;
using System.IO;
using GlkDriver.glk;
using Xunit;

namespace GlkDriver.Tests
{
    /// <summary>The library's script player against the display stand-in.</summary>
    public class ScriptTests
    {
        static Script Load(Glk glk, params string[] lines)
        {
            var file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            var script = new Script { Target = glk };
            script.Load(file);
            // The file is deleted straight after Load, so Load must have read the whole script by
            // then.
            File.Delete(file);
            return script;
        }

        [Fact]
        public void AMismatchedByteAbortsTheRun()
        {
            using (var stand = new StandInModule())
            using (var glk = stand.Open())
            {
                // The compare with 0x99 fails, so the run aborts once, OnEnd is not raised and the
                // Log line after it never runs.
                var script = Load(glk, "SendNumeric 254 55", "ReadByteCompare 0x13", "SendNumeric 254 54", "ReadByteCompare 0x99", "Log never");
                var log = new List<string>();
                int aborts = 0, ends = 0;
                script.OnLog += log.Add;
                script.OnAbort += () => aborts++;
                script.OnEnd += () => ends++;
                script.Run();
                Assert.Equal(1, aborts);
                Assert.Equal(0, ends);
                Assert.Contains("ReadCmp: FAIL ", log);
                Assert.DoesNotContain("Log    : never", log);
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ATimeoutGoesOnOrStopsAsTheHandlerSays(bool carryOn)
        {
            using (var stand = new StandInModule())
            using (var glk = stand.Open())
            {
                glk.Timeout = 200;
                // ReadByte gets nothing within 200 ms; the handler's ref flag decides whether the
                // run goes on to send "after" or aborts.
                var script = Load(glk, "ReadByte ", "SendString after");
                int aborts = 0;
                script.OnTimeOut += (ref bool go) => go = carryOn;
                script.OnAbort += () => aborts++;
                script.Run();
                Assert.Equal(carryOn ? 0 : 1, aborts);
                Assert.Equal(carryOn, stand.Logged().Contains("text: after"));
            }
        }

        [Fact]
        public void ABreakpointStopsTheRunBeforeItsLine()
        {
            using (var stand = new StandInModule())
            using (var glk = stand.Open())
            {
                var script = Load(glk, "SendString one", "SendString two", "SendString three");
                // Break on index 2 stops before the third line: CurrentLine is 2 and only "one"
                // and "two" arrive. The second Run resumes at that line, sends "three" and ends
                // once.
                script.Actions[2].Break = true;
                var hits = new List<int>();
                int ends = 0;
                script.OnBreakpointHit += hits.Add;
                script.OnEnd += () => ends++;
                script.Run();
                Assert.Equal(new[] { 2 }, hits);
                Assert.Equal(2, script.CurrentLine);
                Assert.Equal(0, ends);
                Assert.EndsWith("text: onetwo\n", stand.Logged());
                script.Run();
                Assert.EndsWith("text: three\n", stand.Logged());
                Assert.Equal(1, ends);
            }
        }
    }
}
