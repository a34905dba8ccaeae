using System;
using System.IO;
using OpenMcdf;

namespace Sylenix.Utils
{
    /// <summary>
    /// A project file is a compound document; the production center reads the production info
    /// and the project description it embeds.
    /// </summary>
    public sealed partial class CompoundDocUtils
    {
        public const string ProductionInfoStream = "ProductionInfo";
        public const string ProjectStream = "Project";

        /// <summary>
        /// The production info (XML, UTF-8) of a project file; null for a file that is missing,
        /// not a compound document or without production info.
        /// </summary>
        public static byte[] ExtractProductionInfo(string path)
        {
            return ExtractStream(path, ProductionInfoStream);
        }

        /// <summary>
        /// The bytes of the named stream in the root storage, or null.
        /// </summary>
        public static byte[] ExtractStream(string path, string streamName)
        {
            try
            {
                using (RootStorage root = RootStorage.OpenRead(path))
                {
                    if (!root.TryOpenStream(streamName, out CfbStream stream))
                        return null;
                    using (stream)
                    using (MemoryStream bytes = new MemoryStream())
                    {
                        stream.CopyTo(bytes);
                        return bytes.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
