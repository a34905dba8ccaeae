using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using cyteRel;
using cyteRel.ProductStructure;
using landaRex;

namespace cyteRel.ProductStructure
{
    /// <summary>
    /// License class
    /// </summary>
    /// 

    public class License : LicenseData
    {
        long mPC;
        bool mPS;

        /// <summary>
        /// PC ID
        /// </summary>
        public long PC { get => mPC; set => mPC = value; }

        /// <summary>
        /// PC ID for display - Product code
        /// Provides the PC as Hi_Lo (0_0) or just Lo (0) depending on Product specific
        /// </summary>
        public string DisplayProductCode
        {
            get
            {
                // PC holds two 16-bit parts: bits 16 to 31 are the high part and bits 0 to 15 the
                // low part. Bits above 31 are dropped. For example PC = 196613 (0x00030005) shows
                // as "3_5" when product specific and as "5" otherwise.
                if (IsProductSpecific)
                {
                    var hi = (UInt16)(PC >> 16);
                    var lo = (UInt16)(PC);
                    return hi.ToString() + "_" + lo.ToString();
                }
                else
                {
                    var lo = (UInt16)(PC);
                    return lo.ToString();
                }
            }
        }

        /// <summary>
        /// Product Specific
        /// </summary>
        public bool IsProductSpecific { get => mPS; set => mPS = value; }


        /// <summary>
        /// License constructor
        /// </summary>
        /// <param name="id">Id Name</param>
        /// <param name="name">Name</param>
        /// <param name="productName">Product Name</param>
        /// <param name="pc">PC ID</param>
        /// <param name="ps">Product Sepecific</param>
        /// <param name="timeBomb">Time Bomb</param>
        /// <param name="timeBombActivated">Time Bomb Activated</param>
        /// <param name="licenseCountUsed">License Count Used</param>
        /// <param name="licenseCount">License Count</param>
        /// <param name="expirationDateUsed">Expiration Date Used</param>
        /// <param name="expirationDate">Expiration Date</param>
        /// <param name="maintenanceDateUsed"></param>
        /// <param name="maintenanceDate"></param>
        /// <param name="epd">Extended Protected Data</param>
        /// <param name="bitArray">Feature Map Bits</param>
        /// <param name="bitArrayMandatory">Feature Map Mandatory Bits</param>
        public License(string id, string name, string productName, long pc, bool ps, bool timeBomb, bool timeBombActivated, bool licenseCountUsed, uint licenseCount, bool expirationDateUsed, DateTime expirationDate, bool maintenanceDateUsed, DateTime maintenanceDate, ExtendedProtectedDataSet epd, BitArray bitArray, BitArray bitArrayMandatory) : base(productName, timeBomb, timeBombActivated, licenseCountUsed, licenseCount, expirationDateUsed, expirationDate, maintenanceDateUsed, maintenanceDate, epd, bitArray, bitArrayMandatory)
        {
            // ID and Name are set here because the base constructor call above takes neither of
            // them.
            ID = id;
            Name = name;
            PC = pc;
            IsProductSpecific = ps;
        }

        /// <summary>
        /// Copy: A deep copy of this License
        /// </summary>
        public License Copy
        {
            get
            {
                // The feature-map bit arrays are cloned, so bits changed on the copy do not show
                // in this license.
                return new License(ID, Name, ProductName, PC, IsProductSpecific, TimeBomb, TimeBombActivated, LicenseCountUsed, LicenseCount, LicenseExpirationDate.DateUsed, LicenseExpirationDate.Date, LicenseMaintenanceDate.DateUsed, LicenseMaintenanceDate.Date, EPD.Copy, (BitArray)FeatureMap_BITS.Clone(), (BitArray)FeatureMapMandatory_BITS.Clone());
            }
        }

        /// <summary>
        /// ToString: Returns Product Name, which will display in tables
        /// </summary>
        public override string ToString()
        {
            // Falls back to Name when ProductName is null or empty, so a license without a product
            // name still shows its Name in tables.
            if (String.IsNullOrEmpty(ProductName))
                return Name;
            else
                return ProductName;
        }
    }


    /// <summary>
    /// Container for licenses that also carries the settings they share. ChangeProperty applies a
    /// change to the set first and then to every license in it.
    /// </summary>
    public class LicenseSet : LicenseData
    {
        List<License> mLicenses;

        /// <summary>
        /// Constructor
        /// </summary>
        public LicenseSet()
        {
            // Defaults for a new or container set: all flags on, a single license, and both dates
            // set to the current local date and time, not midnight. EPD and the feature map are
            // not assigned here.
            TimeBomb = true;
            TimeBombActivated = true;
            LicenseCountUsed = true;
            LicenseCount = 1;
            LicenseExpirationDate = new LicenseDate(true, DateTime.Now);
            LicenseMaintenanceDate = new LicenseDate(true, DateTime.Now);
            IsCommercial = true;
            IsNetworkLicence = false;
        }

        /// <summary>
        /// Constructor for LicenseSet
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="tb">Time Bomb</param>
        /// <param name="tba">Time Bomb Activated</param>
        /// <param name="lcused">License Count Used</param>
        /// <param name="lc">License Count</param>
        /// <param name="expDateUsed">Expiration Date Used</param>
        /// <param name="expDate">Expiration Date</param>
        /// <param name="maintenanceDateUsed"></param>
        /// <param name="maintenanceDate"></param>
        /// <param name="epd"></param>
        /// <param name="bitField"></param>
        public LicenseSet(string productName, bool tb,
                            bool tba, bool lcused, uint lc, bool expDateUsed, DateTime expDate, bool maintenanceDateUsed, DateTime maintenanceDate, ExtendedProtectedDataSet epd, BitArray bitField)
        {
            // This constructor takes no ID or Name. Package, Product and ProductOption assign them
            // after calling it.
            ProductName = productName;
            TimeBomb = tb;
            TimeBombActivated = tba;
            LicenseCountUsed = lcused;
            LicenseCount = lc;
            LicenseExpirationDate = new LicenseDate(expDateUsed, expDate);
            LicenseMaintenanceDate = new LicenseDate(maintenanceDateUsed, maintenanceDate);
            // bitField is copied with the BitArray copy constructor, so later changes to the
            // caller's array do not reach this set. Both epd and bitField must be non-null:
            // epd.Copy dereferences epd and the BitArray constructor rejects null.
            EPD = epd.Copy;
            BitField = new BitArray(bitField);
        }

        /// <summary>
        /// Constructor with licenses
        /// </summary>
        /// <param name="lics"></param>
        public LicenseSet(List<License> lics) : this()
        {
            // The list is kept by reference, not copied, so items added through the caller's list
            // appear here too. A null list is replaced by an empty one the first time Licenses is
            // read.
            Licenses = lics;
        }

