/*
 * Script action that pauses, either for a set number of milliseconds or, in its interactive form,
 * until a message box is closed. SetParameters validates and stores the choice, and Execute
 * carries it out.
 */
using System;
using System.Threading;
using GlkDriver.Tools;
using System.Runtime.InteropServices;

namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class DelayAction : AbstractScriptAction
    {
        public static string Tag = "Delay";

        private int _DelayMS;
        private bool _Interactive;

        [DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
        private static extern int MsgBox(int hWnd, String text, String caption, UInt32 type);

        public DelayAction() { }

        private bool IsInterActive ( string parameters )
        {
           return (  parameters.Length > 0 &&  parameters.ToLower()[0] == 'i' );
        }

        public override bool ValidateParameters(string parameters)
        {
            // A numeric delay of 0 or more or the interactive form is accepted; anything else fails.
            return ( (NumericStringParser.CanParseAsSingleInt(parameters) && NumericStringParser.GetNumber(parameters) >= 0) || this.IsInterActive(parameters) );
        }

        /// <summary>
        /// Invalid text returns false and leaves the earlier delay and mode unchanged; the
        /// interactive form also keeps the old _DelayMS.
        /// </summary>
        public override bool SetParameters(string parameter)
        {
            if (this.ValidateParameters(parameter))
            {
                if (this.IsInterActive(parameter))
                {
                    this._Interactive = true;
                }
                else
                {
                    this._Interactive = false;
                    this._DelayMS = NumericStringParser.GetNumber(parameter);
                }
                this._Parameters = parameter;
                return true;

            }
            return false;
        }

        /// <summary>
        /// The result of SetParameters is dropped, so bad text leaves a non-interactive delay of 0
        /// ms.
        /// </summary>
        public DelayAction(string parameters) 
        {
            this.SetParameters(parameters);
        } 

        public override string ActionType
        {
            get
            {
                return DelayAction.Tag;
            }
        }

        public override bool Execute(Glk TargetDevice)
        {
            if (this._Interactive)
            {
                // Blocks the thread until the box is closed. hWnd 0 gives the box no owner window,
                // and 0x40 is the information icon flag; User32 exists only on Windows.
                MsgBox(0, "Press OK to continue", "Interactive Delay", 0x40);
            }
            else
            {
                // Validation keeps the value at 0 or more, which Thread.Sleep takes.
                Thread.Sleep(this._DelayMS);
            }

            return true;
        }


    }
}
