/*
 * Base for script lines: each action keeps its raw parameter text, a breakpoint flag read by
 * Script.Run, and the Script that executes it. The base versions reject parameters, return false
 * from Execute and supply no data bytes, so a usable action overrides them.
 */
using System;
using System.IO;

namespace GlkDriver.ScriptActions
{
    [Serializable]
    public class AbstractScriptAction
    {
        public AbstractScriptAction()
        {
            
        }

        protected bool _Break = false;
        protected glk.Script _Parent;
        protected string _Parameters = string.Empty;
        /// <summary>
        /// Subclasses declare their own static Tag, which hides this one, so ActionType must be
        /// overridden too or Save writes Unknown.
        /// </summary>
        public static string Tag = "Unknown";
        public glk.Script Parent {
            get {return _Parent;}
            set {_Parent = value; }
        }

        public bool Break
        {
            get
            {
                return _Break;
            }
            set
            {
                _Break = value;
            }
        }

        public virtual bool ValidateParameters(string parameters)
        {            
            return false;
        }

        public virtual bool SetParameters(string parameter)
        {            
            return false;
        }

        public virtual string ActionType
        {
            get
            {
                return Tag;
            }
            
        }
         
        public virtual string Parameters
        {
            get
            {
                return _Parameters;
            }
        }

        /// <summary>
        /// Output goes to the parent Script's OnLog once Script.ExecuteLine has set Parent; before
        /// that, text goes to the console.
        /// </summary>
        protected void LogText(string logline)
        {
            if (_Parent != null)
                _Parent.Log(logline);
            else
                System.Console.WriteLine("Log : " + logline);            
        }

        public virtual bool Execute(Glk TargetDevice)
        {         
            return false;
        } 
          
        public virtual void Save(StreamWriter writer)
        {
            writer.WriteLine("{0} {1}", ActionType, _Parameters);           
        }

        public virtual byte [] GetDataStream ()
        {
            return new byte [0];
        }
    }
}
