/*
 * Script action that reads one byte from the device and passes only if that byte equals the one
 * given as its parameter. NumericStringParser parses the parameter, which must yield exactly one
 * value.
 */
using System;
using GlkDriver.Tools;


namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class ReadByteCompareScriptAction : AbstractScriptAction
    {
        public static string Tag = "ReadByteCompare";
        private byte _CompareValue;

        public ReadByteCompareScriptAction() {}

        public override string ActionType
        {
            get
            {
                return ReadByteCompareScriptAction.Tag;
            }
        }



        #region implementation of Interface IScriptActionable

        public override bool ValidateParameters(string parameters)
        {
            if (NumericStringParser.CanParse(parameters))
            {
                if (NumericStringParser.Parse(parameters).Length == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Invalid text returns false and keeps the previous compare value.
        /// </summary>
        public override bool SetParameters(string parameter)
        {
            if (this.ValidateParameters(parameter))
            {
                byte[] values = NumericStringParser.Parse(parameter);
                if (values.Length != 1)
                {
                    throw new ArgumentException("Invalid input : " + parameter);
                }

                this._CompareValue = values[0];

                this._Parameters = parameter;
                return true;
            }
            return false;
        }


        #endregion


        //constructor with Parameters.
        public ReadByteCompareScriptAction(string value)
        {
            // The result is dropped, so invalid text leaves the compare value at 0.
            this.SetParameters(value);
        } 



        /// <summary>
        /// The read value and the expected value are both logged before the result, so a failure
        /// shows what arrived.
        /// </summary>
        public override bool Execute(Glk TargetDevice)
        {
            int val = TargetDevice.Read();
            LogText(String.Format("ReadCmp: Read     {0} (0x{0:x}) ", val));
            LogText(String.Format("ReadCmp: Expected {0} (0x{0:x}) ", this._CompareValue));
            // Read returns an int, so any value outside 0 to 255, such as -1, never matches and
            // the step fails.
            if (val == this._CompareValue)
            {
                LogText("ReadCmp: OK ");
                return true;
            }
            LogText("ReadCmp: FAIL ");
            return false;
        }


    }
}
