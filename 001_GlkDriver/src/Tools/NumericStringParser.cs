/*
 * Converts script parameter text into bytes. Input is split on single spaces, empty tokens from
 * repeated spaces are skipped, and each token is read first as decimal and otherwise as hex.
 * CanParse accepts the text only when every token reads as a number from 0 to 255, and Parse
 * relies on that check before casting each value to a byte.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GlkDriver.Tools
{
    class NumericStringParser
    {
        /// <summary>
        /// tests if the input string is a numeric value like 123.
        /// Does not test ascii range.
        /// </summary>
        /// <param name="input">string</param>
        /// <returns>true if numeric</returns>
        static bool IsNumericString(string input)
        {
            int TestValue;
            if (int.TryParse(input, out TestValue))
                return true;
            return false;                   
        }
        /// <summary>
        /// tests if the input string can be parsed to a 'hexidecimal' value.  Does not test ascii range.
        /// </summary>
        /// <param name="input">input string</param>
        /// <returns>true if a valid hex string</returns>
        static bool IsHex(string input)
        {
            // Tokens longer than two characters count as hex only with a 0x or 0X prefix, while
            // one- or two-character tokens are hex digits alone: "ff" is 255, "abc" is rejected,
            // "0x1F" is 31.
            string ParseHex = input;
            if (input.Length > 2) {
                if (input.Substring(0, 2).ToLower() == "0x")
                {
                    ParseHex = input.Substring(2);
                }
                else
                    return false;
            }
            int TestValue;
            if (int.TryParse(ParseHex, System.Globalization.NumberStyles.HexNumber, NumberFormatInfo.InvariantInfo, out TestValue))
             return true;
            return false;
        }
        static bool IsAsciiValue(int input)
        {
            if (input >= 0 && input <= 255)
                return true;
            return false;
        }
        public static int GetNumber(string token)
        {        
            // Decimal wins, so "10" is 10, not 16; hex is tried only when decimal parsing fails.
            if (IsNumericString(token))
            return int.Parse(token);

            if (IsHex(token))
            {
                string HexDigits = token.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? token.Substring(2) : token;
                return int.Parse(HexDigits, System.Globalization.NumberStyles.HexNumber, System.Globalization.NumberFormatInfo.InvariantInfo);
            }

            // -1 marks an unreadable token; CanParse rejects it through the 0–255 range check.
            return -1;
        }

        public static byte[] Parse(string input)
        {
            if (CanParse(input))
            {
                string[] tokens = input.Split(@" ".ToCharArray());
                List<byte> TemplateData = new List<byte>();
                for (int i = 0; i < tokens.Length; i++)
                {
                    // Empty tokens come from leading, trailing or doubled spaces; an empty input
                    // gives an empty array.
                    if (tokens[i].Length > 0)
                        TemplateData.Add((byte)GetNumber(tokens[i]));
                }
                return TemplateData.ToArray();                
            }
            throw new ArgumentException("Unable to parse input : " + input);

        }

        public static bool CanParseAsSingleInt(string input)
        {
            // True only when there are no spaces at all, so "5 " splits into two tokens and fails.
            string[] tokens = input.Split(@" ".ToCharArray());
            if (tokens.Length == 1)
            {
                if (!IsNumericString(tokens[0]) && !IsHex(tokens[0]))
                    return false;
                return true;
            }
            return false;
        }

        public static bool CanParse(string input)
        {
            string[] tokens = input.Split(@" ".ToCharArray());
            for (int i = 0; i < tokens.Length; i++)
                if (tokens[i].Length > 0 && !IsNumericString(tokens[i]) && !IsHex(tokens[i]))
                    return false;
            // A second pass checks range: "256" or "-1" read as numbers but fall outside a byte,
            // so CanParse returns false.
            for (int i = 0; i < tokens.Length; i++)
            {
                if (tokens[i].Length > 0)
                {
                    int TestValue = GetNumber(tokens[i]);
                    if (!IsAsciiValue(TestValue))
                    return false;
                }

            }
     
            return true;
        }

    
    }
}
