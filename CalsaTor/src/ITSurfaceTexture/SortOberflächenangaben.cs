/*
 * Orders surface texture symbols by the number read from their SamplingLength text, so sorting a
 * list with it gives ascending numeric order. Compare parses both strings with doubleFromString,
 * and symbols whose text holds no digits sort as 0.
 */
namespace ITSurfaceTexture {
    using Inventor;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class SortOberflächenangaben : IComparer<SurfaceTextureSymbol> {

        public int Compare(SurfaceTextureSymbol sym1, SurfaceTextureSymbol sym2) {
            string s1 = sym1.SamplingLength;
            string s2 = sym2.SamplingLength;
            double val1 = doubleFromString(s1);
            double val2 = doubleFromString(s2);
            // Values closer than 0.0001 count as equal, so 3.2 and 3.20001 compare as 0.
            if (Math.Abs(val1 - val2) < 0.0001)
                return 0;
            else if (val1 > val2) 
                return 1;
            else 
                return -1;
        }



        /// <summary>
        /// Joins every digit in the text, ignoring separators, so "1,6" gives 16.
        /// </summary>
        private int IntFromString(string s) {
            string intStr = string.Empty;

            if (s == null) return 0;
            if (s.Length == 0) return 0;

            char[] arrChar = s.ToCharArray();
            foreach (char c in arrChar) {
                if (char.IsNumber(c))
                    intStr += c.ToString();
            }

            if (intStr.Length == 0) return 0;
            return Convert.ToInt32(intStr);
        }

        /// <summary>
        /// Keeps digits and turns the first comma or dot after a digit into the current culture's
        /// separator. For example, "Ra 3,2 µm" skips the letters, takes 3, converts the comma,
        /// takes 2, then stops at the space, giving 3.2.
        /// </summary>
        private double doubleFromString(string s) {
            string doubleStr = string.Empty;

            if (s == null) return 0;
            if (s.Length == 0) return 0;

            char[] arrChar = s.ToCharArray();
            foreach (char c in arrChar) {
                if (char.IsNumber(c)) {
                    doubleStr += c.ToString();
                } else if (doubleStr.Contains(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator)) {
                    break; // nach dem Dezimaltrennzeichen beendet jedes andere Zeichen die Zahl
                } else if (doubleStr.Length > 0 && c == ',') {
                    doubleStr += NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                } else if (doubleStr.Length > 0 && c == '.') {
                    doubleStr += NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
                }
            }

            if (doubleStr.Length == 0) return 0;
            return Convert.ToDouble(doubleStr);
        }


    }
}
