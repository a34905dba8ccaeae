/*
 * Joins an argument array into one command line under the Windows quoting rules. Arguments without
 * spaces, tabs or quotes pass through unchanged. Any other argument is wrapped in quotes, and the
 * backslashes before a quote or before the closing quote are doubled.
 */
using System.Linq;
using System.Text;

namespace landaRex
{
    public static class CommandLineUtil
    {
        /// <summary>
        /// One command line from the arguments, quoted and escaped as the Windows argument
        /// parser reads them back.
        /// </summary>
        public static string EscapeArguments(string[] args)
        {
            return string.Join(" ", (args ?? new string[0]).Select(escape));
        }

        private static string escape(string arg)
        {
            // Empty and null arguments fail this test and come out as "", so they survive as an
            // empty argument.
            if (!string.IsNullOrEmpty(arg) && arg.IndexOfAny(new[] { ' ', '\t', '"' }) < 0)
                return arg;
            StringBuilder sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Backslashes before a quote are doubled and one more escapes the quote; other
                // backslashes stay as they are. For example, a\"b becomes a\\\"b, while a\b stays
                // a\b.
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                sb.Append(c);
            }
            // Trailing backslashes are doubled so they cannot escape the closing quote. For
            // example, the argument my dir\ becomes "my dir\\".
            sb.Append('\\', backslashes * 2);
            return sb.Append('"').ToString();
        }
    }
}
