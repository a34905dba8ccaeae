/*
 * scans a calculation folder and builds a CalculationInstance for each date directory holding
 * calcinfo.xml. ReadCalculations walks the direct subdirectories, recursing into blank folders,
 * and filters by age. ReadCalculationFromDateDirectory parses the xml's top-level elements with
 * the small attribute helpers, which fall back to defaults only when an attribute is missing, then
 * attaches the project images found by ReadProjectImages. a parse failure inside one directory
 * makes that calculation null unless throwOnError is set, so one bad file does not stop the scan.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

using Sylenix.Geo;

namespace fmCalculationInfo
{
    /// <summary>
    /// reads calculation instances from the calculation folder
    /// each calculation lives in its own date directory, holding calcinfo.xml
    /// and optionally the project images screen.(png|jpg|bmp) and screen_01 .. screen_19
    /// </summary>
    public static class CalculationReader
    {
        #region constants
        public const string InfoFileName = "calcinfo.xml";
        private const string imageFileName = "screen";
        /// <summary>
        /// name of the file whose mere presence marks a directory as a blank folder; its content is
        /// never read.
        /// </summary>
        private const string blankFolderMarker = "hdcalcfldr";
        /// <summary>
        /// order matters: the first extension found wins, so screen.png hides screen.jpg and
        /// screen.bmp.
        /// </summary>
        private static readonly string[] imageExtensions = new string[] { ".png", ".jpg", ".bmp" };
        #endregion

        #region methods

        /// <summary>
        /// reads all calculations in the date directories below calculationPath (and below its blank folders),
        /// younger than the given number of days (0: all)
        /// unreadable calculations are skipped
        /// </summary>
        public static List<CalculationInstance> ReadCalculations(string calculationPath, int days)
        {
            List<CalculationInstance> result = new List<CalculationInstance>();
            // a missing or empty path yields an empty list, not null.
            if (String.IsNullOrEmpty(calculationPath) || !Directory.Exists(calculationPath))
            {
                return result;
            }

            // only direct subdirectories are looked at, in the order the file system returns them;
            // files in calculationPath itself are ignored.
            foreach (string dateDirectory in Directory.GetDirectories(calculationPath))
            {
                // a blank folder, marked by hdcalcfldr, holds the date directories of its calculations
                if (File.Exists(Path.Combine(dateDirectory, blankFolderMarker)))
                {
                    // the same days limit applies inside. a blank folder is never read as a
                    // calculation itself, even when it holds calcinfo.xml, and blank folders
                    // nested in blank folders are walked too.
                    result.AddRange(ReadCalculations(dateDirectory, days));
                    continue;
                }
                // images are loaded for every calculation read, and errors are swallowed, so
                // unreadable directories come back null and are skipped.
                CalculationInstance ci = ReadCalculationFromDateDirectory(dateDirectory, true);
                if (ci == null)
                {
                    continue;
                }
                // the cutoff is now minus days: with days 7 a calculation stamped 6 days ago is
                // kept and one stamped 8 days ago is dropped. days 0 or negative keep all. the
                // stamp may be the directory's write time, see below.
                if (days > 0 && ci.TimeStamp < DateTime.Now.AddDays(-days))
                {
                    // the dropped instance is disposed here, since nothing else holds it and it
                    // was built with its images loaded.
                    ci.Dispose();
                    continue;
                }
                result.Add(ci);
            }
            return result;
        }

        /// <summary>
        /// reads the calculation of a date directory
        /// returns null, when the directory holds no calcinfo.xml, or when it cannot be read
        /// and throwOnError is not set
        /// </summary>
        public static CalculationInstance ReadCalculationFromDateDirectory(string dateDirectory, bool loadProjectImages, bool throwOnError = false)
        {
            // a null directory combines to the bare file name, which is then looked up relative to
            // the current directory.
            string infoFilePath = Path.Combine(dateDirectory ?? String.Empty, InfoFileName);
            // a missing calcinfo.xml returns null even with throwOnError set.
            if (!File.Exists(infoFilePath))
            {
                return null;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(infoFilePath);
                XmlElement root = doc.DocumentElement;
                // a root with another name goes through the same catch as any other parse error.
                if (root == null || root.Name != "calcinfo")
                {
                    throw new FormatException("No calcinfo element in " + infoFilePath);
                }

                // machinetool, fixture and statSummary keep the last such element and stay null
                // when absent; the lists keep document order, duplicates included.
                MachinetoolCalcInfo machinetool = null;
                FixtureCalcInfo fixture = null;
                StatSummaryCalcInfo statSummary = null;
                List<FixtureSlotCalcInfo> fixtureSlots = new List<FixtureSlotCalcInfo>();
                List<BlankCalcInfo> blanks = new List<BlankCalcInfo>();
                List<PartCalcInfo> parts = new List<PartCalcInfo>();
                List<ToolCalcInfo> tools = new List<ToolCalcInfo>();
                List<NCSCalcInfo> ncss = new List<NCSCalcInfo>();
                List<ToolpathCalcInfo> toolpaths = new List<ToolpathCalcInfo>();
                List<StatisticCalcInfo> statistics = new List<StatisticCalcInfo>();
                List<NCCalcInfo> ncFiles = new List<NCCalcInfo>();

                // only direct children are read; non-element nodes and unknown element names are
                // skipped, so extra elements do not break reading.
                foreach (XmlNode node in root.ChildNodes)
                {
                    XmlElement e = node as XmlElement;
                    if (e == null)
                    {
                        continue;
                    }
                    switch (e.Name)
                    {
                        case "machinetool":
                            machinetool = new MachinetoolCalcInfo(Str(e, "name"), Str(e, "value"));
                            break;
                        case "fixture":
                            fixture = new FixtureCalcInfo(Str(e, "name"), Str(e, "instanceId"));
                            break;
                        case "fixtureSlot":
                            fixtureSlots.Add(new FixtureSlotCalcInfo(Int(e, "index"), Str(e, "name")));
                            break;
                        case "blank":
                            // toolpathLengthFactor defaults to 1.0, not 0, when absent; the
                            // scaling values stay strings.
                            blanks.Add(new BlankCalcInfo(Int(e, "index"), Int(e, "fixtureSlotIndex"), Str(e, "name"),
                                Str(e, "charge"), Str(e, "externalID"), Str(e, "typeName"), Str(e, "geoTypeName"), Str(e, "materialName"),
                                Dbl(e, "height"), Dbl(e, "nominalHeight"), Dbl(e, "toolpathLengthFactor", 1.0), Bool(e, "isPrefabBlank"),
                                Bool(e, "materialScalingRequired"), Str(e, "scalingX"), Str(e, "scalingY"), Str(e, "scalingZ"),
                                Dbl(e, "blankZRotation"), Str(e, "colorScheme"), null));
                            break;
                        case "part":
                            parts.Add(ReadPart(e));
                            break;
                        case "tool":
                            tools.Add(new ToolCalcInfo(Int(e, "index"), Int(e, "id"), Int(e, "type"), Str(e, "name"), Dbl(e, "radius"), Dbl(e, "length")));
                            break;
                        case "ncs":
                            ncss.Add(new NCSCalcInfo(Int(e, "index"), Pt(e, "origin"),
                                Vec(e, "x"), Vec(e, "y"), Vec(e, "z")));
                            break;
                        case "toolpath":
                            // status defaults to "OK"; Enum.Parse is case-sensitive here, so an
                            // unknown or lower-case status throws and fails the whole calculation.
                            toolpaths.Add(new ToolpathCalcInfo(Int(e, "id"), Int(e, "index"), Str(e, "name"), Int(e, "partIndex"), Int(e, "toolIndex"),
                                Int(e, "ncsIndex"), Int(e, "frameID"), Pt(e, "origin"),
                                Vec(e, "x"), Vec(e, "y"), Vec(e, "z"), Dbl(e, "g0Length"), Dbl(e, "g1Length"), Time(e, "g0Time"), Time(e, "g1Time"),
                                (ToolpathCalcInfo.ToolpathStatus)Enum.Parse(typeof(ToolpathCalcInfo.ToolpathStatus), Str(e, "status", "OK")), Str(e, "value")));
                            break;
                        case "statistic":
                            statistics.Add(new StatisticCalcInfo(Int(e, "id"), Str(e, "name"), Int(e, "partIndex"), Int(e, "toolIndex"), Int(e, "toolpathIndex"),
                                Int(e, "ncsIndex"), Dbl(e, "g0Length"), Dbl(e, "g1Length"), Time(e, "g0Time"), Time(e, "g1Time"), Str(e, "value")));
                            break;
                        case "statSummary":
                            statSummary = new StatSummaryCalcInfo(Int(e, "toolChanges"), Time(e, "millingTime"));
                            break;
                        case "ncFile":
                            ncFiles.Add(new NCCalcInfo(Str(e, "name"), (NCCalcInfo.NCCalcStatus)Enum.Parse(typeof(NCCalcInfo.NCCalcStatus), Str(e, "status", "OK")),
                                Dbl(e, "g0Length"), Dbl(e, "g1Length"), Time(e, "g0Time"), Time(e, "g1Time")));
                            break;
                    }
                }

                // the time stamp is parsed in invariant culture; without it the directory's last
                // write time is used instead, and that time drives the age filter in
                // ReadCalculations.
                DateTime timeStamp = root.HasAttribute("timeStamp")
                    ? DateTime.Parse(root.GetAttribute("timeStamp"), CultureInfo.InvariantCulture)
                    : Directory.GetLastWriteTime(dateDirectory);

                // not loading images still passes an empty dictionary, never null.
                Dictionary<uint, Image> projectImages = loadProjectImages ? ReadProjectImages(dateDirectory) : new Dictionary<uint, Image>();

                CalculationInstance ci = new CalculationInstance(machinetool, fixture, fixtureSlots, blanks, parts, tools, ncss, toolpaths,
                    statSummary, statistics, projectImages, timeStamp, dateDirectory, Str(root, "ncOutput"), Int(root, "jobCount"));
                ci.NCOutputMultiFiles = Bool(root, "ncOutputMultiFiles");
                ci.NCfiles.AddRange(ncFiles);
                ci.InfoFilePath = infoFilePath;
                return ci;
            }
            catch (Exception)
            {
                // throw without an operand rethrows with the original stack; otherwise control
                // falls through to return null.
                if (throwOnError)
                {
                    throw;
                }
            }
            return null;
        }

        private static PartCalcInfo ReadPart(XmlElement e)
        {
            // blankSlotIndex and imageIndex default to -1 when missing, while the other indices
            // default to 0.
            PartCalcInfo part = new PartCalcInfo(Int(e, "index"), Int(e, "blankIndex"), Str(e, "name"))
            {
                BlankSlotIndex = Int(e, "blankSlotIndex", -1),
                ImageIndex = Int(e, "imageIndex", -1),
                CalcSuccess = Bool(e, "calcSuccess"),
                ToolPathsExist = Bool(e, "toolPathsExist"),
                MeshLoaded = Bool(e, "meshLoaded"),
                SystemLocked = Bool(e, "systemLocked"),
                Selected = Bool(e, "selected"),
                TagId = Str(e, "tagId"),
                LocStringType = Str(e, "type"),
                FilePath = Str(e, "filePath"),
                StrategyName = Str(e, "strategyName"),
                NCOutName = Str(e, "ncOutName")
            };
            // implant and property children are collected in document order; other children are
            // ignored.
            foreach (XmlNode node in e.ChildNodes)
            {
                XmlElement c = node as XmlElement;
                if (c == null)
                {
                    continue;
                }
                if (c.Name == "implant")
                {
                    part.ImplantNames.Add(Str(c, "name"));
                }
                else if (c.Name == "property")
                {
                    part.UserProperties.Add(new PartProperty(Str(c, "name"), Str(c, "label"), Str(c, "value"), Bool(c, "hidden"), Bool(c, "mandatory")));
                }
            }
            return part;
        }

        /// <summary>
        /// screen.ext gets id 0, screen_01.ext .. screen_19.ext get ids 1 .. 19
        /// </summary>
        private static Dictionary<uint, Image> ReadProjectImages(string dateDirectory)
        {
            // ids run 0 to 19 and gaps are allowed: screen.png and screen_03.jpg give ids 0 and 3
            // only.
            Dictionary<uint, Image> images = new Dictionary<uint, Image>();
            for (uint i = 0; i < 20; i++)
            {
                // "{0:00}" pads to two digits, so i 5 gives screen_05 and i 0 gives plain screen.
                string baseName = Path.Combine(dateDirectory, imageFileName + (i == 0 ? String.Empty : String.Format("_{0:00}", i)));
                foreach (string ext in imageExtensions)
                {
                    if (File.Exists(baseName + ext))
                    {
                        // Image.FromFile keeps the file open for as long as the image lives; a
                        // file that is not a valid image throws, which fails the whole
                        // calculation.
                        images.Add(i, Image.FromFile(baseName + ext));
                        break;
                    }
                }
            }
            return images;
        }

        /// <summary>
        /// an attribute present but empty returns "", not the default.
        /// </summary>
        private static string Str(XmlElement e, string name, string def = "")
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : def;
        }

        private static int Int(XmlElement e, string name, int def = 0)
        {
            // the default applies only to a missing attribute; an empty or non-numeric value
            // throws FormatException.
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }

        private static double Dbl(XmlElement e, string name, double def = 0.0)
        {
            // invariant culture, so "1.5" reads as 1.5 on any system locale, while "1,5" throws.
            return e.HasAttribute(name) ? double.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }

        private static bool Bool(XmlElement e, string name)
        {
            string value = Str(e, name);
            // only "1" or "true" in any case are true; "yes", "0", missing or empty give false.
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        private static TimeSpan Time(XmlElement e, string name)
        {
            // invariant TimeSpan format: "01:30:00" is 90 minutes, and a missing attribute gives
            // zero.
            return e.HasAttribute(name) ? TimeSpan.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : TimeSpan.Zero;
        }

        /// <summary>
        /// "x y z", missing: 0 0 0
        /// </summary>
        private static double[] Xyz(XmlElement e, string name)
        {
            double[] xyz = new double[3];
            // runs of spaces are collapsed by RemoveEmptyEntries; other whitespace such as tabs is
            // not a separator and makes the parse throw.
            string[] values = Str(e, name).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // extra values are ignored and missing ones stay 0: "1 2" gives 1 2 0, "1.5 -2 3 9"
            // gives 1.5 -2 3.
            for (int i = 0; i < values.Length && i < 3; i++)
            {
                xyz[i] = double.Parse(values[i], CultureInfo.InvariantCulture);
            }
            return xyz;
        }

        private static Point3d Pt(XmlElement e, string name)
        {
            double[] xyz = Xyz(e, name);
            return new Point3d(xyz[0], xyz[1], xyz[2]);
        }

        private static Vector3d Vec(XmlElement e, string name)
        {
            double[] xyz = Xyz(e, name);
            return new Vector3d(xyz[0], xyz[1], xyz[2]);
        }

        #endregion
    }
}
