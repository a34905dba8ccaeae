using System.Linq;
using System.Text;

namespace landaRex
{
    public static partial class CommandLineUtil
    {
        /// <summary>
        /// Joins the arguments into one command line that the Windows argument parser splits back
        /// into the same arguments: an argument that is empty or holds blanks or quotes is quoted,
        /// its quotes escaped and the backslashes before them doubled.
        /// </summary>
        public static string EscapeArguments(params string[] args)
        {
            return string.Join(" ", args.Select(EscapeArgument));
        }

        private static string EscapeArgument(string arg)
        {
            if (!string.IsNullOrEmpty(arg) && arg.IndexOfAny(new[] { ' ', '\t', '\n', '"' }) < 0)
                return arg;

            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in arg ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Backslashes before a quote are doubled and the quote escaped; elsewhere they stay.
                quoted.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                quoted.Append(c);
                backslashes = 0;
            }
            // Backslashes before the closing quote are doubled so they do not escape it.
            return quoted.Append('\\', backslashes * 2).Append('"').ToString();
        }
    }
}
