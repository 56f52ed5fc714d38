/*
 * Renders nested dictionaries and lists as indented, brace-delimited text for debugging. The
 * public entry point takes a byte-keyed dictionary and passes it to a private object dispatcher.
 * The dispatcher sends dictionaries and non-string sequences to their own formatters, which
 * recurse back through it for each value. Indentation grows by a fixed step at each nesting level.
 * Byte keys can be labelled through a settable name lookup.
 */
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System;

namespace Obravel.Extentions
{
    public static class StringExt
    {
        /// <summary>
        /// When left null, a byte key prints as its number on both sides of the bar, e.g. "{1|1 =
        /// ".
        /// </summary>
        public static Func<byte, string> ParameterCodeToString { get; set; } // Add this func some where in init time

        /// <summary>
        /// Number of spaces added per nesting level.
        /// </summary>
        const int DepthValue = 4;
        private static void ToDebugString(this object obj, StringBuilder sb, int depth)
        {
            #region IDictionary
            var dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                ToDebugString(dictionary, sb, depth);
                return;
            }
            #endregion

            #region IEnumerable
            var objects = obj as IEnumerable;
            // Strings are IEnumerable of char, so they are excluded here and printed whole instead
            // of as a list of characters.
            if (objects != null && !(obj is string))
            {
                ToDebugString(objects, sb, depth);
                return;
            }
            #endregion

            sb.Append(obj);
        }

        private static void ToDebugString(this IDictionary dictionary, StringBuilder sb, int depth = 0)
        {
            sb.Append("{");
            var depthString = new string(' ', IncreaseDepth(depth));
            // Entries sit two steps right of the caller's depth, and the closing brace sits one
            // step right. At depth 0, {1: 5} renders as "{", a newline, 8 spaces, "{1|1 = 5}", a
            // newline, 4 spaces, and "}".
            var prefixDepth = IncreaseDepth(IncreaseDepth(depth));
            var prefixString = new string(' ', prefixDepth);
            var newLinefistTime = false;
            foreach (DictionaryEntry keyValuePair in dictionary)
            {
                sb.AppendLine();

                #region Key
                if (keyValuePair.Key is byte)
                {
                    string codeName = ParameterCodeToString == null ? keyValuePair.Key.ToString() : ParameterCodeToString((byte)keyValuePair.Key);
                    sb.AppendFormat("{2}{{{0}|{1} = ", keyValuePair.Key, codeName, prefixString);
                }
                else
                    sb.AppendFormat("{1}{{{0} = ", keyValuePair.Key, prefixString);
                #endregion

                // Print Object
                ToDebugString(keyValuePair.Value, sb, prefixDepth);

                // A nested dictionary ends without a newline, so one is added before its entry's
                // brace.
                if (keyValuePair.Value is IDictionary)
                {
                    sb.AppendLine();
                    sb.AppendFormat("{0}}}", prefixString);  // Just in case this is the last element in a list.
                }
                else if (keyValuePair.Value is IEnumerable && !(keyValuePair.Value is string))
                {
                    sb.AppendFormat("{0}}}", prefixString);
                }
                else
                {
                    sb.Append("}");
                }
                newLinefistTime = true;
            }

            // An empty dictionary stays on one line, such as "{    }" at depth 0.
            if (newLinefistTime)
                sb.AppendLine();

            sb.AppendFormat("{0}}}", depthString);
        }

        public static string ToDebugString(this Dictionary<byte, object> dictionary, string prefix = "")
        {
            StringBuilder sb = new StringBuilder(prefix);
            // The cast routes to the dictionary formatter, and the prefix is written ahead of the
            // output.
            ToDebugString((IDictionary)dictionary, sb, 0);
            return sb.ToString();
        }

        private static void ToDebugString(this IEnumerable objects, StringBuilder sb, int depth)
        {
            sb.Append("[");
            foreach (object o in objects)
            {
                ToDebugString(o, sb, depth + DepthValue);
                // Dictionaries get no comma, but every other element does, including the last one.
                if (!(o is IDictionary))
                {
                    sb.Append(",");
                }
            }
            sb.Append("]");
            sb.AppendLine();
        }

        private static int IncreaseDepth(int depth)
        {
            return depth + DepthValue;
        }
    }
}
