/*
 * Models license entries and the small value types they are built from. ExtendedProtectedDataSet
 * is an int-keyed string map whose merge methods join comma lists; for entry 1 they rebuild an
 * "Ids":="a/b" list that is kept in step with the dongle number in entry 0, remembering earlier
 * merges in private fields. LicenseDate and LicensePermission wrap a three-state date and
 * read/write/execute flags, each with its own comparison and display rules. LicenseData combines
 * these with a 32-bit feature map and a mandatory mask, raises a change event from its setters,
 * and accepts changes by property name. Licenses added with AddMergeLic are folded into its EPD
 * and feature bits each time those are read, and Globals keeps static day spans and a customer id.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using landaRex;

namespace cyteRel.ProductStructure
{
    /// <summary>
    /// The dongle helpers read entry 0 as the current dongle number and entry 1 as an "Ids":="..."
    /// string of slash-separated ids; other indices merge as comma-separated lists. Two private
    /// fields carry state from one call to the next, so the order of calls matters.
    /// </summary>
    public class ExtendedProtectedDataSet : Dictionary<int, string>
    {
        public ExtendedProtectedDataSet() : base()
        { 
        }
        /// <summary>
        /// Copies every key/value pair from dict. A null dict throws when its Keys are enumerated.
        /// Copy relies on this constructor, so the copy gets its own dictionary.
        /// </summary>
        public ExtendedProtectedDataSet(Dictionary<int, string> dict) : base()
        {
            this.Clear();
            foreach(var key in dict.Keys)
            {
                string temp;
                if (dict.TryGetValue(key, out temp))
                    this.Add(key, temp);
            }
        }
        /// <summary>
        /// Removing first and then adding only a non-empty value means a null or empty strVal
        /// deletes the entry instead of storing it; for example, Replace(2, "") leaves no key 2.
        /// </summary>
        public void Replace(int idx, string strVal)
        {
            if (this.ContainsKey(idx))
                this.Remove(idx);
            if (string.IsNullOrEmpty(strVal) == false)
                this.Add(idx, strVal);
        }
        /// <summary>
        /// Returns false and sets val to String.Empty when idx is absent, so callers that ignore
        /// the result, as the dongle helpers do, get an empty string rather than null.
        /// </summary>
        public bool Get(int idx, out string val)
        {
            val = String.Empty;
            if (this.ContainsKey(idx))
                return this.TryGetValue(idx, out val);
            return false;
        }
        /// <summary>
        /// Follows the same remove-then-add rule as Replace, so an empty or null value clears the
        /// entry.
        /// </summary>
        public void Set(int idx, string strVal)
        {
            if (this.ContainsKey(idx))
                this.Remove(idx);
            if (string.IsNullOrEmpty(strVal) == false)
                this.Add(idx, strVal);
        }
        public void RemoveEntry(int idx)
        {
            if (this.ContainsKey(idx))
                this.Remove(idx);
        }
        /// <summary>
        /// Entry 1 is handled separately. First the ids added by the previous merge, kept in
        /// mEPDStrFromMerged, are stripped. Then the new string is remembered, and the two id lists
        /// are joined with the last four characters of the dongle number moved to the end. Any
        /// other existing index gets a comma-list union through MergeValues. An absent index is
        /// added only when onlyIfContained is false and the value is non-empty.
        /// </summary>
        public void MergeEntry(int idx, string epdStr, bool onlyIfContained)
        {
            string epdEntry;
            if (this.Get(idx, out epdEntry))
            { // idx entry contained in base dict
              // special handling for idx == 1 since there the PPs should not be merged [8524], but don't merge to entry "Ids"=<precomputed customer>
                if (idx != 1) 
                    this.Replace(idx, MergeValues(epdEntry, epdStr));
                else
                {
                    // Reads entry 0. If it is absent, curDongleNo is an empty string and MergePPs
                    // then appends no dongle id.
                    string curDongleNo; Get(0, out curDongleNo); // merged epd is already transferred down to the dongle, but the "Ids" not updated to the dongle no
                    // The old merged ids must be stripped before mEPDStrFromMerged is overwritten.
                    // Swapping these two lines would strip the new ids instead, and ids from
                    // earlier merges would pile up in entry 1.
                    epdEntry = RemoveMergedPPs(epdEntry, mEPDStrFromMerged);
                    mEPDStrFromMerged = epdStr;
                    this.Replace(idx, MergePPs(epdEntry, epdStr, curDongleNo));
                }
            }
            else
            { // idx entry not contained in base dict
                if (onlyIfContained == false)
                {
                    if (string.IsNullOrEmpty(epdStr) == false)
                        this.Add(idx, epdStr);
                }
            }
        }
        /// <summary>
        /// Undoes the last entry-1 merge by dropping from entry 1 every id found in the remembered
        /// merged string. Nothing happens when entry 1 is absent.
        /// </summary>
        public void ResetMergedPPs()
        {
            string epdEntry;
            if (this.Get(1, out epdEntry))
                this.Replace(1, RemoveMergedPPs(epdEntry, mEPDStrFromMerged));
        }

        /// <summary>
        /// Feeds each entry of epdSetToMerge through MergeEntry in that set's key order. A null or
        /// empty set leaves this set unchanged.
        /// </summary>
        public void MergeEntries(ExtendedProtectedDataSet epdSetToMerge, bool onlyIfContained)
        {
            if (epdSetToMerge == null || epdSetToMerge.Count == 0)
                return;
            string epdEntry;
            foreach (int key in epdSetToMerge.Keys)
            {
                if (epdSetToMerge.Get(key, out epdEntry))
                    this.MergeEntry(key, epdEntry, onlyIfContained);
            }

            // add entries that were not contained
            foreach (int key in epdSetToMerge.Keys)
            {
                if (epdSetToMerge.Get(key, out epdEntry) == false)
                    this.Add(key, epdEntry);
            }
        }

        #region statics

        /// <summary>
        /// Returns the union of two comma-separated lists in first-seen order, with empty items and
        /// duplicates dropped. For "a,b" and "b,,c" the result is "a,b,c". Either input may be null
        /// or empty.
        /// </summary>
        private static string MergeValues(string str1, string str2)
        {
            List<string> entries = new List<string>();
            if (string.IsNullOrEmpty(str1) == false)
            {
                string[] s1 = StringUtil.SeperateString(str1, ',');
                if (s1 != null && s1.Length > 0)
                {
                    foreach (string s in s1)
                    {
                        if (string.IsNullOrEmpty(s) == false && entries.Contains(s) == false)
                            entries.Add(s);
                    }
                }
            }
            if(string.IsNullOrEmpty(str2) == false)
            {
                string[] s2 = StringUtil.SeperateString(str2, ',');
                if(s2 != null && s2.Length > 0)
                {
                    foreach (string s in s2)
                    {
                        if (string.IsNullOrEmpty(s) == false && entries.Contains(s) == false)
                            entries.Add(s);
                    }
                }
            }

            StringBuilder retBuilder = new StringBuilder();
            foreach(string s in entries)
            {
                if (string.IsNullOrEmpty(s) == false)
                {
                    if (retBuilder.Length > 0)
                        retBuilder.Append(',');
                    retBuilder.Append(s);                    
                }
            }
            return retBuilder.ToString();
        }

        /// <summary>
        /// Rebuilds entry 1. It keeps the existing ids except any equal to the whole entry-0 value,
        /// then appends the last four characters of formerDongleNo, or the whole string if it is
        /// shorter. Example: entry 0 "12345678", entry 1 "Ids":="A/12345678/B" and formerDongleNo
        /// "99990001" give "Ids":="A/B/0001". A null argument leaves the set unchanged, and an
        /// empty one only drops the entry-0 id.
        /// </summary>
        public void ReplaceDongleNoInPP(string formerDongleNo)
        {
            if (formerDongleNo == null)
                return;
            string formerDongleNoLast4Digits = String.Empty;
            if (string.IsNullOrEmpty(formerDongleNo) == false)
            {
                // A length above 3 means at least four characters, so the Substring start is never
                // negative.
                if (formerDongleNo.Length > 3)
                    formerDongleNoLast4Digits = formerDongleNo.Substring(formerDongleNo.Length -4, 4);
                else
                    formerDongleNoLast4Digits = formerDongleNo;   
            }                        
            string dongleLocNo; Get(0, out dongleLocNo);
            string ppstr; Get(1, out ppstr);
            List<string> ppIds = GetPPValues(ppstr);
            StringBuilder stbNewPPstr = new StringBuilder();
            stbNewPPstr.Append("\"Ids\":=\"");
            bool isFirst = true;
            if (ppIds != null && ppIds.Count > 0)
            {
                foreach (string id in ppIds)
                {
                    // This compares against the full entry-0 value, whereas MergePPandDongleNo and
                    // AddFormerDongleNoToPP compare against its last four characters.
                    if (string.IsNullOrEmpty(id) == false && id != dongleLocNo)
                    {
                        if (isFirst == true) isFirst = false;
                        else stbNewPPstr.Append('/');          
                        stbNewPPstr.Append(id);
                    }
                }
            }
            if (string.IsNullOrEmpty(formerDongleNoLast4Digits) == false)
            {
                if (isFirst == false)
                    stbNewPPstr.Append('/');          
                stbNewPPstr.Append(formerDongleNoLast4Digits);
            }
            stbNewPPstr.Append("\"");
            this.Set(1, stbNewPPstr.ToString());
        }

        /// <summary>
        /// Replaces entry 1 with the ids of newPPstring rather than merging them with the current
        /// ids, and moves the last four characters of entry 0 to the end. Example: entry 0
        /// "12345678" and newPPstring "Ids":="5678/X" give "Ids":="X/5678". With no entry 0, the
        /// ids are copied in their given order.
        /// </summary>
        public void MergePPandDongleNo(string newPPstring)
        {
            if (newPPstring == null)
                return;
            string dongleLocNo; Get(0, out dongleLocNo);
            string dongleNoLast4Digits = String.Empty;
            if (string.IsNullOrEmpty(dongleLocNo) == false)
            {
                if (dongleLocNo.Length > 3)
                    dongleNoLast4Digits = dongleLocNo.Substring(dongleLocNo.Length - 4, 4);
                else
                    dongleNoLast4Digits = dongleLocNo;
            }
            List<string> ppIds = GetPPValues(newPPstring);
            StringBuilder stbNewPPstr = new StringBuilder();
            stbNewPPstr.Append("\"Ids\":=\"");
            bool isFirst = true;
            if (ppIds != null && ppIds.Count > 0)
            {
                foreach (string id in ppIds)
                {
                    if (string.IsNullOrEmpty(id) == false && id != dongleNoLast4Digits)
                    {
                        if (isFirst == true) isFirst = false;
                        else stbNewPPstr.Append('/');
                        stbNewPPstr.Append(id);
                    }
                }
            }
            if (string.IsNullOrEmpty(dongleNoLast4Digits) == false)
            {
                if (isFirst == false)
                    stbNewPPstr.Append('/');
                stbNewPPstr.Append(dongleNoLast4Digits);
            }
            stbNewPPstr.Append("\"");
            this.Set(1, stbNewPPstr.ToString());
        }
        
        /// <summary>
        /// Holds the last-four-character dongle id written into entry 1 by the previous
        /// AddFormerDongleNoToPP call, so the next call can remove it. Copy does not carry it over.
        /// </summary>
        private string mFormerDongleNoCache = null;

        /// <summary>
        /// Keeps entry 1 in step with entry 0. It drops both the current dongle's last four
        /// characters and the previously cached id, appends the current one, and caches it.
        /// Example: after a call with entry 0 "11115678", entry 1 ends in 5678; setting entry 0 to
        /// "22220001" and calling again removes 5678 and appends 0001. If entry 0 is gone but a
        /// cached id exists, the cached id is removed, nothing is appended, and the cache becomes
        /// empty.
        /// </summary>
        public void AddFormerDongleNoToPP()
        {
            if (mFormerDongleNoCache == null)
                mFormerDongleNoCache = String.Empty;
            string newDongleNo;
            // Get is evaluated first and always assigns newDongleNo, so the variable is set even
            // when only the cache check makes the condition true.
            if (Get(0, out newDongleNo) || string.IsNullOrEmpty(mFormerDongleNoCache) == false)
            {
                if (newDongleNo == null)
                    newDongleNo = String.Empty;
                string newDongleNoLast4Digits = String.Empty;
                if (string.IsNullOrEmpty(newDongleNo) == false)
                {
                    if (newDongleNo.Length > 3)
                        newDongleNoLast4Digits = newDongleNo.Substring(newDongleNo.Length - 4, 4);
                    else
                        newDongleNoLast4Digits = newDongleNo;
                }
                string ppstr; Get(1, out ppstr);
                List<string> ppIds = GetPPValues(ppstr);
                StringBuilder stbNewPPstr = new StringBuilder();
                stbNewPPstr.Append("\"Ids\":=\"");
                bool isFirst = true;
                if (ppIds != null && ppIds.Count > 0)
                {
                    foreach (string id in ppIds)
                    {
                        if (string.IsNullOrEmpty(id) == false && id != newDongleNoLast4Digits && id != mFormerDongleNoCache)
                        {
                            if (isFirst == true) isFirst = false;
                            else stbNewPPstr.Append('/');
                            stbNewPPstr.Append(id);
                        }
                    }
                }
                if (string.IsNullOrEmpty(newDongleNoLast4Digits) == false)
                {
                    if (isFirst == false)
                        stbNewPPstr.Append('/');
                    stbNewPPstr.Append(newDongleNoLast4Digits);
                }
                stbNewPPstr.Append("\"");
                this.Set(1, stbNewPPstr.ToString());
                mFormerDongleNoCache = newDongleNoLast4Digits;
            }
        }
        /// <summary>
        /// Splits str on double quotes, takes piece index 3 as the id list, and splits that on '/',
        /// keeping order and dropping empties and duplicates. The result is a new list and never
        /// null, even when str is empty or yields fewer than four pieces.
        /// </summary>
        private static List<string> GetPPValues(string str)
        {
            List<string> ret = new List<string>();
            if (string.IsNullOrEmpty(str) == false)
            {
                string[] s1 = StringUtil.SeperateString(str, '"');
                if (s1 != null)
                {
                    string values = (s1.Length > 3) ? s1[3] : string.Empty;
                    if (string.IsNullOrEmpty(values) == false)
                    {
                        string[] v = StringUtil.SeperateString(values, '/');
                        if (v != null && v.Length > 0)
                        {
                            foreach (string id in v)
                            {
                                if (string.IsNullOrEmpty(id) == false && ret.Contains(id) == false)
                                    ret.Add(id);
                            }
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Builds the union of the ids in both strings in first-seen order. The last four
        /// characters of formerDongleNo are taken out of the list and appended once at the end.
        /// Example: "Ids":="A/5678" and "Ids":="B" with dongle "12345678" give "Ids":="A/B/5678".
        /// The output is always in the "Ids":="..." form.
        /// </summary>
        private static string MergePPs(string str1PpEpdStr, string str2Ids, string formerDongleNo)
        {   
            string formerDongleNoLast4Digits = string.Empty;
            if (string.IsNullOrEmpty(formerDongleNo) == false)
            {
                if (formerDongleNo.Length > 3)
                    formerDongleNoLast4Digits = formerDongleNo.Substring(formerDongleNo.Length - 4, 4);
                else
                    formerDongleNoLast4Digits = formerDongleNo;
            }
            List<string> entries = new List<string>();
            List<string> ids1 = GetPPValues(str1PpEpdStr);
            if(ids1 != null)
            {
                foreach(string id in ids1)
                {
                    if(string.IsNullOrEmpty(id) == false && entries.Contains(id) == false)
                        entries.Add(id);
                }
            }
            List<string> ids2 = GetPPValues(str2Ids);
            if (ids2 != null)
            {
                foreach (string id in ids2)
                {
                    if (string.IsNullOrEmpty(id) == false && entries.Contains(id) == false)
                        entries.Add(id);
                }
            }

            StringBuilder retBuilder = new StringBuilder();
            retBuilder.Append("\"Ids\":=\"");
            bool isFirst = true;
            if (entries != null)
            {
                foreach (string id in entries)
                {
                    if (string.IsNullOrEmpty(id) == false && formerDongleNoLast4Digits != null && id != formerDongleNoLast4Digits)
                    {
                        if (isFirst == true) isFirst = false;
                        else retBuilder.Append('/');
                        retBuilder.Append(id);
                    }
                }
            }
            if (string.IsNullOrEmpty(formerDongleNoLast4Digits) == false)
            {
                if (isFirst == false)
                    retBuilder.Append('/');
                retBuilder.Append(formerDongleNoLast4Digits);
            }
            retBuilder.Append("\"");
            return retBuilder.ToString();
        }

        /// <summary>
        /// Holds the raw string from the last MergeEntry(1, ...) call, used to strip those ids on
        /// the next merge or in ResetMergedPPs. It starts empty, so the first merge strips nothing.
        /// </summary>
        private string mEPDStrFromMerged = string.Empty;

        /// <summary>
        /// Returns the ids of origStr minus those also in mergedStr, rebuilt as "Ids":="...". An
        /// empty origStr gives an empty string, which Replace turns into removal of the entry. An
        /// empty mergedStr returns origStr as it is, without rebuilding. Example: "Ids":="A/B/C"
        /// minus "Ids":="B" gives "Ids":="A/C".
        /// </summary>
        private static string RemoveMergedPPs(string origStr, string mergedStr)
        {
            if (string.IsNullOrEmpty(origStr))
                return string.Empty;
            if (string.IsNullOrEmpty(mergedStr))
                return origStr;

            StringBuilder retBuilder = new StringBuilder();
            retBuilder.Append("\"Ids\":=\"");
            List<string> ids1 = GetPPValues(origStr);
            List<string> ids2 = GetPPValues(mergedStr);
            if (ids1 != null)
            {
                bool isFirst = true;
                foreach (string id in ids1)
                {
                    if (string.IsNullOrEmpty(id)) continue;
                    if (ids2 != null && ids2.Contains(id))
                        continue;
                    if (isFirst == true) isFirst = false;
                    else retBuilder.Append('/');
                    retBuilder.Append(id);
                }
            }
            retBuilder.Append("\"");
            return retBuilder.ToString();
        }

        #endregion

        /// <summary>
        /// Shows only keys 0, 1 and 2, for example "[0: x] ; [2: z]" when key 1 is absent; higher
        /// indices never appear.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retBuilder = new StringBuilder();
            string str;
            for(int i = 0; i < 3; ++i)
            {
                if (TryGetValue(i, out str))
                {
                    if (retBuilder.Length > 0)
                        retBuilder.Append(" ; ");
                    retBuilder.Append('[');
                    retBuilder.Append(i.ToString());
                    retBuilder.Append(": ");
                    retBuilder.Append(str);
                    retBuilder.Append(']');
                }
            }
            return retBuilder.ToString();
        }

        /// <summary>
        /// Returns a new set with the same entries. The private merge and dongle caches start fresh
        /// on the copy.
        /// </summary>
        public ExtendedProtectedDataSet Copy
        {
            get
            {
                return new ExtendedProtectedDataSet(this);
            }
        }
    }
    /// <summary>
    /// Settings are held in static properties. The defaults (365, 365, 183, 10 and an empty
    /// customer id) are written only when a Globals instance is constructed, and every construction
    /// resets values set earlier. Before any construction, the numbers are 0 and CustomerID is
    /// null.
    /// </summary>
    public class Globals
    {
        public static int ExpirationDaySpan
        {
            get;
            set;
        }
        public static int MaintenanceDaySpan
        {
            get;
            set;
        }
        public static int NextRegistrationDaySpan
        {
            get;
            set;
        }
        public static int EPD_MaxUserDefinableIndexRange
        {
            get;
            set;
        }

        public static string CustomerID
        {
            get;
            set;
        }

        public Globals()
        {
            ExpirationDaySpan = 365;
            MaintenanceDaySpan = 365;
            NextRegistrationDaySpan = 183;
            EPD_MaxUserDefinableIndexRange = 10;
            CustomerID = string.Empty;
        }
    }

    /// <summary>
    /// Represents one of three states: NotPossible (made only by the parameterless constructor), no
    /// date (DateUsed false), or a concrete Date. NotPossible has a private setter and is fixed at
    /// construction.
    /// </summary>
    public class LicenseDate : IComparable
    {
        public bool DateUsed
        {
            get;
            set;
        }

        public DateTime Date
        {
            get;
            set;
        }
        public bool NotPossible
        {
            get;
            private set;
        }

        public LicenseDate()
        {
            NotPossible = true;
        }
        public LicenseDate(bool dateUsed, DateTime date)
        {
            DateUsed = dateUsed;
            Date = date;
        }

        /// <summary>
        /// Returns an empty string for NotPossible, "None" when no date is used, and otherwise the
        /// date in the current culture's short format.
        /// </summary>
        public override string ToString()
        {
            if (NotPossible)
                return string.Empty;
            return DateUsed ? Date.ToShortDateString() : "None";
        }

        /// <summary>
        /// Orders NotPossible lowest, then concrete dates by value, then no-date highest; a null or
        /// non-LicenseDate argument makes this value the larger one (returns 1). Example: a dated
        /// value compared with a no-date value returns -1, and the reverse returns 1.
        /// </summary>
        public int CompareTo(object obj)
        {
            LicenseDate other = obj as LicenseDate;
            if (other == null)
                return 1;
            
            if(NotPossible)
            {   // this == null
                if (other.NotPossible == false)
                    return -1;
                return 0;
            }
            else if(DateUsed == false)
            { // this == none
                if (other.NotPossible == false)
                {
                    if (other.DateUsed)
                        return 1;
                    return 0;
                }
                return 1;
            }
            else
            {
                if (other.NotPossible == false)
                {
                    if (other.DateUsed)
                        return Date.CompareTo(other.Date);
                    return -1;
                }
                return 1;
            }
        }

        /// <summary>
        /// Uses the same states as CompareTo. Two NotPossible values are equal, two no-date values
        /// are equal whatever their Date, and two dated values are equal when their Date values
        /// match.
        /// </summary>
        public override bool Equals(object obj)
        {
            LicenseDate other = obj as LicenseDate;
            if (other == null)
                return false;

            if (NotPossible && other.NotPossible)
                return true;
            if (NotPossible != other.NotPossible)
                return false;

            if ((DateUsed == false) && (other.DateUsed == false))
                return true;
            if (DateUsed != other.DateUsed)
                return false;

            return Date.Equals(other.Date);            
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Preserves the state: a NotPossible date copies as NotPossible, and any other is rebuilt
        /// with the same DateUsed and Date.
        /// </summary>
        public LicenseDate Copy
        {
            get
            {
                if (NotPossible == false)
                    return new LicenseDate(this.DateUsed, this.Date);
                return new LicenseDate();
            }
        }
    }

    /// <summary>
    /// LicensePermissionUsed always reads true and ignores writes. Only mUsed, cleared by the
    /// parameterless constructor, marks a permission as unused.
    /// </summary>
    public class LicensePermission
    {
        public bool LicensePermissionUsed
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        public bool Read
        {
            get;
            set;
        }

        public bool Write
        {
            get;
            set;
        }

        public bool Execute
        {
            get;
            set;
        }

        /// <summary>
        /// Fixed at construction: it is true except when the parameterless constructor is used.
        /// Equals does not look at it.
        /// </summary>
        readonly private bool mUsed = true;

        public LicensePermission()
        {
            mUsed = false;
        }
        public LicensePermission(bool licensePermissionUsed, bool read, bool write, bool execute)
        {
            Read = read;
            Write = write;
            Execute = execute;
        }

        /// <summary>
        /// Compares LicensePermissionUsed and the Read, Write and Execute flags.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            LicensePermission other = obj as LicensePermission;
            if (other == null)
                return false;
            if (LicensePermissionUsed != other.LicensePermissionUsed)
                return false;
            if (Read != other.Read)
                return false;
            if (Write != other.Write)
                return false;
            if (Execute != other.Execute)
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns an empty string for an unused permission, and otherwise three characters such as
        /// "rw-" for read and write without execute.
        /// </summary>
        public override string ToString()
        {
            if (mUsed == false)
                return string.Empty;
            var strB = new StringBuilder();
            {
                if (LicensePermissionUsed)
                {
                    strB.Append(Read ? 'r' : '-');
                    strB.Append(Write ? 'w' : '-');
                    strB.Append(Execute ? 'x' : '-');
                }
            }
            return strB.ToString();
        }
        /// <summary>
        /// Keeps mUsed: an unused permission copies as unused, and any other is rebuilt from its
        /// flags.
        /// </summary>
        public LicensePermission Copy
        {
            get
            {
                if (mUsed == false)
                    return new LicensePermission();
                return new LicensePermission(this.LicensePermissionUsed, this.Read, this.Write, this.Execute);
            }
        }
    }

    /// <summary>
    /// Represents a license or product entry whose dates, EPD and feature bits can be read, changed
    /// by property name, and combined with LicenseData objects added through AddMergeLic. Setters
    /// raise PropertyChangedEvent with the new and old values.
    /// </summary>
    public class LicenseData : ILicenseObject
    {
        #region events

        public delegate void PropertyChangedHandler(LicenseData sender, string propName, object newValue, object oldValue);
        public event PropertyChangedHandler PropertyChangedEvent;

        private void PropertyChanged(string propName, object newValue, object oldValue)
        {
            // Copying the delegate to a local before the null check means the invocation cannot
            // hit null if the last handler unsubscribes in between.
            var e = PropertyChangedEvent;
            if(e != null)
                e(this, propName, newValue, oldValue);
        }

        #endregion

        #region members

        bool mTimeBomb;
        bool mTimeBombActivated;
        bool mLicenseCountUsed;
        uint mLicenseCount;
        LicenseDate mLicenseExpirationDate;
        LicenseDate mLicenseMaintenanceDate;
        ExtendedProtectedDataSet mEpd;
        bool mEpdSetActive;
        /// <summary>
        /// mBitField is this license's own 32-bit feature map: bits 0 to 2 hold the permission, bit
        /// 3 the commercial flag, bit 4 the network flag and bit 31 the product flag.
        /// mBitFieldMandatory is a parallel 32-bit mandatory mask.
        /// </summary>
        BitArray mBitField;
        BitArray mBitFieldMandatory;
        /// <summary>
        /// Licenses folded in by EPD and FeatureMap_BITS on every read. Null entries may be
        /// present, and both readers skip them.
        /// </summary>
        protected List<LicenseData> mMergeLicenses;
	    protected List<string>  mAssignedCategories;
        
        #endregion

        #region properties

        public string ID
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string ProductName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns ProductName when it is non-empty, otherwise Name.
        /// </summary>
        public string DisplayName
        {
            get
            {
                StringBuilder strB = new StringBuilder();
                strB.Append(!string.IsNullOrEmpty(ProductName) ? ProductName : Name);
                return strB.ToString();
            }
        }

        public bool TimeBomb
        {
            get
            {
                return mTimeBomb;
            }
            // Turning TimeBomb off also clears DateUsed on the current expiration date object in
            // place; that change raises no event of its own.
            set
            {
                object o = mTimeBomb;
                mTimeBomb = value;
                if (mTimeBomb == false)
                {
                    if (LicenseExpirationDate != null)
                        LicenseExpirationDate.DateUsed = false;
                }
                PropertyChanged("TimeBomb", mTimeBomb, o);
            }
        }

        public bool TimeBombActivated
        {
            get
            {
                return mTimeBombActivated;
            }
            set
            {
                object o = mTimeBombActivated;
                mTimeBombActivated = value;
                PropertyChanged("TimeBombActivated", mTimeBombActivated, o);
            }
        }

        public bool LicenseCountUsed
        {
            get
            {
                return mLicenseCountUsed;
            }
            set
            {
                object o = mLicenseCountUsed;
                mLicenseCountUsed = value;
                PropertyChanged("LicenseCountUsed", mLicenseCountUsed, o);
            }
        }

        public uint LicenseCount
        {
            get
            {
                return mLicenseCount;
            }
            set
            {
                object o = mLicenseCount;
                mLicenseCount = value;
                PropertyChanged("LicenseCount", mLicenseCount, o);
            }
        }

        public LicenseDate LicenseExpirationDate
        {
            get
            {
                return mLicenseExpirationDate;
            }
            set
            {
                object o = mLicenseExpirationDate;
                mLicenseExpirationDate = value;
                PropertyChanged("LicenseExpirationDate", mLicenseExpirationDate, o);
            }
        }

        public LicenseDate LicenseMaintenanceDate
        {
           
            get
            {
                // For non-products (bit 31 clear) a fresh NotPossible date is returned. The stored
                // value is kept and comes back once IsProduct is set.
                if (IsProduct == false)
                    return new LicenseDate();
                return mLicenseMaintenanceDate;
            }
            set
            {
                object o = mLicenseMaintenanceDate;
                mLicenseMaintenanceDate = value;
                PropertyChanged("LicenseMaintenanceDate", mLicenseMaintenanceDate, o);
            }
        }

        public ExtendedProtectedDataSet EPD
        {
            // Without merge licenses, this returns the stored set itself, created empty on first
            // use. With merge licenses, it returns a new copy into which every merged license's
            // EPD is folded, so changes made to that result are not kept.
            get
            {
                if(mEpd == null)
                    mEpd = new ExtendedProtectedDataSet();

                // merge licenses (basic data) if contained
                if (mMergeLicenses != null && mMergeLicenses.Count > 0)
                {
                    // merge to copied member epd data            
                    ExtendedProtectedDataSet epdCopy = mEpd.Copy;
                    foreach (LicenseData lic in mMergeLicenses)
                    {
                        if (lic == null)
                            continue;
                        epdCopy.MergeEntries(lic.EPD, false);
                    }
                    return epdCopy;
                }
                // return normal epd data
                return mEpd;
            }
            set
            {
                // mEpdSetActive makes a nested EPD assignment from a PropertyChanged handler a
                // no-op while this setter runs. The finally block clears the flag even if a
                // handler throws.
                if (mEpdSetActive == true)
                    return;
                try
                {
                    mEpdSetActive = true;
                    object o = mEpd;
                    mEpd = value;
                    PropertyChanged("EPD", mEpd, o);
                }
                finally
                {
                    mEpdSetActive = false;
                }
            }
        }

        /// <summary>
        /// The getter reads the merged bits, but the setter writes only this license's own bits.
        /// The old value passed to the event is the merged value.
        /// </summary>
        public uint FeatureMap_UINT
        {
            get
            {
                return ConverterUtil.BitArrayToUInt(FeatureMap_BITS);
            }
            set
            {
                object o = FeatureMap_UINT;
                BitField = ConverterUtil.IntToBits((int)value);
                PropertyChanged("FeatureMap_UINT", value, o);
            }
        }

        /// <summary>
        /// With merge licenses, this returns a clone of the own bits with the feature bits of each
        /// merged license ORed in. Without them, it returns the stored BitArray itself, so writes
        /// to the result reach the license only in that case.
        /// </summary>
        public BitArray FeatureMap_BITS
        {
            get
            {
                if (mMergeLicenses != null && mMergeLicenses.Count > 0)
                {
                    BitArray retBitField = (BitArray)BitField.Clone();
                    BitArray retBitFieldMandatory = (BitArray)BitFieldMandatory.Clone();

                    foreach (LicenseData lic in mMergeLicenses)
                    {
                        if (lic == null)
                            continue;
                        MergeFMBits(ref retBitField, lic.FeatureMap_BITS);
                        MergeFMMandatoryBits(ref retBitField, ref retBitFieldMandatory, lic.FeatureMap_BITS);
                    } 
                    return retBitField;
                }
                return BitField;
            }
        }

        /// <summary>
        /// Created lazily as 32 clear bits. Assigning null makes the next read create a new empty
        /// map.
        /// </summary>
        protected BitArray BitField
        {
            get
            {
                if (mBitField == null)
                    mBitField = new BitArray(32);
                return mBitField;
            }
            set
            {
                mBitField = value;
            }
        }

        /// <summary>
        /// Reads and writes touch only the own map, never merged bits. Indices outside 0 to 31
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public bool GetFMBit(int index)
        {
            if (index < 0 || index >= 32)
                throw new System.ArgumentOutOfRangeException("index");
            return BitField[index];
        }

        public void SetFMBit(int index, bool value)
        {
            if (index < 0 || index >= 32)
                throw new System.ArgumentOutOfRangeException("index");
            BitField.Set(index, value);
        }

        /// <summary>
        /// Sets every bit that is set in bitsToMerge and never clears one, so it acts as a bitwise
        /// OR into the own map. For example, own 0b0101 merged with 0b0011 gives 0b0111.
        /// </summary>
        public void MergeFMBits(uint bitsToMerge)
        {
            BitArray bits = ConverterUtil.IntToBits((int)bitsToMerge);
            if (bits != null && bits.Length > 0)
            {
                for (int i = 0; i < bits.Length; ++i)
                {
                    if (bits[i])
                        SetFMBit(i, true);
                }
            }
        }

        /// <summary>
        /// Reads and writes the mandatory mask as a whole; unlike FeatureMap_UINT, it never
        /// includes merged licenses.
        /// </summary>
        public uint FeatureMapMandatory_UINT
        {
            get
            {
                return ConverterUtil.BitArrayToUInt(BitFieldMandatory);
            }
            set
            {
                object o = FeatureMapMandatory_UINT;
                BitFieldMandatory = ConverterUtil.IntToBits((int)value);
                PropertyChanged("FeatureMapMandatory_UINT", value, o);
            }
        }

        public BitArray FeatureMapMandatory_BITS
        {
            get
            {
                return BitFieldMandatory;
            }
        }

        protected BitArray BitFieldMandatory
        {
            get
            {
                if (mBitFieldMandatory == null)
                    mBitFieldMandatory = new BitArray(32);
                return mBitFieldMandatory;
            }
            set
            {
                mBitFieldMandatory = value;
            }
        }

        /// <summary>
        /// Sets or clears the bit in both the mandatory mask and the feature map, so clearing a
        /// mandatory bit also clears the feature.
        /// </summary>
        public void SetFMMandatoryBit(int index, bool value)
        {
            if (index < 0 || index >= 32)
                throw new System.ArgumentOutOfRangeException("index");
            BitFieldMandatory.Set(index, value);
            SetFMBit(index, value);
        }

        /// <summary>
        /// Copies every set mandatory bit into the feature map. Feature bits are only ever set
        /// here, never cleared.
        /// </summary>
        public void TransferFeatureMapMandatoryValues()
        {
            if(BitField != null && BitFieldMandatory != null)
            {
                for(int i = 0; i < 32; ++i)
                {
                    if (BitFieldMandatory[i])
                        BitField.Set(i, true);
                }
            }
        }

        /// <summary>
        /// ORs bitsToMerge into both the feature map and the mandatory mask.
        /// </summary>
        public void MergeFMMandatoryBits(uint bitsToMerge)
        {
            BitArray bits = ConverterUtil.IntToBits((int)bitsToMerge);
            if (bits != null && bits.Length > 0)
            {
                for (int i = 0; i < bits.Length; ++i)
                {
                    if (bits[i])
                    {
                        SetFMBit(i, true);
                        SetFMMandatoryBit(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// For each bit that licDataMerged marks mandatory and this license does not, clears that
        /// bit in this license's feature map, read through FeatureMap_BITS.
        /// </summary>
        public void ClearMandatoryBits(LicenseData licDataMerged)
        {
            if (licDataMerged == null)
                return;

            BitArray mergedFMBits_MM = licDataMerged.BitFieldMandatory;
            if (mergedFMBits_MM != null)
            {
                for (int i = 0; i < mergedFMBits_MM.Count; ++i)
                {
                    if (mergedFMBits_MM[i])
                    {
                        if (this.FeatureMapMandatory_BITS != null && this.FeatureMapMandatory_BITS.Count > i + 1)
                        {
                            if (this.FeatureMapMandatory_BITS[i] == false)
                            {
                                if (this.FeatureMap_BITS != null && this.FeatureMap_BITS.Count > i + 1)
                                    this.FeatureMap_BITS[i] = false;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Called only from FeatureMap_BITS on a clone, and ORs the set bits of bitsToMerge into
        /// bitsBase.
        /// </summary>
        private static void MergeFMBits(ref BitArray bitsBase, BitArray bitsToMerge)
        {
            if (bitsToMerge != null && bitsToMerge.Length > 0)
            {
                for (int i = 0; i < bitsToMerge.Length; ++i)
                {
                    if (bitsToMerge[i])
                    {
                        if (bitsBase != null && bitsBase.Count > i + 1)
                            bitsBase[i] = true;
                    }
                }
            }
        }

        /// <summary>
        /// ORs the set bits of bitsToMergeMM into both arrays passed by reference.
        /// </summary>
        private static void MergeFMMandatoryBits(ref BitArray bitsBase, ref BitArray bitsBaseMM, BitArray bitsToMergeMM)
        {
            if (bitsToMergeMM != null && bitsToMergeMM.Length > 0)
            {
                for (int i = 0; i < bitsToMergeMM.Length; ++i)
                {
                    if (bitsToMergeMM[i])
                    {
                        if (bitsBase != null && bitsBase.Count > i + 1)
                            bitsBase[i] = true;
                        if (bitsBaseMM != null && bitsBaseMM.Count > i + 1)
                            bitsBaseMM[i] = true;
                    }                    
                }
            }  
        }       

        public LicensePermission Permission
        {
            // The edit option (ProductOption.EditOptionID) always reports an unused permission;
            // for any other ID, bits 0, 1 and 2 give read, write and execute.
            get
            {
                if(ID == ProductOption.EditOptionID)
                    return new LicensePermission();
                return new LicensePermission((BitField[0] || BitField[1] || BitField[2]), BitField[0], BitField[1], BitField[2]);
            }
            set
            {
                // The setter writes the three flags straight into bits 0 to 2 of the own map.
                object o = Permission;
                BitField[0] = value.Read;
                BitField[1] = value.Write;
                BitField[2] = value.Execute;
                PropertyChanged("Permission", value, o);
            }
        }

        /// <summary>
        /// Stored in bit 3 of the own feature map.
        /// </summary>
        public bool IsCommercial
        {
            get
            {
                return BitField[3];
            }
            set
            {
                object o = IsCommercial;
                BitField[3] = value;
                PropertyChanged("IsCommercial", BitField[3], o);
            }
        }

        public bool IsNetworkLicence
        {
            get
            {
                return BitField[4];
            }
            set
            {
                object o = IsNetworkLicence;
                BitField[4] = value;
                PropertyChanged("IsNetworkLicence", BitField[4], o);
            }
        }

        /// <summary>
        /// Stored in bit 31 of the own feature map. Unlike the other flags, setting it raises no
        /// event.
        /// </summary>
        public bool IsProduct
        {
            get
            {
                return BitField[31];
            }
            set
            {
                BitField[31] = value;
            }
        }

        /// <summary>
        /// Accepts nulls and duplicates. Each added license is folded in on every read of EPD and
        /// FeatureMap_BITS until ClearMergeLics is called.
        /// </summary>
        public void AddMergeLic(LicenseData lic)
        {
            if (mMergeLicenses == null)
                mMergeLicenses = new List<LicenseData>();
            mMergeLicenses.Add(lic);
        }
        /// <summary>
        /// Before emptying the list, clears feature bits in both directions for each merged
        /// license: where the other side marks a bit mandatory and this side does not.
        /// </summary>
        public void ClearMergeLics()
        {
            if (mMergeLicenses == null)
                return;

            foreach (LicenseData licDataMerged in mMergeLicenses)
            {
                if (licDataMerged == null)
                    continue;
                this.ClearMandatoryBits(licDataMerged);
                licDataMerged.ClearMandatoryBits(this);
            }
            mMergeLicenses.Clear();
        }
        #endregion

        #region ctors

        /// <summary>
        /// Defaults go through the setters, so each one raises PropertyChangedEvent, though no
        /// handler can be attached yet. Both dates start as the current date and in use. Only bit 3
        /// (commercial) is set in the feature map, and ID and Name stay null.
        /// </summary>
        public LicenseData()
        {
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
        /// The epd set and both bit arrays are stored as passed, not copied. A null bit array is
        /// replaced by an empty 32-bit map on first read.
        /// </summary>
        public LicenseData(string productName, bool tb, bool tba, bool lcused, uint lc, bool expDateUsed, DateTime expDate, bool maintenanceDateUsed, DateTime maintenanceDate, ExtendedProtectedDataSet epd, BitArray bitField, BitArray bitFieldMandatory)
        {
            ProductName = productName;
            TimeBomb = tb;
            TimeBombActivated = tba;
            LicenseCountUsed = lcused;
            LicenseCount = lc;
            LicenseExpirationDate = new LicenseDate(expDateUsed, expDate);
            LicenseMaintenanceDate = new LicenseDate(maintenanceDateUsed, maintenanceDate);
            EPD = epd;
            BitField = bitField;
            BitFieldMandatory = bitFieldMandatory;
        }
        #endregion

        #region methods

        public virtual void ChangeProperty(string propName, object value)
        {
            ChangeProperty(propName, value, null);
        }

        /// <summary>
        /// Applies a value by case-insensitive property name, and unknown names are ignored. For
        /// licenseexpirationdate and permission, a non-null oldValue must equal the current value
        /// or the change is skipped. Maintenance date and commercial flag changes are skipped for
        /// non-products. Any exception, including a wrong value type, is caught and shown in a
        /// message box instead of being rethrown.
        /// </summary>
        public virtual void ChangeProperty(string propName, object newValue, object oldValue)
        {
            if (string.IsNullOrEmpty(propName))
                return;
            try
            {
                string newPropName = propName.ToLower();
                switch (newPropName)
                {
                    case "timebomb":
                        TimeBomb = (bool)newValue;
                        break;
                    case "timebombactivated":
                        TimeBombActivated = (bool)newValue;
                        break;
                    case "licensecountused":
                        LicenseCountUsed = (bool)newValue;
                        break;
                    case "licensecount":
                        LicenseCount = (uint)newValue;
                        break;
                    case "licenseexpirationdate":
                        if (oldValue != null && LicenseExpirationDate.Equals((LicenseDate)oldValue) == false)
                            break;
                        LicenseExpirationDate = (LicenseDate)newValue;
                        break;
                    case "licensemaintenancedate":
                        if (IsProduct == false)
                            break;
                        LicenseMaintenanceDate = (LicenseDate)newValue;
                        break;
                    case "permission":
                        if (oldValue != null && Permission.Equals((LicensePermission)oldValue) == false)
                            break;
                        Permission = (LicensePermission)newValue;
                        break;
                    case "iscommercial":
                        if (IsProduct == false)
                            break;
                        IsCommercial = (bool)newValue;
                        break;
                    case "isnetworklicence":
                        IsNetworkLicence = (bool)newValue;
                        break;
                    case "epd":
                        EPD = (ExtendedProtectedDataSet)newValue;
                        break;
                    case "featuremap_uint":
                        FeatureMap_UINT = (uint)newValue;
                        break;
                    case "featuremapmandatory_uint":
                        FeatureMapMandatory_UINT = (uint)newValue;
                        break;
                    case "featuremap_merge_uint":
                        this.MergeFMBits((uint)newValue);
                        break;
                    case "featuremapmandatory_merge_uint":
                        this.MergeFMMandatoryBits((uint)newValue);
                        break;
                    case "productname":
                        ProductName = (string)newValue;
                        break;
                    default:
                        break;
                }
                int c;
                // Handles names such as "epd3". The text after "epd" must parse as an int, so a
                // plain "epd" fails TryParse and is handled only by the switch. The value replaces
                // that EPD index, and an empty value removes it.
                if (newPropName.Length >= 3 && newPropName.Substring(0, 3) == "epd" && int.TryParse(newPropName.Remove(0, 3), out c))
                {
                    EPD.Replace(c, (string)newValue);
                    // Changing entry 0 on an ID containing "PP-M-" also refreshes the dongle id in
                    // entry 1. A null ID throws here and ends in the message box.
                    if(c == 0 && this.ID.Contains("PP-M-"))
                        EPD.AddFormerDongleNoToPP();
                }
            }
            catch (Exception Err)
            {
                System.Windows.Forms.MessageBox.Show(Err.Message, "cyteRel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the second assigned category (index 1), not the first, and an empty string when
        /// fewer than two are assigned.
        /// </summary>
        public string CompanyCategory
        {
            get
            {
                if (mAssignedCategories == null)
                    return string.Empty;
                if (mAssignedCategories.Count > 1)
                    return mAssignedCategories[1];
                return string.Empty;
            }
        }

        /// <summary>
        /// Ignores duplicates, so categories keep their first-insertion order.
        /// </summary>
        public void AddAssignedCategory(string id)
        {
            if (mAssignedCategories == null)
                mAssignedCategories = new List<string>();
            if (mAssignedCategories.Contains(id))
                return;
            mAssignedCategories.Add(id);
        }

        public bool IncludedInCategory(string id)
        {
            if (mAssignedCategories != null && mAssignedCategories.Contains(id))
                return true;
            return false;
        }

        #endregion
        
        public LicenseData Copy
        {
            get
            {
                // Builds a flat copy from the merged EPD and the merged feature bits, so the copy
                // has no merge list but carries the merged values. ID, Name and event handlers are
                // not carried over.
                LicenseData copyLcdata = new LicenseData(this.ProductName, this.TimeBomb, this.TimeBombActivated, this.LicenseCountUsed, this.LicenseCount, this.LicenseExpirationDate.DateUsed, this.LicenseExpirationDate.Date, this.LicenseMaintenanceDate.DateUsed, this.LicenseMaintenanceDate.Date, this.EPD.Copy, (BitArray)this.FeatureMap_BITS.Clone(), (BitArray)this.FeatureMapMandatory_BITS.Clone());
                if (mAssignedCategories != null && mAssignedCategories.Count > 0)
                {
                    foreach (string cat in mAssignedCategories)
                    {
                        // Empty category ids are skipped when copying categories.
                        if (string.IsNullOrEmpty(cat))
                            continue;
                        copyLcdata.AddAssignedCategory(cat);
                    }
                }
                return copyLcdata;
            }
        }
    }
}