        /// <summary>
        /// Licenses List
        /// </summary>
        public List<License> Licenses
        {
            get
            {
                // Created on first read, so Licenses never returns null, even after null was
                // assigned.
                if (mLicenses == null)
                    mLicenses = new List<License>();
                return mLicenses;
            }
            set
            {
                // The previous list is cleared before it is dropped. Any other holder of that
                // list, such as the caller that passed it in, sees it emptied.
                if (mLicenses != null)
                {
                    mLicenses.Clear();
                    mLicenses = null;
                }
                mLicenses = value;
            }
        }

        /// <summary>
        /// Add a License
        /// </summary>
        /// <param name="lic"></param>
        public void Add(License lic)
        {
            Licenses.Add(lic);
        }


        /// <summary>
        /// AllLicenses
        /// </summary>
        /// <returns></returns>
        public virtual LicenseSet AllLicenses()
        {
            // The result is a fresh set with default settings, not this set's settings. It holds
            // the same License objects, not copies, so changes made through it affect this tree.
            LicenseSet allLics = new LicenseSet();
            allLics.Licenses.AddRange(Licenses);
            return allLics;
        }

        /// <summary>
        /// Copy: A deep copy of this LicenseSet
        /// </summary>
        public LicenseSet Copy
        {
            get
            {
                // EPD and FeatureMap_BITS go through the constructor, which copies them again.
                // Each license is copied with License.Copy, so the new set shares no License
                // object with this one.
                LicenseSet ls = new LicenseSet(ProductName, TimeBomb,
                                                TimeBombActivated, LicenseCountUsed, LicenseCount, LicenseExpirationDate.DateUsed, LicenseExpirationDate.Date, LicenseMaintenanceDate.DateUsed, LicenseMaintenanceDate.Date, EPD, FeatureMap_BITS);
                foreach (License l in Licenses.WhereNotNull())
                {
                    ls.Add(l.Copy);
                }
                return ls;
            }
        }

        /// <summary>
        /// Called when a property is changed where the only information is prop name and value
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="value"></param>
        public override void ChangeProperty(string propName, object value)
        {
            // oldValue is passed as null when the caller only has the new value.
            ChangeProperty(propName, value, null);
        }

        /// <summary>
        /// Called when a property is changed from the gui with old and new values
        /// </summary>
        /// <param name="propName">Must be the name of a property in this class</param>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        public override void ChangeProperty(string propName, object newValue, object oldValue)
        {
            // This set is updated first, then each license in list order. Every derived
            // ChangeProperty keeps this parent-before-children order.
            base.ChangeProperty(propName, newValue, oldValue);
            foreach (License license in Licenses.WhereNotNull())
            {
                license.ChangeProperty(propName, newValue, oldValue);
            }
        }

    }   // License Set is a container of licenses and holds common fields


    /// <summary>
    /// Package holds a node of licenses. 
    /// Inherits LicenseSet
    /// </summary>
    public class Package : LicenseSet
    {
        /// <summary>
        /// Sub-packages form a tree. AllLicenses, Copy and ChangeProperty recurse without a guard,
        /// so a package must not contain itself, directly or through its children, or the recursion
        /// overflows the stack.
        /// </summary>
        List<Package> mPackages;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="lics"></param>
        /// <param name="packs"></param>
        /// <param name="productName"></param>
        /// <param name="tb">Time BOmb</param>
        /// <param name="tba">Time Bomb Activated</param>
        /// <param name="lcused">License Cunt Used</param>
        /// <param name="lc">License Count</param>
        /// <param name="expDateUsed">Expiration Date Used</param>
        /// <param name="expDate">Expiration Date</param>
        /// <param name="maintenanceDateUsed"></param>
        /// <param name="maintenanceDate"></param>
        /// <param name="epd"></param>
        /// <param name="bitField"></param>
        public Package(string id, List<License> lics, List<Package> packs,
                        string productName,
                       bool tb, bool tba, bool lcused, uint lc, bool expDateUsed, DateTime expDate, bool maintenanceDateUsed, DateTime maintenanceDate,
                        ExtendedProtectedDataSet epd, BitArray bitField)
                        : base(productName, tb, tba, lcused, lc, expDateUsed, expDate, maintenanceDateUsed, maintenanceDate, epd, bitField)
        {
            ID = id;
            // Both lists are kept by reference, not copied.
            Licenses = lics;
            Packages = packs;
        }

        /// <summary>
        /// Packages
        /// </summary>
        public List<Package> Packages
        {
            get
            {
                if (mPackages == null)
                    mPackages = new List<Package>();
                return mPackages;
            }
            set
            {
                // Clears the previous list; any other holder of it sees it emptied.
                if (mPackages != null)
                {
                    mPackages.Clear();
                    mPackages = null;
                }
                mPackages = value;
            }
        }

        /// <summary>
        /// AllLicenses
        /// </summary>
        /// <returns></returns>
        public override LicenseSet AllLicenses()
        {
            // Own licenses come first, then each sub-package's licenses, depth-first in list
            // order. pack.AllLicenses is virtual, so a ProductOption stored here also contributes
            // its sub-options.
            LicenseSet allLics = base.AllLicenses();
            foreach (Package pack in Packages)
            {
                if (pack != null)
                {
                    LicenseSet ls = pack.AllLicenses();
                    if (ls != null)
                    {
                        allLics.Licenses.AddRange(ls.Licenses);
                    }
                }
            }
            return allLics;
        }

        /// <summary>
        /// Copy: A deep copy of this Package
        /// </summary>
        public Package Copy
        {
            get
            {
                // LicenseSet.Copy has already copied the licenses and settings. Its lists are
                // handed to the new Package as they are and ls is then discarded. Passing null for
                // the packages leaves the lazily created list to be filled below.
                LicenseSet ls = base.Copy;
                Package p = new Package(ID, ls.Licenses, null, ls.ProductName,
                                    ls.TimeBomb, ls.TimeBombActivated, ls.LicenseCountUsed, ls.LicenseCount, ls.LicenseExpirationDate.DateUsed, ls.LicenseExpirationDate.Date,
                                    ls.LicenseMaintenanceDate.DateUsed, ls.LicenseMaintenanceDate.Date, ls.EPD, ls.FeatureMap_BITS);
                foreach (Package pack in Packages.WhereNotNull())
                {
                    // Copy hides rather than overrides, so an entry that is really a ProductOption
                    // is copied through ProductOption.Copy to keep its full state.
                    p.Packages.Add(pack is ProductOption ? ((ProductOption)pack).Copy : pack.Copy);
                }
                return p;
            }
        }

