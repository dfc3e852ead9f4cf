/*
 * Lists the serial ports Windows records under HKLM\HARDWARE\DEVICEMAP\SERIALCOMM, returning each
 * value's data, such as a COM port name, in the order that GetValueNames gives.
 */
using System;
using Microsoft.Win32;

namespace AllaNix
{
    public sealed class SerialScan
    {
        private SerialScan() { }
        public static String[] GetPorts()
        {
            RegistryKey Root =Registry.LocalMachine;
            Root=Root.OpenSubKey("HARDWARE",false);
            Root = Root.OpenSubKey("DEVICEMAP", false);
            Root = Root.OpenSubKey("SERIALCOMM", false);
            // When no serial devices are mapped, the SERIALCOMM key can be absent, and the method
            // returns an empty array.
            if (Root == null)
            {
                return new String[0];
            }
            String[] names = Root.GetValueNames();
            String[] ports = new String[names.Length];
            for (int i = 0; i < names.Length; ++i)
            {
                ports[i] = (String)Root.GetValue(names[i]);
            }
            return ports;
        }
    }
}
