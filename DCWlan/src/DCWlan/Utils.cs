/*
 * Reads one value out of loosely formatted name=value text.
 */
using System;
using System.Management;


namespace Pritebex.DCWlan
{
    class Utils
    {
        /// <summary>
        /// Finds the first occurrence of name anywhere in src, skips any whitespace and delimiters
        /// after it, and takes text up to the next whitespace with quotes trimmed; it returns ""
        /// when name is absent. For example, ssid = "net" gives net.
        /// </summary>
        public static String SubStringNameValuePair(String src, String name, char delimiter)
        {
            // All space characters as part of the return string removed.
            int i;
            String retStr = "";
            i = src.IndexOf(name);
            if (i >= 0)
            {
                i += name.Length;
                while ((i < src.Length) && (Char.IsWhiteSpace(src[i]) || (src[i] == delimiter)))
                {
                    i++;
                }
                int j = i;
                while ((i < src.Length) && (!Char.IsWhiteSpace(src[i])))
                {
                    i++;
                }
                retStr = src.Substring(j, i - j);
                retStr = retStr.Trim(
                    new Char[] { '\"' }
                    );
            }

            return retStr;
        }

    } // class Utils
} // namespace Pritebex.DCWlan
