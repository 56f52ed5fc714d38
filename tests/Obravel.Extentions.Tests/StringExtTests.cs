/*
 * Checks ToDebugString output for a byte-keyed parameter dictionary holding a string, a list and a
 * nested dictionary, both with and without the static ParameterCodeToString naming hook.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Obravel.Extentions.Tests
{
    /// <summary>
    /// Тесты <see cref="StringExt" />; <see cref="StringExt.ParameterCodeToString" /> задается только здесь
    /// </summary>
    public class StringExtTests
    {
        private static readonly Dictionary<byte, object> Parameters = new Dictionary<byte, object>
        {
            { 1, "box" },
            { 2, new List<int> { 7, 8 } },
            { 3, new Dictionary<string, object> { { "x", 5 } } }
        };

        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, lines);
        }

        [Fact]
        public void ToDebugStringWithoutCodeNames()
        {
            // Each entry is written as {code|name = value}, with the code repeated when no hook is
            // set. Lists end with a trailing comma, nested dictionaries are indented one level
            // deeper, and the prefix comes before the opening brace.
            Assert.Equal(Lines(
                "p:{",
                "        {1|1 = box}",
                "        {2|2 = [7,8,]",
                "        }",
                "        {3|3 = {",
                "                {x = 5}",
                "            }",
                "        }",
                "    }"), Parameters.ToDebugString("p:"));
            // An empty dictionary still gives the braces with their inner padding.
            Assert.Equal("{    }", new Dictionary<byte, object>().ToDebugString());
        }

        [Fact]
        public void ToDebugStringWithCodeNames()
        {
            StringExt.ParameterCodeToString = code => "n" + code;
            try
            {
                Assert.Equal(Lines(
                    "{",
                    "        {1|n1 = box}",
                    "    }"), new Dictionary<byte, object> { { 1, "box" } }.ToDebugString());
            }
            finally
            {
                // The hook is static and shared, so it is reset even if the assertion fails,
                // keeping the other test on the unnamed format.
                StringExt.ParameterCodeToString = null;
            }
        }
    }
}
