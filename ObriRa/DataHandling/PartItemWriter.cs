using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Sylenix.Utils;

namespace ObriRa.DataHandling
{
    /// <summary>
    /// Reads the parts of the part-queue files and writes the list of parts offered to the user.
    /// A queue file is UTF-8 text, one part a line: name;material;manufacturer ID;model file.
    /// Empty lines and lines starting with '#' are skipped; a line with fewer than four fields is
    /// not a part.
    /// </summary>
    public static class PartItemWriter
    {
        private const char Separator = ';';

        /// <summary>
        /// The file the offered parts are written to: partiteminfos.3ox in the application's folder
        /// under ApplicationData\SYLENIX.
        /// </summary>
        public static string PartItemInfosFile
        {
            get
            {
                string appId = Sylenix.AppBase.Application.Instance?.AppID ?? string.Empty;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", appId, "partiteminfos.3ox");
            }
        }

        /// <summary>
        /// The parts of all files in their order; a file that cannot be read is logged and skipped.
        /// </summary>
        public static List<PartItem> ReadPartItems(List<string> queueFiles)
        {
            Logger fmLog = new Logger(typeof(PartItemWriter), "ReadPartItems");
            List<PartItem> partItems = new List<PartItem>();
            foreach (string queueFile in queueFiles)
            {
                try
                {
                    // A model file given relative is relative to the queue file's folder.
                    string folder = Path.GetDirectoryName(Path.GetFullPath(queueFile));
                    foreach (string line in File.ReadAllLines(queueFile, Encoding.UTF8))
                    {
                        if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                            continue;
                        string[] fields = line.Split(Separator);
                        if (fields.Length >= 4)
                            partItems.Add(new PartItem(fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), Path.Combine(folder, fields[3].Trim())));
                    }
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
                {
                    fmLog.Log_Info(string.Format("Part queue file '{0}' cannot be read: {1}", queueFile, e.Message));
                }
            }
            return partItems;
        }

        /// <summary>
        /// Writes the parts to PartItemInfosFile in the queue-file format; false when it cannot be
        /// written.
        /// </summary>
        public static bool WritePartItemInfos(List<PartItem> partItems)
        {
            try
            {
                string file = PartItemInfosFile;
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                List<string> lines = new List<string>();
                foreach (PartItem part in partItems)
                {
                    lines.Add(string.Join(Separator.ToString(), part.Name, part.Material, part.ManufacturerID, part.FilePath));
                }
                File.WriteAllLines(file, lines, Encoding.UTF8);
                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                new Logger(typeof(PartItemWriter), "WritePartItemInfos").Log_Info(e.Message);
                return false;
            }
        }
    }
}
