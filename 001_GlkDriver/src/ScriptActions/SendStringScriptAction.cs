/*
 * Script line that logs its parameter text and sends it unchanged to the device; any text is
 * accepted.
 */
using System;
using System.Text;

namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class SendStringScriptAction : AbstractScriptAction
    {
        public SendStringScriptAction() { }
        public static string Tag = "SendString";
        public override bool ValidateParameters(string parameters)
        {
            return true;
            
        }

        public override bool SetParameters(string parameter)
        {
            // Parameter text is kept as given, including any extra leading spaces left after the
            // tag by Script.Load.
            _Parameters = parameter;
            return true;


        }

        public SendStringScriptAction(string parameters)
        {
            SetParameters(parameters);
        }

        public override string ActionType
        {
            get
            {
                return Tag;
            }
            
        }

        public override bool Execute(Glk TargetDevice)
        {
            LogText(string.Format("Write  : {0}", _Parameters));                  
            TargetDevice.Write(_Parameters);
            
            return true;
        }

        public override byte[] GetDataStream()
        {
            // Encoding.ASCII turns each character outside 0–127 into '?', so non-ASCII text is not
            // carried through exactly in these bytes.
            return System.Text.Encoding.ASCII.GetBytes(_Parameters);
        }
        
    }
}