        /// <summary>
        /// Called when a property is changed where the only information is prop name and value
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="value"></param>
        public override void ChangeProperty(string propName, object value)
        {
            ChangeProperty(propName, value, null);
        }

        /// <summary>
        /// Called when a property is changed from the gui with old and new values
        /// </summary>
        /// <param name="propName">Must be the name of a property in this class</param>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        public override void ChangeProperty(string propName, object newValue, object oldValue)
        {
            // This node and its licenses are updated through LicenseSet, then each sub-package
            // with its whole subtree.
            base.ChangeProperty(propName, newValue, oldValue);
            foreach (Package package in Packages.WhereNotNull())
            {
                if (package != null)
                {
                    package.ChangeProperty(propName, newValue, oldValue);
                }
            }
        }
    }


    /// <summary>
    /// Records where a post processor entry came from. ConvertFromString creates DefaultPP entries
    /// and AddFromPreDefinedString creates FixedPP entries.
    /// </summary>
    public enum PPDefinition
    {
        DefaultPP,
        FixedPP,
        UserDefinedPP,
    }


    /// <summary>
    /// PostProcessor represents a single allowable post processor, which appears as a checked item in the Post Processor setup tab
    /// </summary>
    public class PostProcessor
    {
        /// <summary>
        /// The categories list is kept by reference and may be null. Checked always starts false;
        /// Copy and CheckPPs set it afterwards.
        /// </summary>
        public PostProcessor(string epd, string name, PPDefinition definition, List<string> categories)
        {
            EPD = epd;
            Name = name;
            Definition = definition;
            Checked = false;
            mCategories = categories;
        }


        /// <summary>
        /// EPD is a post processor ID, which matches the file name generated by the PDK
        /// </summary>
        public string EPD { get; set; }


        /// <summary>
        /// Name is a descriptive name
        /// </summary>
        public string Name { get; set; }


        /// <summary>
        /// Checked is true when the post processor is available for the license. If false the EPD will be cleared. 
        /// </summary>
        public bool Checked { get; set; }


        /// <summary>
        /// PPDefinition describes who set the post processor. 
        /// Default is set in the Environment
        /// Fixed is set in an application where the license is defined. The product variant app, for example. 
        /// </summary>
        public PPDefinition Definition { get; set; }

        /// <summary>
        /// List of Categories
        /// </summary>

        private List<string> mCategories;


        /// <summary>
        /// Access to categories
        /// </summary>
        public List<string> Categories
        {
            get => mCategories;
        }

