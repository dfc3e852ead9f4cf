/*
 * Script line that sends a fixed byte sequence to the device, written as space-separated decimal
 * or 0x-prefixed hex numbers. SetParameters turns the text into bytes once via
 * NumericStringParser, and Execute and GetDataStream reuse those bytes.
 */
using System;
using GlkDriver.Tools;
namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class SendNumericScriptAction : AbstractScriptAction
    {
        public SendNumericScriptAction() { }
        
        byte [] _Data;
        public static string Tag = "SendNumeric";

        public override bool ValidateParameters(string parameters)
        {            
            return NumericStringParser.CanParse(parameters);
        }

        public override bool SetParameters(string parameter)
        {
            // Invalid text throws ArgumentException rather than returning false, so the string
            // constructor, and with it Script.Load, fails on a bad line.
            if (ValidateParameters(parameter))
            {
                _Data = NumericStringParser.Parse(parameter);

                _Parameters = parameter;
                return true;
            } else            
                throw new ArgumentException("Cannot parse input : " + parameter);
            
        }

        public SendNumericScriptAction (string parameters)
        {
            SetParameters(parameters);
        }

        public override bool Execute(Glk TargetDevice)
        {
                                
                string LogLine = "Write  : ";
                // For input "0x41 10" the log reads "Write  : 65 10 " and bytes 65 and 10 are
                // written.
                for (int i = 0; i < _Data.Length; i++)
                {
                    LogLine += string.Format("{0} ", _Data[i]);
                }
                LogText(LogLine);
                TargetDevice.Write(_Data);
                return true;
            
        }

        public override string ActionType
        {
            get
            {
                return Tag;
            }
            
        }

        public override byte[] GetDataStream()
        {
            // Returns a copy, so callers cannot change the stored bytes.
            return (byte [])_Data.Clone();
        }
        
    }
}
