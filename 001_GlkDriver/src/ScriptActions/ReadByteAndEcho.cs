/*
 * Script action that reads one byte from the device and writes it straight back, logging both
 * steps.
 */
using System;
 

namespace GlkDriver.ScriptActions
{
    [Serializable]
    class ReadByteAndEcho : AbstractScriptAction
    {
        public static string Tag = "ReadByteAndEcho";

        public ReadByteAndEcho() { }

        public override string ActionType
        {
            get
            {
                return ReadByteAndEcho.Tag;
            }
        }

 

        #region implementation of Interface IScriptActionable

        public override bool ValidateParameters(string parameters)
        {
            return true;

        }

        /// <summary>
        /// Accepts any text and stores nothing, because the action takes no parameters.
        /// </summary>
        public override bool SetParameters(string parameter)
        {
            return true ;
        }


        #endregion


        //constructor with Parameters.
        public ReadByteAndEcho(string value) { } 



        public override bool Execute(Glk TargetDevice)
        {


            int val = TargetDevice.Read();
            LogText(String.Format("ReadEcho: Read     {0} (0x{0:x}) ", val));
            // The cast keeps only the low 8 bits, so a read of -1 would be written as 0xFF while
            // the log still shows -1.
            TargetDevice.Write((Byte)val);            
            LogText(String.Format("ReadEcho: Write    {0} (0x{0:x}) ", val));
            return true;
        }


    }
}