        /// <summary>
        /// Is this post processor related to category id
        /// </summary>
        /// <param name="catID"></param>
        /// <returns></returns>
        public bool IsRelatedToCategory(string catID)
        {
            // Returns false without reading catID when there are no categories; otherwise catID
            // must not be null. The match ignores case using the current culture's ToLower, so
            // "Mill" matches "mill". Empty entries never match.
            if (mCategories != null && mCategories.Count > 0)
            {
                var cat = catID.ToLower();
                foreach (var c in mCategories)
                {
                    if (!string.IsNullOrEmpty(c))
                    {
                        if (c.ToLower() == cat)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the EPD, which is the post processor ID
        /// Used in the Post Processor tab
        /// </summary>
        public override string ToString()
        {
            // The list shows the ID, not Name.
            return EPD;
        }

        /// <summary>
        /// Copy
        /// </summary>
        public PostProcessor Copy
        {
            get
            {
                // Categories go into a new list so the copy's list can change on its own. Checked
                // is copied explicitly because the constructor resets it.
                return new PostProcessor(EPD, Name, Definition, mCategories == null ? null : new List<string>(mCategories)) { Checked = Checked };
            }
        }
    }


    /// <summary>
    /// PostProcessorSet is a list of Allowable POST Processor IDs
    /// </summary>
    public class PostProcessorSet
    {
        /// <summary>
        /// Allowed post processors in display order; ToString writes them in this order.
        /// </summary>
        private List<PostProcessor> pps;

        /// <summary>
        /// Category id to display name; stays null until the first AddCategory.
        /// </summary>
        private Dictionary<string, string> mCategories;



        /// <summary>
        /// PPS list access
        /// </summary>

        public List<PostProcessor> PPS
        {
            get
            {
                if (pps == null)
                {
                    pps = new List<PostProcessor>();
                }
                return pps;
            }
            set
            {
                // Clears the previous list; any other holder of it sees it emptied.
                if (pps != null)
                {
                    pps.Clear();
                    pps = null;
                }
                pps = value;
            }
        }


        /// <summary>
        /// Constructur
        /// </summary>

        public PostProcessorSet()
        {

        }

        public PostProcessorSet(List<PostProcessor> pps)
        {
            // The list is kept by reference, not copied.
            PPS = pps;
        }

        /// <summary>
        /// Add
        /// </summary>
        /// <param name="pp">PostProcessor</param>
        public void Add(PostProcessor pp)
        {
            PPS.Add(pp);
        }

        /// <summary>
        /// Add a category
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public void AddCategory(string id, string name)
        {
            if (mCategories == null)
            {
                mCategories = new Dictionary<string, string>();
            }
            // The first name given for an id wins and later duplicates are ignored. A null id
            // throws from the dictionary.
            if (!mCategories.ContainsKey(id))
            {
                mCategories.Add(id, name);
            }
        }

        /// <summary>
        /// Get all categories
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllCategories()
        {
            // Returns null when no category was added. Otherwise it returns the live dictionary,
            // so changes by the caller alter this set.
            return mCategories;
        }

        /// <summary>
        /// Get the display name for a category
        /// </summary>
        /// <param name="id">The category id</param>
        /// <returns>The category name</returns>
        public string GetCategoryName(string id)
        {
            string name;
            // An unknown id falls back to the id itself, so a display always has some text.
            if (mCategories != null && mCategories.TryGetValue(id, out name))
            {
                return name;
            }
            else return id;
        }

        /// <summary>
        /// Get all categories related to a post processor
        /// </summary>
        /// <param name="ppepd"></param>
        /// <returns></returns>
        public List<string> GetPPCategories(string ppepd)
        {
            // Only the first entry with exactly this EPD (ordinal, case-sensitive) and non-null
            // categories is used. The result is a new list the caller may change freely. With no
            // match an empty list is returned, never null.
            foreach (var pp in PPS.WhereNotNull())
            {
                if (pp.EPD == ppepd && pp.Categories != null)
                {
                    return new List<string>(pp.Categories);
                }
            }
            return new List<string>();
        }


        /// <summary>
        /// A list of PPs that are associated with a specific checked category
        /// </summary>
        /// <param name="catid"></param>
        /// <returns></returns>
        public List<PostProcessor> GetPPsFromCategory(string catid)
        {
            // Keeps the order of PPS.
            List<PostProcessor> catPPs = new List<PostProcessor>();
            foreach (var pp in PPS.WhereNotNull())
            {
                if (pp.IsRelatedToCategory(catid))
                {
                    catPPs.Add(pp);
                }
            }
            return catPPs;
        }

        /// <summary>
        /// Add PP data that is predefined - e.g. in the 162
        /// </summary>
        /// <param name="preDef"></param>
        public void AddFromPreDefinedString(string preDef, string formerDongleNo)
        {
            // Nothing is added for null or empty input.
            if (String.IsNullOrEmpty(preDef))
            {
                return;
            }
            // The former post processor is always filtered out here.
            var pps = ConvertFromString(preDef, formerDongleNo, true);
            if (pps != null && pps.PPS.Count > 0)
            {
                foreach (var pp in pps.PPS)
                {
                    if (pp != null)
                    {
                        // Each entry is re-created as FixedPP with Checked false. Entries already
                        // in this set are not looked for, so calling this twice adds duplicates.
                        Add(new PostProcessor(pp.EPD, pp.Name, PPDefinition.FixedPP, pp.Categories));
                    }
                }
            }
        }

        /// <summary>
        /// Convert a string to a list of Post Processors.
        /// The list is used in the License Setup to create a checklist of allowable post processors.
        /// </summary>
        /// <param name="ppStr">The post processor string of ids, e.g. Ids:="id1/id2/..../idn"</param>
        /// <param name="formerDongleNo">The 8 digit dongle number</param>
        /// <param name="filterForFormerDongleNo">Filter out the former post processor</param>
        /// <returns>A list of PostProcessors of type PostProcessor with EPD and Name </returns>
        public static PostProcessorSet ConvertFromString(string ppStr, string formerDongleNo, bool filterForFormerDongleNo)
        {
            // The result is never null; input that yields no ids gives an empty set.
            PostProcessorSet ppSet = new PostProcessorSet();
            if (!string.IsNullOrEmpty(ppStr))
            {
                string[] ss = StringUtil.SplitStringAfterChar(ppStr, '=');
                if (ss != null)
                {
                    // Only the second element of the split at '=' is used. With fewer than two
                    // elements nothing is parsed.
                    string idsStr = (ss.Length > 1) ? ss[1] : string.Empty;
                    if (!string.IsNullOrEmpty(idsStr))
                    {
                        // All double quotes are removed, so a quoted value such as "A1/B2" yields
                        // the ids A1 and B2 after splitting on '/'.
                        idsStr = idsStr.Replace("\"", "");
                        string[] ids = StringUtil.SeperateString(idsStr, '/');
                        if (ids != null && ids.Length > 0)
                        {
                            var pstpro = string.Empty;
                            if (!string.IsNullOrEmpty(formerDongleNo))
                            {
                                // The former post processor id is the last four characters of the
                                // dongle number, or the whole number if it has four or fewer:
                                // "12345678" gives "5678".
                                pstpro = (formerDongleNo.Length > 4) ? formerDongleNo.Substring(formerDongleNo.Length - 4, 4) : formerDongleNo;
                            }

                            foreach (var id in ids)
                            {
                                // Empty ids are skipped; duplicate ids are kept.
                                if (!string.IsNullOrEmpty(id))
                                {
                                    // The comparison is exact and case-sensitive. With filtering
                                    // off, pstpro is not used.
                                    if (!filterForFormerDongleNo || (id != pstpro))
                                    {
                                        // ppSet holds only entries created in this loop, each with
                                        // an empty category list, so GetPPCategories always
                                        // returns a new empty list here.
                                        ppSet.Add(new PostProcessor(id, id, PPDefinition.DefaultPP, ppSet.GetPPCategories(id)));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return ppSet;
        }  // ConvertFromString()


        /// <summary>
        /// Set the Checked member of this set to true/false according to the incoming set
        /// </summary>
        /// <param name="ppSet"></param>
        public void CheckPPs(PostProcessorSet ppSet)
        {
            // Works in two passes over the incoming set. First, every local entry is unchecked and
            // then checked again if an incoming entry has the same Name or the same EPD. A null or
            // empty ppSet therefore unchecks everything.
            foreach (var locPP in PPS.WhereNotNull())
            {
                locPP.Checked = false;
                if (ppSet != null && ppSet.PPS != null && ppSet.PPS.Count > 0)
                {
                    foreach (var inPP in ppSet.PPS)
                    {
                        if (inPP != null)
                        {
                            if (inPP.Name == locPP.Name || inPP.EPD == locPP.EPD)
                            {
                                locPP.Checked = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Add any predefined pps 
            if (ppSet != null && ppSet.PPS != null && ppSet.PPS.Count > 0)
            { 
                foreach (var pp in ppSet.PPS)
                {
                    if (pp != null)
                    {
                        bool exists = false;
                        foreach (var locPP in PPS.WhereNotNull())
                        {
                            // This pass matches by EPD only, so an incoming entry that matched a
                            // local one by Name alone is still added.
                            if (pp.EPD == locPP.EPD)
                            {
                                exists = true;
                                break;
                            }
                        }
                        if (!exists)
                        {
                            // The incoming object itself is marked checked and added, not a copy.
                            // The caller's set is changed and both sets share the object
                            // afterwards.
                            pp.Checked = true;
                            Add(pp);
                        }
                    }
                }
            }
        }  // CheckPPs()

        /// <summary>
        /// Convert from Post Processor box to string of identifiers
        /// </summary>
        /// <returns></returns>
        public string CheckedPPsToNameString()
        {
            // Builds one "EPD - Name" line per checked entry with a non-empty EPD, separated by
            // Environment.NewLine. For example, "A1 - Mill" and "B2 - Lathe" come out on two
            // lines. With no such entry the placeholder "- None-" is returned, never an empty
            // string.
            StringBuilder data = new StringBuilder();
            if (PPS != null && PPS.Count > 0)
            {
                bool first = true;
                foreach (PostProcessor pp in PPS)
                {
                    if (pp != null && !string.IsNullOrEmpty(pp.EPD))
                    {
                        if (pp.Checked)
                        {
                            if (first)
                            {
                                first = false;
                            }
                            else
                            {
                                data.AppendLine();
                            }
                            data.Append(pp.EPD + " - " + pp.Name);

                        }
                    }
                }

            }
            if (data.Length == 0)
            {
                data.Append("- None-");
            }
            return data.ToString();
        }

        /// <summary>
        /// Convert back to ASLPersonalities
        /// </summary>
        /// <returns>Ids:="id1/id2/.../idn"</returns>
        public override string ToString()
        {
            // Writes every entry with a non-empty EPD, checked or not, as "Ids":="A1/B2". An empty
            // set gives "Ids":="". This is the form ConvertFromString parses.
            StringBuilder data = new StringBuilder();
            data.Append("\"Ids\":=\"");
            if (PPS != null && PPS.Count > 0)
            {
                bool first = true;
                foreach (PostProcessor pp in PPS)
                {
                    if (pp != null && !string.IsNullOrEmpty(pp.EPD))
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            data.Append('/');
                        }
                        data.Append(pp.EPD);
                    }
                }

            }
            data.Append("\"");
            return data.ToString();
        }

        /// <summary>
        /// Copy
        /// </summary>
        public PostProcessorSet Copy
        {
            get
            {
                // Each non-null entry is copied with PostProcessor.Copy, keeping Checked. Category
                // names registered with AddCategory are not carried over.
                PostProcessorSet ppset = new PostProcessorSet();
                if (PPS != null && PPS.Count > 0)
                {
                    foreach (PostProcessor pp in PPS)
                    {
                        if (pp != null)
                        {
                            ppset.Add(pp.Copy);
                        }
                    }
                }
                return ppset;
            }
        }

        /// <summary>
        /// Get the PPs for data in the EPD
        /// </summary>
        public static PostProcessorSet GetPostProcessor(ExtendedProtectedDataSet epds, bool filterForFormerDongleNo = true)
        {
            // A null EPD set gives null, while a set without slot 1 gives an empty
            // PostProcessorSet, so callers must handle both. Slot 1 holds the post processor
            // string and slot 0 the dongle number used for filtering.
            if (epds == null)
            {
                return null;
            }
            string ppstr;
            if (epds.Get(1, out ppstr))
            {
                string pstpro;
                epds.Get(0, out pstpro);   // get the existing DongleNo Former Post Processor
                return ConvertFromString(ppstr, pstpro, filterForFormerDongleNo);
            }
            else return new PostProcessorSet();
        }

    }  // PostProcessorSet: list of allowable post processor ids


    /// <summary>
    /// A Product is a package with a name and a top level license description. 
    /// A Product consists of a product definition area, options, and a license. 
    /// The product definition should match a product root and product id in the product list.  
    /// 
    /// The product inherits Package. 
    /// The Package class holds a node of licenses.
    /// </summary>
    public class Product : Package
    {
        /// <summary>
        /// Options form their own tree beside the packages inherited from Package. AllLicenses,
        /// Copy and ChangeProperty walk both.
        /// </summary>
        List<ProductOption> prodOpts;

        /// <summary>
        /// CustomerID
        /// </summary>
        public string CustomerID { get; set; }

        /// <summary>
        /// ProductVersion
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// ExpirationDaySpan
        /// </summary>
        public int ExpirationDaySpan { get; set; }

        /// <summary>
        /// MaintenanceDaySpan
        /// </summary>
        public int MaintenanceDaySpan { get; set; }

        /// <summary>
        /// NextRegistrationDaySpan
        /// </summary>
        public int NextRegistrationDaySpan { get; set; }

        /// <summary>
        /// ProductID
        /// </summary>
        public uint ProductID { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="lics"></param>
        /// <param name="packs"></param>
        /// <param name="prOp"></param>
        /// <param name="customerID"></param>
        /// <param name="productVersion"></param>
        /// <param name="expirationDaySpan"></param>
        /// <param name="maintenanceDaySpan"></param>
        /// <param name="nextRegistrationDaySpan"></param>
        /// <param name="productId"></param>
        /// <param name="productName"></param>
        /// <param name="tb"></param>
        /// <param name="tba"></param>
        /// <param name="lcused"></param>
        /// <param name="lc"></param>
        /// <param name="expDateUsed"></param>
        /// <param name="expDate"></param>
        /// <param name="maintenanceDateUsed"></param>
        /// <param name="maintenanceDate"></param>
        /// <param name="epd"></param>
        /// <param name="bitField"></param>
        public Product(string id, string name, List<License> lics, List<Package> packs, List<ProductOption> prOp,
                        string customerID, string productVersion, int expirationDaySpan, int maintenanceDaySpan, int nextRegistrationDaySpan, uint productId,
                        string productName, bool tb, bool tba, bool lcused, uint lc, bool expDateUsed, DateTime expDate, bool maintenanceDateUsed, DateTime maintenanceDate,
                        ExtendedProtectedDataSet epd, BitArray bitField)
                        : base(id, lics, packs, productName, tb,
                                    tba, lcused, lc, expDateUsed, expDate, maintenanceDateUsed, maintenanceDate, epd, bitField)
        {
            Name = name;
            CustomerID = customerID;
            ProductVersion = productVersion;
            ExpirationDaySpan = expirationDaySpan;
            MaintenanceDaySpan = maintenanceDaySpan;
            NextRegistrationDaySpan = nextRegistrationDaySpan;
            ProductID = productId;
            // The options list is kept by reference, not copied.
            ProductOptions = prOp;
        }


        /// <summary>
        /// ProductOptions
        /// </summary>
        public List<ProductOption> ProductOptions
        {
            get
            {
                if (prodOpts == null)
                    prodOpts = new List<ProductOption>();
                return prodOpts;
            }
            set
            {
                if (prodOpts != null)
                {
                    prodOpts.Clear();
                    prodOpts = null;
                }
                prodOpts = value;
            }
        }

        /// <summary>
        /// AllLicenses
        /// </summary>
        /// <returns></returns>
        public override LicenseSet AllLicenses()
        {
            // Own licenses and packages come first, then every option subtree in list order. The
            // options' MainLicenses are not part of the result, and the License objects are
            // shared, not copied.
            LicenseSet allLics = base.AllLicenses();
            foreach (ProductOption prop in ProductOptions)
            {
                if (prop != null)
                {
                    LicenseSet ls = prop.AllLicenses();
                    if (ls != null)
                    {
                        allLics.Licenses.AddRange(ls.Licenses);
                    }
                }
            }
            return allLics;
        }

        /// <summary>
        /// Create the License.xml file for this product
        /// </summary>
        /// <returns>LicenseSet of all checked licenses</returns>
        public LicenseSet AllCheckedLicenses()
        {
            // Only checked top-level options are walked, and below them only checked children, so
            // a checked option under an unchecked parent is left out. The product's own licenses
            // and packages are not included.
            LicenseSet allLics = new LicenseSet();
            foreach (ProductOption prop in ProductOptions)
            {
                if (prop != null && prop.Checked)
                {
                    allLics.Licenses.AddRange(CheckedProductOptionLicenses(prop).Licenses);
                }
            }
            return allLics;
        }

        /// <summary>
        /// Private use in the License.xml, returns the LicenseSet associated with only the checked options
        /// </summary>
        /// <param name="prop"></param>
        /// <returns>LicenseSet of checked licenses</returns>
        private static LicenseSet CheckedProductOptionLicenses(ProductOption prop)
        {
            LicenseSet allLics = new LicenseSet();

            // AllBaseLicenses gives the option's own licenses and those of its packages, but not
            // its sub-options. Sub-options are added below only if checked.
            allLics.Licenses.AddRange(prop.AllBaseLicenses().Licenses);
            foreach (ProductOption p in prop.ProductOptions)
            {
                if (p != null && p.Checked)
                {
                    allLics.Licenses.AddRange(CheckedProductOptionLicenses(p).Licenses);
                }
            }
            return allLics;
        }

        /// <summary>
        /// Get all checked options
        /// </summary>
        /// <returns></returns>
        public List<ProductOption> AllCheckedOptions()
        {
            // Unlike AllCheckedLicenses, this descends through unchecked options too, so a checked
            // option is listed whatever its parents' state. Order is depth-first, each option
            // before its children.
            List<ProductOption> options = new List<ProductOption>();
            if (ProductOptions != null && ProductOptions.Count > 0)
            {
                foreach (ProductOption option in ProductOptions)
                {
                    if (option != null)
                    {
                        if (option.Checked)
                        {
                            options.Add(option);
                        }
                        AddCheckedChildOptions(option, ref options);
                    }
                }
            }
            return options;
        }

        private void AddCheckedChildOptions(ProductOption option, ref List<ProductOption> options)
        {
            if (option == null)
            {
                return;
            }
            if (options == null)
            {
                options = new List<ProductOption>();
            }
            if (option.ProductOptions != null && option.ProductOptions.Count > 0)
            {
                foreach (ProductOption childOption in option.ProductOptions)
                {
                    if (childOption != null)
                    {
                        if (childOption.Checked)
                        {
                            options.Add(childOption);
                        }
                        AddCheckedChildOptions(childOption, ref options);
                    }
                }
            }
        }

        /// <summary>
        /// AllBaseLicenses direct calls LicenseSet AllLicenses
        /// </summary>
        /// <returns></returns>
        public LicenseSet AllBaseLicenses()
        {
            // Runs Package.AllLicenses: own licenses plus packages, leaving out the options.
            return base.AllLicenses();
        }

        /// <summary>
        /// MainProductLicense member of option
        /// </summary>
        public License MainProductLicense
        {
            get
            {
                // Returns the first of the product's own licenses with IsProduct set, or null when
                // there is none. Licenses inside packages or options are not searched.
                if (Licenses != null && Licenses.Count > 0)
                {
                    foreach (License license in Licenses)
                    {
                        if (license != null && license.IsProduct)
                        {
                            return license;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// InitDateValuesFromSpan()
        /// </summary>
        public void InitDateValuesFromSpan()
        {
            // Dates are counted from today at midnight: ExpirationDaySpan 30 gives today plus 30
            // days, and negative spans give past dates. A span that leaves the DateTime range
            // throws ArgumentOutOfRangeException. The DateUsed flags are left unchanged.
            LicenseExpirationDate.Date = DateTime.Today.AddDays((double)ExpirationDaySpan);
            LicenseMaintenanceDate.Date = DateTime.Today.AddDays(MaintenanceDaySpan);
        }

        /// <summary>
        /// SetCommercial
        /// </summary>
        public void SetCommercial(bool val)
        {
            // Only the product and its main product license are updated; options and packages are
            // not touched.
            IsCommercial = val;
            License license = MainProductLicense;
            if (license != null)
            {
                license.IsCommercial = val;
            }
        }

        /// <summary>
        /// SetNetworkLicense
        /// </summary>
        public void SetNetworkLicense(bool val)
        {
            // Like SetCommercial, this reaches only the main product license.
            IsNetworkLicence = val;
            License license = MainProductLicense;
            if (license != null)
            {
                license.IsNetworkLicence = val;
            }
        }


        /// <summary>
        /// ToString returns Name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Copy returns a deep copy of the Product
        /// </summary>
        public Product Copy
        {
            get
            {
                Package p = base.Copy;
                Product prod = new Product(ID, Name, p.Licenses, p.Packages, null, CustomerID, ProductVersion,
                                        ExpirationDaySpan, MaintenanceDaySpan, NextRegistrationDaySpan,
                                        ProductID, p.ProductName,
                                        p.TimeBomb, p.TimeBombActivated, p.LicenseCountUsed, p.LicenseCount, p.LicenseExpirationDate.DateUsed, p.LicenseExpirationDate.Date, p.LicenseMaintenanceDate.DateUsed, p.LicenseMaintenanceDate.Date,
                                        p.EPD, p.FeatureMap_BITS);
                if (ProductOptions != null && ProductOptions.Count > 0)
                {
                    foreach (ProductOption prop in ProductOptions)
                    {
                        if (prop != null)
                        {
                            prod.ProductOptions.Add(prop.Copy);
                        }
                    }
                }
                return prod;
            }
        }

        /// <summary>
        /// Called when a property is changed where the only information is prop name and value
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="value"></param>
        public override void ChangeProperty(string propName, object value)
        {
            ChangeProperty(propName, value, null);
        }

        /// <summary>
        /// Called when a property is changed from the gui with old and new values
        /// </summary>
        /// <param name="propName">Must be the name of a property in this class</param>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        public override void ChangeProperty(string propName, object newValue, object oldValue)
        {
            // This node, its licenses and its packages come first, then each option subtree.
            base.ChangeProperty(propName, newValue, oldValue);
            if (ProductOptions != null && ProductOptions.Count > 0)
            {
                foreach (ProductOption opt in ProductOptions)
                {
                    if (opt != null)
                    {
                        opt.ChangeProperty(propName, newValue, oldValue);
                    }
                }
            }
        }


        /// <summary>
        /// TopDownProcess_Globals()
        /// Gets the Global varaible changes down to the sub options
        /// </summary>
        public void TopDownProcess_Globals()
        {
            // The product's current values are pushed through ChangeProperty to this node and
            // everything below it. The property names are passed as plain strings.
            ChangeProperty("licensecount", LicenseCount);
            ChangeProperty("licenseexpirationdate", LicenseExpirationDate);
            ChangeProperty("licensemaintenancedate", LicenseMaintenanceDate);
            // The commercial and network flags reach only the main product license, not the
            // options.
            SetCommercial(IsCommercial);
            SetNetworkLicense(IsNetworkLicence);
            string epd0;
            // epd0 is propagated only when slot 0 is present in the EPD set.
            if (EPD.Get(0, out epd0))
            {
                ChangeProperty("epd0", epd0);
            }
        }
    }   // Product




    // The ProductSet class is used to hold a set of products and a fileID that is used as a product id for the solution selector
    // The solution selector consumes this data to build level 1 licenses. One ProductSet needed for each level 1 license XML produced. 
    public class ProductSet
    {
        /// <summary>
        /// ProductData.GetProducts finds a set by its FileID.
        /// </summary>
        List<Product> mProducts;

        public string FileID { get; set; }

        public List<Product> Products
        {
            get
            {
                if (mProducts == null)
                    mProducts = new List<Product>();
                return mProducts;
            }
            set
            {
                if (mProducts != null)
                {
                    mProducts.Clear();
                    mProducts = null;
                }
                mProducts = value;
            }
        }

        public ProductSet() { }

        public ProductSet(string fileid, List<Product> prods)
        {
            FileID = fileid;
            Products = prods;
        }

        public ProductSet Copy
        {
            get
            {
                // Passing null leaves Products to be created on first read. Each product is then
                // deep copied with Product.Copy.
                ProductSet prodSetCopy = new ProductSet(FileID, null);
                foreach (Product prod in Products.WhereNotNull())
                {
                    prodSetCopy.Products.Add(prod.Copy);
                }
                return prodSetCopy;
            }
        }
    }

    public class ProductData
    {

        /// <summary>
        /// Static, so the list is shared by the whole process and every ProductData instance. The
        /// instance constructor sets nothing.
        /// </summary>
        static List<ProductSet> mProdSets;

        public static List<ProductSet> ProductSets
        {
            get
            {
                if (mProdSets == null)
                    mProdSets = new List<ProductSet>();
                return mProdSets;
            }
            set
            {
                if (mProdSets != null)
                {
                    // Clearing empties the old list for anyone still holding it, including code
                    // that read ProductSets earlier.
                    mProdSets.Clear();
                    mProdSets = null;
                }
                mProdSets = value;
            }
        }


        public ProductData()
        {

        }

        public static ProductSet GetProducts(string fileID)
        {
            if (ProductSets == null || ProductSets.Count == 0)
            {
                return null;
            }
            // Returns the first set whose FileID equals fileID exactly (ordinal, case-sensitive),
            // or null when none matches.
            foreach (ProductSet set in ProductSets)
            {
                if (set != null)
                {
                    if (set.FileID == fileID)
                    {
                        return set;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>
    /// ProductOption holds a node of licenses. 
    /// Inherits Package
    /// </summary>
    // Packages it allowed in the Product definition in the tree
    [System.Diagnostics.DebuggerDisplay("{ID}")]
    public class ProductOption : Package
    {

        /// <summary>
        /// Selection state; starts false and is carried over by Copy.
        /// </summary>
        public bool Checked { get; set; }

        List<ProductOption> mProdOpts;
        /// <summary>
        /// Placeholder row built on first use by ProductOptionsChecked and reused afterwards; Copy
        /// does not carry it.
        /// </summary>
        ProductOption mEditOptions;

        /// <summary>
        /// Held apart from Licenses: AllLicenses and AllBaseLicenses never include these, and only
        /// Copy carries them.
        /// </summary>
        LicenseSet mMainLicenses;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name"></param>
        /// <param name="lics"></param>
        /// <param name="packs"></param>
        /// <param name="prOp"></param>
        /// <param name="productName"></param>
        /// <param name="tb">Time Bomb</param>
        /// <param name="tba">Time Bomb Activated</param>
        /// <param name="lcused">License Count</param>
        /// <param name="lc">License Count</param>
        /// <param name="expDateUsed">Expiration Date Used</param>
        /// <param name="expDate">Expiration Date</param>
        /// <param name="maintenanceDateUsed"></param>
        /// <param name="maintenanceDate"></param>
        /// <param name="epd"></param>
        /// <param name="bitField"></param>
        public ProductOption(string id, string name, List<License> lics, List<License> mainLics, List<Package> packs, List<ProductOption> prOp, string productName,
                        bool tb, bool tba, bool lcused, uint lc, bool expDateUsed, DateTime expDate, bool maintenanceDateUsed, DateTime maintenanceDate,
                        ExtendedProtectedDataSet epd, BitArray bitField)
                        : base(id, lics, packs, productName, tb,
                                    tba, lcused, lc, expDateUsed, expDate, maintenanceDateUsed, maintenanceDate, epd, bitField)
        {
            Name = name;
            ProductOptions = prOp;
            // mainLics is kept by reference inside a new LicenseSet with default settings. A null
            // list gives an empty set.
            MainLicenses = new LicenseSet(mainLics);
            Checked = false;
        }

        /// <summary>
        /// Internal classing connectics children to this option notifying of changes in this class
        /// </summary>
        public void TopDownProcess()
        {
            // Pushes this option's feature maps under the merge names, and its ProductName, to
            // this option and every node below it.
            ChangeProperty("FeatureMap_Merge_UINT", FeatureMap_UINT);
            ChangeProperty("FeatureMapMandatory_Merge_UINT", FeatureMapMandatory_UINT);
            ChangeProperty("ProductName", ProductName);
        }

        /// <summary>
        /// Get a copy of all licenses in this and all child options
        /// Appears to be used for checking for costs
        /// </summary>
        /// <returns></returns>
        public override LicenseSet AllLicenses()
        {
            // Collects own licenses, then packages, then sub-options recursively. The objects are
            // shared, not copied, and MainLicenses are left out.
            LicenseSet allLics = base.AllLicenses();
            foreach (ProductOption op in ProductOptions)
            {
                if (op != null)
                {
                    LicenseSet ls = op.AllLicenses();
                    if (ls != null)
                    {
                        allLics.Licenses.AddRange(ls.Licenses);
                    }
                }
            }
            return allLics;
        }


        /// <summary>
        /// AllBaseLicenses direct calls LicenseSet AllLicenses
        /// </summary>
        /// <returns></returns>
        public LicenseSet AllBaseLicenses()
        {
            // Runs Package.AllLicenses: own licenses and packages, without sub-options.
            return base.AllLicenses();
        }

        /// <summary>
        /// ToString returns Name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Copy returns a deep copy of the ProductOption
        /// </summary>
        public ProductOption Copy
        {
            get
            {
                // Package.Copy covers licenses, packages and settings. Main licenses and
                // sub-options are passed as null and filled below from this option.
                Package p = base.Copy;
                ProductOption prodOpt = new ProductOption(ID, Name, p.Licenses, null, p.Packages, null, p.ProductName,
                                        p.TimeBomb, p.TimeBombActivated, p.LicenseCountUsed, p.LicenseCount, p.LicenseExpirationDate.DateUsed, p.LicenseExpirationDate.Date, p.LicenseMaintenanceDate.DateUsed, p.LicenseMaintenanceDate.Date,
                                        p.EPD, p.FeatureMap_BITS)
                {
                    Checked = Checked
                };

                if (mSubCategories != null && mSubCategories.Count > 0)
                {
                    foreach (string key in mSubCategories.Keys)
                    {
                        string catname;
                        if (!string.IsNullOrEmpty(key) && mSubCategories.TryGetValue(key, out catname))
                        {
                            prodOpt.AddSubCategory(key, catname);
                        }
                    }
                }

                if (mAssignedCategories != null && mAssignedCategories.Count > 0)
                {
                    foreach (string cat in mAssignedCategories)
                    {
                        if (!string.IsNullOrEmpty(cat))
                        {
                            prodOpt.AddAssignedCategory(cat);
                        }
                    }
                }

                // Sub-options are copied through ProductOption.Copy, so categories and main
                // licenses are copied at every level.
                foreach (ProductOption op in ProductOptions.WhereNotNull())
                {
                    prodOpt.ProductOptions.Add(op.Copy);
                }

                if (MainLicenses != null && MainLicenses.Licenses != null && MainLicenses.Licenses.Count > 0)
                {
                    foreach (License lic in MainLicenses.Licenses)
                    {
                        if (lic != null)
                        {
                            // Main licenses go into the set created by the constructor, which
                            // keeps default settings rather than those of this option's
                            // MainLicenses.
                            prodOpt.MainLicenses.Add(lic.Copy);
                        }
                    }
                }
                return prodOpt;
            }
        }


        /// <summary>
        /// Called when a property is changed where the only information is prop name and value
        /// </summary>
        /// <param name="propName"></param>
        /// <param name="value"></param>
        public override void ChangeProperty(string propName, object value)
        {
            ChangeProperty(propName, value, null);
        }

        /// <summary>
        /// Called when a property is changed from the gui with old and new values
        /// </summary>
        /// <param name="propName">Must be the name of a property in this class</param>
        /// <param name="newValue"></param>
        /// <param name="oldValue"></param>
        public override void ChangeProperty(string propName, object newValue, object oldValue)
        {
            base.ChangeProperty(propName, newValue, oldValue);
            foreach (ProductOption opt in ProductOptions.WhereNotNull())
            {
                opt.ChangeProperty(propName, newValue, oldValue);
            }
        }

        /// <summary>
        /// Subcategories are provided to help manage display and selection of options - typically used in toplevel options for Packages and Drivers
        /// </summary>
        Dictionary<string, string> mSubCategories;

        /// <summary>
        /// Reserved ID of the placeholder row. Any option with this ID is shown with a blank
        /// license count.
        /// </summary>
        public static string EditOptionID
        {
            get
            {
                return "edit_options";
            }
        }

        public string LicenseCountString
        {
            get
            {
                if (ID == EditOptionID)
                {
                    return string.Empty;
                }
                else return LicenseCount.ToString();
            }
        }

        /// <summary>
        /// Adds sub category to top level options - used for packages like 'Controls', and 'Drivers'
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public void AddSubCategory(string id, string name)
        {
            if (mSubCategories == null)
            {
                mSubCategories = new Dictionary<string, string>();
            }
            // The first name per id wins; a null id throws from the dictionary.
            if (!mSubCategories.ContainsKey(id))
            {
                mSubCategories.Add(id, name);
            }
        }

        /// <summary>
        /// Provides access to all sub categories in this top level option
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetAllSubCategories()
        {
            // Null until a sub category is added; after that, the live dictionary.
            return mSubCategories;
        }

        /// <summary>
        /// Get the display name for a sub category. If not available the id is retuirned
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GetSubCategoryName(string id)
        {
            string name;
            // An unknown id falls back to the id itself.
            if (mSubCategories != null && mSubCategories.TryGetValue(id, out name))
            {
                return name;
            }
            else return id;
        }


        /// <summary>
        /// ProductOptions
        /// </summary>
        public List<ProductOption> ProductOptions
        {
            get
            {
                if (mProdOpts == null)
                    mProdOpts = new List<ProductOption>();
                return mProdOpts;
            }
            set
            {
                // Clears the previous list; any other holder of it sees it emptied.
                if (mProdOpts != null)
                {
                    mProdOpts.Clear();
                    mProdOpts = null;
                }
                mProdOpts = value;
            }
        }
        /// <summary>
        /// Provides a list of ProductOptions for a specific category id
        /// </summary>
        /// <param name="catId"></param>
        /// <returns></returns>
        public List<ProductOption> GetOptionsFromCategory(string catId)
        {
            List<ProductOption> options = new List<ProductOption>();
            // A null or empty catId gives an empty list. Only direct children are searched.
            if (string.IsNullOrEmpty(catId))
            {
                return options;
            }
            foreach (var option in ProductOptions)
            {
                if (option != null)
                {
                    if (option.IncludedInCategory(catId))
                    {
                        options.Add(option);
                    }

                }
            }
            return options;
        }

        /// <summary>
        /// Returns only checked ProductOptions
        /// </summary>
        public List<ProductOption> ProductOptionsChecked
        {
            get
            {
                List<ProductOption> opts = new List<ProductOption>();
                // With no children the result is empty, placeholder included. Otherwise the
                // placeholder comes first, then the checked direct children in order. Deeper
                // levels are not searched.
                if (mProdOpts != null && mProdOpts.Count > 0)
                {
                    if (mEditOptions == null)
                    {
                        // Built once with no licenses or children, count 1, both dates set to the
                        // date of first use, and a 32-bit feature map with all bits cleared. The
                        // same instance is returned on later calls.
                        mEditOptions = new ProductOption(ProductOption.EditOptionID, "Click here to edit sub options", new List<License>(), new List<License>(), new List<Package>(), new List<ProductOption>(), "Click here to edit sub options", false, false, false, 1, true, DateTime.Now.Date, true, DateTime.Now.Date, new ExtendedProtectedDataSet(), new BitArray(32));
                    }
                    opts.Add(mEditOptions);
                    foreach (ProductOption opt in mProdOpts)
                    {
                        if (opt != null)
                        {
                            if (opt.Checked)
                            {
                                opts.Add(opt);
                            }
                        }
                    }
                }
                return opts;
            }
        }

        /// <summary>
        /// Main licenses of this option
        /// </summary>
        public LicenseSet MainLicenses
        {
            get
            {
                if (mMainLicenses == null)
                {
                    mMainLicenses = new LicenseSet();
                }
                return mMainLicenses;
            }
            set
            {
                // Unlike the other list setters, the old set is not cleared. Null is replaced by
                // an empty set on the next read.
                mMainLicenses = value;
            }
        }

    }   // ProductOption




}
