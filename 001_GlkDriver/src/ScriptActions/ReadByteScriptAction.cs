/*
 * Script action that reads one byte from the device, logs it in decimal and hex, and returns true
 * whatever was read.
 */
using System;

namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class ReadByteScriptAction : AbstractScriptAction
    {
        public static string Tag = "ReadByte";

        public ReadByteScriptAction() { }

        /// <summary>
        /// Any parameter text is accepted and ignored.
        /// </summary>
        public override bool ValidateParameters(string parameters)
        {
            return true;
        }

 
        //constructor with Parameters.
        public ReadByteScriptAction(string parameters) { } 

        public override bool Execute(Glk TargetDevice)
        {
            int val = TargetDevice.Read();
            LogText(String.Format ("Read   : {0} (0x{0:x}) ", val));
            return true;
        }

        public override string ActionType
        {
            get
            {
                return ReadByteScriptAction.Tag;
            }
        }
    }
}
