/*
 * Builds a new list of the parts whose manufacturer ID is non-empty and matches one of the given
 * IDs, keeping the input order and leaving the input list unchanged. When the ID list is null or
 * empty, the ID check is skipped and every part with a non-empty manufacturer ID passes.
 */
using System.Collections.Generic;
using Sylenix.Utils;
using ObriRa.DataHandling;

namespace ObriRa.AppLogic
{
    /// <summary>
    /// The parts offered to the user: those whose manufacturer ID matches one of the IDs given
    /// with -manInfo.
    /// </summary>
    public static class ManufacturerFilter
    {
        /// <summary>
        /// partItems must not be null, because the foreach would throw. Null entries inside it are
        /// skipped.
        /// </summary>
        public static List<PartItem> FilterPartItems(List<PartItem> partItems, List<string> hDmanufacturerIDs)
        {
            List<PartItem> filteredPartItems = new List<PartItem>();
            foreach(PartItem partItem in partItems)
            {
                if (null!=partItem)
                {
                    // A part with a null or empty ID is dropped even when no IDs are given. For
                    // example, with null IDs and parts "A" and "", only "A" is kept.
                    if (null!=partItem.ManufacturerID &&
                        false==partItem.ManufacturerID.Equals(string.Empty))
                    {
                        bool validMan = false;
                        // check the passing of "-manInfo"
                        if (null!=hDmanufacturerIDs && 0<hDmanufacturerIDs.Count)
                        {
                            foreach(string hDmanId in hDmanufacturerIDs)
                            {
                                // The first match ends the search, so repeated IDs in the list
                                // still add the part only once.
                                if (StringMatch.Matches(partItem.ManufacturerID, hDmanId))
                                {
                                    validMan = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            validMan = true;
                        }
                        // check manufacturer
                        if (validMan)
                        {
                            filteredPartItems.Add(partItem);
                        }
                    }
                }
            }
            return filteredPartItems;
        }
    }
}
