/*
 * Holds every result of one machine calculation as flat lists of fixture slots, blanks, parts,
 * tools, NC suborigins, toolpaths, statistics and NC files, and links them into a hierarchy by
 * matching integer indices. The full constructor stores the given lists and then calls
 * BuildDependencies. That method attaches blanks to fixture slots, parts to blanks, and toolpaths
 * with their tools, statistics and NCS entries to parts. Each list property creates an empty list
 * on first read, so callers never receive null and can add items directly. SlotBlanks is derived
 * from slots and blanks on first read and cached. Dispose releases the project images.
 */
using Sylenix.Geo;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace fmCalculationInfo
{
    /// <summary>
    /// all informations about a calculation instance
    /// </summary>
    public class CalculationInstance : IDisposable
    {
        #region data structures

        // indivitual items of calculation instance
        protected List<FixtureSlotCalcInfo> mFixtureSlots;
        /// <summary>
        /// Each list is either handed in by the full constructor or created empty by its property
        /// getter on first read; the properties return these same list objects, so adding to a
        /// property's result changes the instance.
        /// </summary>
        protected List<BlankCalcInfo> mBlanks;
        protected List<PartCalcInfo> mParts;
        protected List<ToolCalcInfo> mTools;
        protected List<NCSCalcInfo> mNCSS;   // NCSS = NC suborigins
        protected List<ToolpathCalcInfo> mToolpaths;
        protected List<StatisticCalcInfo> mStatistics;
        protected List<NCCalcInfo> mNCfiles;


        // derived data
        protected List<SlotBlankCalcInfo> mSlotBlanks;

        #endregion


        #region properties
        /// <summary>
        /// description of machinetool
        /// </summary>
        public MachinetoolCalcInfo Machinetool
        { get; set; }

        /// <summary>
        /// description of fixture
        /// </summary>
        public FixtureCalcInfo Fixture
        { get; set; }

        /// <summary>
        /// list of fixture slots (taken from fixture)
        /// </summary>
        public List<FixtureSlotCalcInfo> FixtureSlots
        {
            get
            {
                // Created lazily, so an instance from the default constructor, or one given a null
                // list, still hands out a usable list; later reads return the same object.
                if (mFixtureSlots == null)
                {
                    mFixtureSlots = new List<FixtureSlotCalcInfo>();
                }
                return mFixtureSlots;
            }
        }

        /// <summary>
        /// list with all informations of blanks
        /// </summary>
        public List<BlankCalcInfo> Blanks
        {
            get
            {
                if (mBlanks == null)
                {
                    mBlanks = new List<BlankCalcInfo>();
                }
                return mBlanks;
            }
        }

        /// <summary>
        /// list with all informations of parts
        /// </summary>
        public List<PartCalcInfo> Parts
        {
            get
            {
                if (mParts == null)
                {
                    mParts = new List<PartCalcInfo>();
                }
                return mParts;
            }
        }

        /// <summary>
        /// list of tools 
        /// </summary>
        public List<ToolCalcInfo> Tools
        {
            get
            {
                if (mTools == null)
                {
                    mTools = new List<ToolCalcInfo>();
                }
                return mTools;
            }
        }

        /// <summary>
        /// Entries are matched to toolpaths in BuildDependencies by comparing NCSCalcInfo.Index
        /// with ToolpathCalcInfo.NCSIndex.
        /// </summary>
        public List<NCSCalcInfo> NCSS
        {
            get
            {
                if (mNCSS == null)
                {
                    mNCSS = new List<NCSCalcInfo>();
                }
                return mNCSS;
            }
        }

        /// <summary>
        /// Each toolpath is attached in BuildDependencies to the part whose Index equals its
        /// PartIndex.
        /// </summary>
        public List<ToolpathCalcInfo> Toolpaths
        {
            get
            {
                if (mToolpaths == null)
                {
                    mToolpaths = new List<ToolpathCalcInfo>();
                }
                return mToolpaths;
            }
        }

        /// <summary>
        /// informations for total statistic
        /// </summary>
        public StatSummaryCalcInfo StatSummary
        { get; set; }


        /// <summary>
        /// statistics for several toolpaths
        /// no merger is done this time
        /// </summary>
        public List<StatisticCalcInfo> Statistics
        {
            get
            {
                if (mStatistics == null)
                {
                    mStatistics = new List<StatisticCalcInfo>();
                }
                return mStatistics;
            }
        }


        /// <summary>
        /// Neither constructor sets this list, so it is filled only by adding to the list this
        /// getter returns, or by a subclass through mNCfiles.
        /// </summary>
        public List<NCCalcInfo> NCfiles
        {
            get
            {
                if (mNCfiles == null)
                {
                    mNCfiles = new List<NCCalcInfo>();
                }
                return mNCfiles;
            }
        }


        /// <summary>
        /// images of project tree, stored by ids
        /// </summary>
        public Dictionary<uint, Image> ProjectImages
        { get; set; }

        /// <summary>
        /// time stamp of calculation
        /// </summary>
        public DateTime TimeStamp
        { get; set; }


        

        /// <summary>
        /// directory of calculation
        /// </summary>
        public string DateDirectory
        { get; set; }

        /// <summary>
        /// first subdirectory of date directory, if available
        /// </summary>
        public string POFDirectory
        {
            get
            {
                // A null, empty or nonexistent DateDirectory makes Directory.Exists return false,
                // so the result is then String.Empty rather than an exception.
                if (System.IO.Directory.Exists(DateDirectory))
                {
                    string[] prjDirs = System.IO.Directory.GetDirectories(DateDirectory);
                    if (prjDirs != null && prjDirs.Length > 0)
                    {
                        // Directory.GetDirectories does not promise any order, so with several
                        // subdirectories the one returned here depends on the file system.
                        return prjDirs[0];
                    }
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// nc output
        /// </summary>
        public string NCOutput
        { get; set; }

        /// <summary>
        /// nc output into multiple files
        /// </summary>
        public bool NCOutputMultiFiles
        { get; set; }


        /// <summary>
        /// number of jobs
        /// </summary>
        public int JobCount
        { get; set; }

        /// <summary>
        /// derived property from blanks/fixture slots/parts
        /// this is generated when the property is called the first time
        /// please care of a possibly recalculation, when you make manipulations 
        /// to any of this information
        /// </summary>
        public List<SlotBlankCalcInfo> SlotBlanks
        {
            get
            {
                if (this.mSlotBlanks == null)
                {
                    // Built once from the current slots and blanks and then reused; later edits to
                    // either list, or another BuildDependencies call, do not rebuild it, because
                    // nothing resets mSlotBlanks.
                    mSlotBlanks = SlotBlankCalcInfo.GenerateSlotBlanks(FixtureSlots, Blanks);
                }
                return mSlotBlanks;
            }
        }


        /// <summary>
        /// path to informations file
        /// </summary>
        public string InfoFilePath
        {
            get { return mInfoFilePath; }
            set { mInfoFilePath = value; }
        }
        /// <summary>
        /// Starts as an empty string, so the getter returns empty text rather than null until a
        /// value is set.
        /// </summary>
        private string mInfoFilePath = string.Empty;

        #endregion

        #region constructors
        /// <summary>
        /// default constructor for subclassing
        /// </summary>
        public CalculationInstance()
        {
        }

        /// <summary>
        /// constructor with all data
        /// </summary>
        public CalculationInstance(
            MachinetoolCalcInfo machinetool,
            FixtureCalcInfo fixture,
            List<FixtureSlotCalcInfo> fixtureSlots,
            List<BlankCalcInfo> blanks,
            List<PartCalcInfo> parts,
            List<ToolCalcInfo> tools,
            List<NCSCalcInfo> ncss,
            List<ToolpathCalcInfo> toolpaths,
            StatSummaryCalcInfo statSummary,
            List<StatisticCalcInfo> statistics,
            Dictionary<uint, Image> projectImages,
            DateTime timeStamp,
            string dateDirectory,
            string ncOutput,
            int jobCount)
        {
            this.Machinetool = machinetool;
            this.Fixture = fixture;

            // The lists are stored by reference, not copied, so later changes the caller makes to
            // them show up here; a null argument is replaced by an empty list on first property
            // read.
            this.mFixtureSlots = fixtureSlots;
            this.mBlanks = blanks;
            this.mParts = parts;
            this.mTools = tools;

            this.mNCSS = ncss;
            this.mToolpaths = toolpaths;

            this.StatSummary = statSummary;
            this.mStatistics = statistics;

            this.ProjectImages = projectImages;
            this.TimeStamp = timeStamp;
            this.DateDirectory = dateDirectory;

            // NCOutputMultiFiles and InfoFilePath are not among the arguments and keep their
            // defaults, false and an empty string.
            this.NCOutput = ncOutput;
            this.JobCount = jobCount;


            // disstribute stuff
            BuildDependencies();
        }


        #endregion

        #region destructor
        ~CalculationInstance()
        {
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            result.Append("CalculationInstance:");
            result.Append("\t|\t");
            return result.ToString();
        }

        /// <summary>
        /// distributes all object hierarchies
        /// </summary>
        public void BuildDependencies()
        {
            // Runs three passes over the flat lists and may be called again after they change.
            // Each getter creates its list when needed, so an absent list just gives a loop with
            // no iterations.
            if (FixtureSlots != null)
            {
                foreach (FixtureSlotCalcInfo fsi in FixtureSlots)
                {
                    if (fsi != null)
                    {
                        if (Blanks != null)
                        {
                            foreach (BlankCalcInfo bi in Blanks)
                            {
                                // Only the first blank whose FixtureSlotIndex matches is linked,
                                // because of the break; a slot with no matching blank keeps
                                // whatever Blank it already had.
                                if (bi != null && bi.FixtureSlotIndex == fsi.Index)
                                {
                                    fsi.Blank = bi;
                                    break;
                                }
                            }
                        }


                    }
                }
            }


            // Each blank gets a fresh list of the parts whose BlankIndex equals its Index. This
            // replaces any list passed to the blank's constructor, and a blank without matches
            // gets an empty list, so its HasParts is false.
            if (Blanks != null)
            {
                foreach (BlankCalcInfo bi in Blanks)
                {
                    if (bi != null)
                    {
                        List<PartCalcInfo> parts = new List<PartCalcInfo>();
                        if (Parts != null)
                        {
                            foreach (PartCalcInfo pi in Parts)
                            {
                                if (pi != null && pi.BlankIndex == bi.Index)
                                {
                                    parts.Add(pi);
                                }
                            }
                        }
                        bi.Parts = parts;
                    }
                }
            }

            // For each part, the toolpaths whose PartIndex equals the part's Index are gathered,
            // and for each such toolpath its tool, statistics and NCS entry are looked up. The
            // cost grows with parts times toolpaths times the sizes of those lists.
            if (Parts != null)
            {
                foreach (PartCalcInfo pi in Parts)
                {
                    if (pi != null)
                    {
                        List<ToolCalcInfo> tools = new List<ToolCalcInfo>();
                        List<ToolpathCalcInfo> tps = new List<ToolpathCalcInfo>();
                        List<StatisticCalcInfo> stats = new List<StatisticCalcInfo>();
                        List<NCSCalcInfo> ncsis = new List<NCSCalcInfo>();

                        if (this.Toolpaths != null)
                        {
                            foreach (ToolpathCalcInfo tpi in Toolpaths)
                            {
                                if (tpi != null && pi.Index == tpi.PartIndex)
                                {// toolpath belongs to part

                                    tps.Add(tpi);

                                    if (Tools != null)
                                    {
                                        // Matches are added once per toolpath with no duplicate
                                        // check. If toolpaths 5 and 6 of part 2 both use ToolIndex
                                        // 1, that tool appears twice in part 2's Tools; an NCS
                                        // entry shared by several toolpaths repeats the same way.
                                        foreach (ToolCalcInfo tci in Tools)
                                        {
                                            if (tci != null && tci.Index == tpi.ToolIndex)
                                            {
                                                tools.Add(tci);
                                            }
                                        }
                                    }

                                    if (Statistics != null)
                                    {
                                        foreach (StatisticCalcInfo sti in Statistics)
                                        {
                                            // Statistics are tied to a toolpath by ToolpathIndex
                                            // matching the toolpath's Index, not its ID.
                                            if (sti != null && sti.ToolpathIndex == tpi.Index)
                                            {
                                                stats.Add(sti);
                                            }
                                        }
                                    }

                                    if (NCSS != null)
                                    {
                                        foreach (NCSCalcInfo ncsi in NCSS)
                                        {
                                            if (ncsi != null && ncsi.Index == tpi.NCSIndex)
                                            {
                                                ncsis.Add(ncsi);
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        // Each collection is assigned only when it is non-empty, so a part with no
                        // matching toolpaths keeps whatever Tools, ToolPaths, Statistics and
                        // NCSInfos it had before this call.
                        if (tools != null && tools.Count > 0)
                        {
                            pi.Tools = tools;
                        }

                        if (tps != null && tps.Count > 0)
                        {
                            pi.ToolPaths = tps;
                        }

                        if (stats != null && stats.Count > 0)
                        {
                            pi.Statistics = stats;
                        }

                        if (ncsis != null && ncsis.Count > 0)
                        {
                            pi.NCSInfos = ncsis;
                        }

                    }
                }
            }
        }



        #endregion

        #region implements IDisposable

        /// <summary>
        /// Disposes every non-null image but leaves the entries in ProjectImages, so the dictionary
        /// afterwards holds disposed images that should not be drawn.
        /// </summary>
        public void Dispose()
        {
            if (ProjectImages != null)
            {
                foreach (Image img in ProjectImages.Values)
                {
                    if (img != null)
                    {
                        img.Dispose();
                    }
                }
            }
        }

        #endregion
    }
}
