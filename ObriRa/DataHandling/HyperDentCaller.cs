using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ObriRa.DataHandling
{
    /// <summary>
    /// Starts hyperDENT, installed beside this program, with the parts to load.
    /// </summary>
    public static class HyperDentCaller
    {
        public const string HyperDentProgram = "fmHyperDent.exe";

        public static string HyperDentPath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(HyperDentCaller).Assembly.Location), HyperDentProgram); }
        }

        /// <summary>
        /// hyperDENT's command line: the overlay this program runs with (-overlay:), then the model
        /// file of every part, each in quotes.
        /// </summary>
        public static string BuildCommandLine(List<PartItem> parts)
        {
            StringBuilder commandLine = new StringBuilder();
            string overlay = Sylenix.AppBase.Application.Instance?.Overlay;
            if (!string.IsNullOrEmpty(overlay))
            {
                commandLine.Append("-overlay:").Append(overlay);
            }
            foreach (PartItem part in parts)
            {
                if (commandLine.Length > 0)
                {
                    commandLine.Append(' ');
                }
                commandLine.Append('"').Append(part.FilePath).Append('"');
            }
            return commandLine.ToString();
        }

        /// <summary>
        /// Starts hyperDENT with the parts; a missing program throws and the caller reports it.
        /// </summary>
        public static void CallHD(List<PartItem> parts)
        {
            Process.Start(new ProcessStartInfo(HyperDentPath, BuildCommandLine(parts)) { UseShellExecute = false });
        }
    }
}
