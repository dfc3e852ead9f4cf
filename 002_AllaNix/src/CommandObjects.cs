/*
 * Holds named commands, their groups and typed parameters, and turns them back into
 * space-separated decimal text. A Command's value string is its own value bytes followed by each
 * parameter's value, which CommandParameter decodes from bytes according to its Type, reading the
 * low-byte-first layout that CommandConverter writes. DeepClone copies an object graph by writing
 * it to an in-memory stream with DataContractSerializer and reading it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AllaNix
{
    /// <summary>
    /// Pairs a group name with a list of commands; the constructor starts the list empty, never
    /// null.
    /// </summary>
    public class CommandGroup
    {
        private string _GroupName;
        public string GroupName
        {
            get { return _GroupName; }
            set { _GroupName = value; }
        }

        private List<Command> _Commands;
        public List<Command> Commands
        {
            get { return _Commands; }
            set { _Commands = value; }
        }


        public CommandGroup(string group_name)
        {
            _GroupName = group_name;
            _Commands = new List<Command>();
        }

        public override string ToString()
        {
            return "Group" + ": " + _GroupName;
        }

    }

    [Serializable]
    public class Command
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private byte[] _Value;
        public byte[] Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Group;
        public string Group
        {
            get { return _Group; }
            set { _Group = value; }
        }

        private List<CommandParameter> _Parameters;
        public List<CommandParameter> Parameters
        {
            get { return _Parameters; }
            set { _Parameters = value; }
        }

        /// <summary>
        /// Leaves Name, Value and Parameters null, so Value and Parameters must be set before
        /// GetValueString or GetParameterString is called.
        /// </summary>
        public Command() { }

        public Command(string name)
        {
            _Name = name;
            // A new command starts with a single zero byte as its value and no parameters.
            _Value = new byte[1];
            _Description = null;
            _Group = null;

            _Parameters = new List<CommandParameter>();
        }

        /// <summary>
        /// For a command whose value is {5} and one Short parameter holding {2, 1}, this returns "5
        /// 258".
        /// </summary>
        public string GetValueString()
        {
            StringBuilder sb = new StringBuilder();

            // A command named "RawDecimalData" contributes none of its own value bytes; only its
            // parameters' values are written.
            if (string.Compare(_Name, "RawDecimalData") != 0)
                foreach (byte value in _Value)
                {
                    sb.Append(value);
                    sb.Append(" ");
                }

            foreach (CommandParameter parameter in _Parameters)
            {
                sb.Append(parameter.GetValueString());
                sb.Append(" ");
            }

            // Drops the one trailing space after the last item; an empty builder is left as it is.
            if (sb.Length > 0)
                sb.Remove(sb.Length - 1, 1);

            return sb.ToString();
        }

        /// <summary>
        /// Joins the parameter names with ", " and then removes the final two-character separator,
        /// so no parameters give an empty string.
        /// </summary>
        public string GetParameterString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (CommandParameter parameter in _Parameters)
            {

                sb.Append(parameter.Name);
                sb.Append(", ");
            }

            if (sb.Length > 0)
                sb.Remove(sb.Length - 2, 2);

            return sb.ToString();
        }

        public override string ToString()
        {
            return "Command" + ": " + _Name;
        }
    }

    [Serializable]
    public class CommandParameter
    {
        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Type;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private byte[] _Value;
        public byte[] Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                GetValueString();
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public CommandParameter() { }

        /// <summary>
        /// A null or unrecognised Type falls to the default case and is shown as plain bytes, the
        /// same as "Byte" and "Byte[]".
        /// </summary>
        public string GetValueString()
        {
            switch (Type)
            {
                case "Integer":
                    return ByteArrayToIntegerString(Value);                    
                case "Short":
                    return ByteArrayToShortString(Value);
                case "Byte":
                    return ByteArrayToByteString(Value);
                case "Byte[]":
                    return ByteArrayToByteString(Value);
                default:
                    return ByteArrayToByteString(Value);
            }
        }

        /// <summary>
        /// Writes every byte but the last with a trailing space, then the last one alone; an empty
        /// array makes the final index -1 and throws.
        /// </summary>
        private string ByteArrayToByteString(byte[] byte_array)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < byte_array.Length - 1; i++)
            {
                sb.Append(byte_array[i]);
                sb.Append(" ");
            }

            sb.Append(byte_array[byte_array.Length - 1]);

            return sb.ToString();
        }

        private string ByteArrayToShortString(byte[] byte_array)
        {
            StringBuilder sb = new StringBuilder();

            // Reads pairs low byte first; {2, 1, 255, 255} gives "258 -1", since 65535 cast to
            // short is -1. At least two bytes are needed.
            for (int i = 0; i < byte_array.Length - 2; i += 2)
            {
                sb.Append(((short)(byte_array[i] | byte_array[i + 1] << 8)));
                sb.Append(" ");
            }

            // The last pair is taken from the end of the array, which keeps the loop from adding a
            // trailing space.
            sb.Append((short)(byte_array[byte_array.Length - 2] | byte_array[byte_array.Length - 1] << 8));

            return sb.ToString();
        }

        /// <summary>
        /// Reads groups of four bytes low byte first as signed ints, so {1, 0, 0, 0, 0, 1, 0, 0}
        /// gives "1 256"; at least four bytes are needed.
        /// </summary>
        private string ByteArrayToIntegerString(byte[] byte_array)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < byte_array.Length - 4; i += 4)
            {
                sb.Append((byte_array[i] | byte_array[i + 1] << 8 | byte_array[i + 2] << 16 | byte_array[i + 3] << 24));
                sb.Append(" ");
            }

            sb.Append(byte_array[byte_array.Length - 4] | byte_array[byte_array.Length - 3] << 8 | byte_array[byte_array.Length - 2] << 16 | byte_array[byte_array.Length - 1] << 24);

            return sb.ToString();
        }

        public override string ToString()
        {
            return "Parameter" + ": " + _Name;
        }
    }

    public static class ExtensionMehods
    {
        /// <summary>
        /// Returns null input unchanged; otherwise serializes using the object's runtime type, so
        /// the copy has the same type as the original and no references are shared with it.
        /// </summary>
        public static T DeepClone<T>(this T obj)
        {
            if (obj == null)
                return obj;

            using (var ms = new System.IO.MemoryStream())
            {
                var serializer = new System.Runtime.Serialization.DataContractSerializer(obj.GetType());
                serializer.WriteObject(ms, obj);
                // The stream must be rewound after writing, or ReadObject would start at the end
                // and find no data.
                ms.Position = 0;

                return (T)serializer.ReadObject(ms);
            }
        }
    }

}
