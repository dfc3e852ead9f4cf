/*
 * Holds an ordered list of script actions and runs them against a Glk device one line at a time,
 * reporting progress through events. Load builds actions from a text file whose lines are a tag, a
 * space and parameter text, choosing the action type by tag; Save writes the same form back. Step
 * executes the line at _CurrentLine and advances, and Run repeats Step until the end, a failed
 * line or the next line marked as a breakpoint. Reset, Stop and SetLine move the position, and
 * actions that send data write to Target.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GlkDriver.ScriptActions;

namespace GlkDriver.glk
{
    public class Script
    {
        
        public event LineHitDelegate OnBreakpointHit;
        public event LineHitDelegate OnLineHit;
        public event EndOfScriptDelegate OnEnd;
        public event ResetDelegate OnReset;
        public event logDelegate OnLog;

        public event TimeOutDelegate OnTimeOut;
        public event AbortDelegate OnAbort;

        int _CurrentLine;

        string _FileName;

        public int CurrentLine
        {
        get
        {return _CurrentLine;}
        }
                                
        public Glk Target
        {
            get {return _Target;}            
            set {_Target = value; }
        }
        
        Glk _Target;
        
        /// <summary>
        /// With no OnTimeOut handler a timeout stops the run; a handler starts with Continue true
        /// and may set it false to stop.
        /// </summary>
        bool FireOnTimeout()
        {
            Log("Timeout received..");
            bool Continue = true;
            TimeOutDelegate Tim = OnTimeOut;
            if (Tim != null) {
                Tim(ref Continue); 
                return Continue;
            }
            return false;                
            
        }
        void FireBreakpoint(int line)
        {
            LineHitDelegate Break = OnBreakpointHit;
            if (Break != null)
                Break(line);
            
        }

        void FireOnEnd()
        {
            EndOfScriptDelegate End = OnEnd;
            if (End != null)
                End();
        }

        void FireOnAbort()
        {
            Log("Aborting script..");
            AbortDelegate AbortDel = OnAbort;
            if (AbortDel != null)
                AbortDel();
        }

        void FireReset()
        {
            ResetDelegate Res = OnReset;
            if (Res != null)
                Res();
        }

        void FireLineHit(int line)
        {
            // Every line-hit notification also sets the current position, so handlers read a
            // matching CurrentLine.
            _CurrentLine = line;
            LineHitDelegate Break = OnLineHit;
            if (Break != null)
                Break(line);
        }

        /// <summary>
        /// The tag must be a key of GetLineTypes, and the type needs a constructor taking one
        /// string, which Activator.CreateInstance calls with the parameter text.
        /// </summary>
        public static AbstractScriptAction CreateLine(string ActionCode, string parameters)
        {
            
            Dictionary<string, Type> TypeDictionary = GetLineTypes();
            Type LineType = TypeDictionary[ActionCode];

            
            if (LineType != null)
            {
                System.Console.WriteLine(LineType.ToString());
                object [] Args = new object[1];
                Args[0] = parameters;
                Object ObjLine = Activator.CreateInstance(LineType, Args);
                return (AbstractScriptAction)ObjLine;
            }
            return  null;


        }
        
        public void Load(string fileName)
        {
            Dictionary<string, Type> TypeDictionary = GetLineTypes();
            Actions.Clear();
            StreamReader fileReader = File.OpenText(fileName);
            try
            {
                string Line;
                // Each line needs a space after its tag, since the parameters start one character
                // past the tag; a line with no space makes Substring throw and Load stop, after
                // Actions has already been cleared.
                while ((Line = fileReader.ReadLine()) != null)
                {
                    string Action = Line.Split(@" ".ToCharArray())[0];
                    string Parameters = Line.Substring(Action.Length + 1);

                    AbstractScriptAction NewLine = CreateLine(Action, Parameters);

                    Actions.Add(NewLine);
                }
                _FileName = fileName;
            }
            finally
            {
                fileReader.Close();
            }
            _CurrentLine = 0;
        }



        /// <summary>
        /// Maps each action's Tag to its type; a new action type has to be added here to be
        /// loadable, and two types sharing a Tag would make Add throw.
        /// </summary>
        static Dictionary<string, Type> GetLineTypes()
        {
            
            Dictionary<string, Type> TypeDictionary = new Dictionary<string, Type>();
            TypeDictionary.Add(SendNumericScriptAction.Tag, typeof(SendNumericScriptAction));
            TypeDictionary.Add(ReadByteScriptAction.Tag, typeof(ReadByteScriptAction));
            TypeDictionary.Add(ReadByteCompareScriptAction.Tag, typeof(ReadByteCompareScriptAction));

            TypeDictionary.Add(LogAction.Tag, typeof(LogAction));
            TypeDictionary.Add(SendStringScriptAction.Tag, typeof(SendStringScriptAction));

            TypeDictionary.Add(DelayAction.Tag, typeof(DelayAction));

            TypeDictionary.Add(ReadByteAndEcho.Tag, typeof(ReadByteAndEcho));
            return TypeDictionary;
            
        }

        bool ExecuteLine(int line)
        {
            AbstractScriptAction Action = Actions[line];
            // Setting Parent here makes the action's LogText reach OnLog.
            Action.Parent = this;
            FireLineHit(line);

            
            
            try
            {
                // A false result from Execute, or a timeout the handler does not continue, makes
                // Step report that the run should stop.
                if (!Action.Execute(Target))
                    return false;                            
            } catch (SerialTimeoutException)
            {
                if (!FireOnTimeout())
                    return false;
            }
            return true;
        }


        public bool Step()
        {
            bool CanContinue = true;
            if (_CurrentLine < Actions.Count)
            {                
                CanContinue = ExecuteLine(_CurrentLine);
                                
                // The position advances even when the line failed, so a later Step continues after
                // it. Passing the last line raises OnEnd instead of a line hit; once past the end,
                // Step does nothing and returns true.
                if (_CurrentLine < Actions.Count - 1)
                {
                    _CurrentLine++;
                    FireLineHit(_CurrentLine);
     
                }
                else
                {
                    _CurrentLine++;
                    FireOnEnd();
                }

            }
            return CanContinue;
        }

        public byte [] GetDataStream()
        {

            List<byte> DataStream = new List<byte>();
            
            // Concatenates each action's bytes in script order; actions without data, such as Log
            // lines, add nothing.
            foreach (AbstractScriptAction Action in Actions)
            { 
                    DataStream.AddRange(Action.GetDataStream());
                
            }

            return DataStream.ToArray();                           
           
        }
                     
        public void Run()
        {
            // A run that starts past the last line steps nothing, so only then is OnEnd raised
            // below; otherwise the Step that passes the last line raises it.
            bool AtEnd = _CurrentLine >= Actions.Count;
            while (_CurrentLine < Actions.Count)
            {
                
                if (!Step())
                {
                    FireOnAbort();                
                    return;
                }
                
                // The breakpoint is checked on the line about to run, so Run stops before
                // executing it, and a later Run starts by executing that line without stopping
                // again.
                if (_CurrentLine < Actions.Count)
                    if (Actions[CurrentLine].Break)
                    {
                        FireBreakpoint(CurrentLine);
                        return;
                    }
                
            }
            if (AtEnd)
                FireOnEnd();
        }

        public void Stop()
        {
            // Unlike Reset, this raises no events.
            _CurrentLine = 0;
        }

        public void SetLine(int line)
        {
            // No range check: a line at or past Actions.Count makes Step do nothing.
            _CurrentLine = line;
            FireLineHit(line);
        }

        public string FileName
        {
            get
            {
                return _FileName;
            }
        }

        public void Save()
        {
            if (_FileName == null)
                throw new NullReferenceException("Filename not set");
            Save(_FileName);
        
        
        }

        public void Save(string fileName)
        {        
            // Each action writes itself as tag and parameters, the form Load reads back.
            StreamWriter w = File.CreateText(fileName);
            foreach (AbstractScriptAction Line in Actions)
            {
                Line.Save(w);
            }
            w.Close();
            _FileName = fileName;
        }
    

        public void Reset()
        {
            _CurrentLine = 0;
            FireLineHit(0);
            FireReset();
        }

        internal void Log(string logline)
        {
            logDelegate Log = OnLog;
            if (Log != null)
                Log(logline);
        }

        public List<AbstractScriptAction> Actions = new List<AbstractScriptAction>();
    }
}
