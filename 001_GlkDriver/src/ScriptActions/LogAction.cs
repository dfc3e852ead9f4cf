/*
 * Script line that only writes its parameter text to the log; it sends nothing to the device and,
 * since it does not override GetDataStream, adds no bytes to Script.GetDataStream.
 */
using System;

namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class LogAction : AbstractScriptAction
    {
        public static string Tag = "Log";
        public LogAction() { }

        public override bool ValidateParameters(string parameters)
        {
            return true;

        }

        public override bool SetParameters(string parameter)
        {
            
                _Parameters = parameter;
                return true;
            
           
        }

        public LogAction(string parameters)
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

        /// <summary>
        /// Always returns true, so a Log line never makes a run abort.
        /// </summary>
        public override bool Execute(Glk TargetDevice)
        {
            LogText(string.Format("Log    : {0}", _Parameters));                  
            return true;
        }
        
    }
}
