/*
 * Parses a string of decimal numbers separated by single spaces into a byte array, as plain bytes,
 * 16-bit or 32-bit integers, each integer laid out low byte first. The three methods share no
 * state and can be called in any order; each throws if a token is empty, non-numeric or out of
 * range for its type.
 */
using System;

namespace AllaNix
{
    public class CommandConverter
    {
        public byte[] ByteStringToByteArray(string parameter_string)
        {
            // Splitting on a single space means two adjacent spaces or a trailing space yield an
            // empty token, which makes the Convert call below throw.
            string[] parameter_string_split = parameter_string.Split(new char[] { ' ' });

            byte[] byte_array = new byte[parameter_string_split.Length];

            for (int i = 0; i < byte_array.Length; i++)
            {
                byte_array[i] = Convert.ToByte(parameter_string_split[i]);
            }

            return byte_array;
        }

        /// <summary>
        /// Each token takes two bytes, low byte first, so "258" becomes {2, 1} and "-1" becomes
        /// {255, 255}.
        /// </summary>
        public byte[] ShortStringToByteArray(string parameter_string)
        {
            string[] parameter_string_split = parameter_string.Split(new char[] { ' ' });

            Int16[] short_array = new Int16[parameter_string_split.Length];
            byte[] byte_array = new byte[short_array.Length * 2];

            for (int i = 0; i < short_array.Length; i++)
            {
                short_array[i] = Convert.ToInt16(parameter_string_split[i]);
                // The cast to byte keeps only the low 8 bits, and the shift by 8 moves the high
                // byte down; negative values keep their two's-complement bits.
                byte_array[i * 2] = (byte)short_array[i];
                byte_array[i * 2 + 1] = (byte)(short_array[i] >> 8);
            }

            return byte_array;
        }

        /// <summary>
        /// Each token takes four bytes, low byte first, so "256" becomes {0, 1, 0, 0}.
        /// </summary>
        public byte[] IntegerStringToByteArray(string parameter_string)
        {
            string[] parameter_string_split = parameter_string.Split(new char[] { ' ' });

            int[] int_array = new int[parameter_string_split.Length];
            byte[] byte_array = new byte[int_array.Length * 4];

            for (int i = 0; i < int_array.Length; i++)
            {
                int_array[i] = Convert.ToInt32(parameter_string_split[i]);
                byte_array[i * 4] = (byte)int_array[i];
                byte_array[i * 4 + 1] = (byte)(int_array[i] >> 8);
                byte_array[i * 4 + 2] = (byte)(int_array[i] >> 16);
                byte_array[i * 4 + 3] = (byte)(int_array[i] >> 24);
            }

            return byte_array;
        }
    }
}
