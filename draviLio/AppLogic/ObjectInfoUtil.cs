/*
 * Turns a list of database content references into per-class lists of display entries, and reads
 * the categories of an installed component. ObjectInfosToContent binds each reference, picks a
 * display name, and routes the entry through DentalObjectContent.ListOf to the list of its class.
 * The Has flags then report which lists got any entries. References whose class ListOf does not
 * know are dropped, and nothing is deduplicated.
 */
using System.Collections.Generic;
using System.Linq;
using Sylenix.DentalDB;
using draviLio.Serialization;

namespace draviLio.AppLogic
{
    /// <summary>
    /// Sorts a database component's content into the categories the update centre lists.
    /// </summary>
    public static class ObjectInfoUtil
    {
        /// <summary>
        /// One content entry: the name of the object (its ID when the database does not hold it)
        /// and, for file content, the kind of file.
        /// </summary>
        public class ContentInfo
        {
            public string ContentName { get; set; }

            public FileContentType Type { get; set; }
        }

        /// <summary>
        /// Holds one list per content class, each created once with the instance and never
        /// replaced, so callers add to the lists rather than assign them; entries keep the order in
        /// which they were added.
        /// </summary>
        public class DentalObjectContent
        {
            public List<ContentInfo> Machinetools { get; } = new List<ContentInfo>();
            public List<ContentInfo> FixtureTypes { get; } = new List<ContentInfo>();
            public List<ContentInfo> BlankGeometries { get; } = new List<ContentInfo>();
            public List<ContentInfo> BlankTypes { get; } = new List<ContentInfo>();
            public List<ContentInfo> Colors { get; } = new List<ContentInfo>();
            public List<ContentInfo> BlankColorSchemes { get; } = new List<ContentInfo>();
            public List<ContentInfo> Materials { get; } = new List<ContentInfo>();
            public List<ContentInfo> PartInformations { get; } = new List<ContentInfo>();
            public List<ContentInfo> UserPartTypes { get; } = new List<ContentInfo>();
            public List<ContentInfo> Tools { get; } = new List<ContentInfo>();
            public List<ContentInfo> ToolHolders { get; } = new List<ContentInfo>();
            public List<ContentInfo> MillStrategyProfiles { get; } = new List<ContentInfo>();
            public List<ContentInfo> ConnectorProfiles { get; } = new List<ContentInfo>();
            public List<ContentInfo> SinterPinProfiles { get; } = new List<ContentInfo>();
            public List<ContentInfo> SinterFrameProfiles { get; } = new List<ContentInfo>();
            public List<ContentInfo> TagProfiles { get; } = new List<ContentInfo>();
            public List<ContentInfo> FileContents { get; } = new List<ContentInfo>();

            /// <summary>
            /// Each flag reads its list's count on every call, so it follows entries added after
            /// construction.
            /// </summary>
            public bool HasMachinetools => Machinetools.Count > 0;
            public bool HasFixtureTypes => FixtureTypes.Count > 0;
            public bool HasBlankGeometries => BlankGeometries.Count > 0;
            public bool HasBlankTypes => BlankTypes.Count > 0;
            public bool HasColors => Colors.Count > 0;
            public bool HasBlankColorSchemes => BlankColorSchemes.Count > 0;
            public bool HasMaterials => Materials.Count > 0;
            public bool HasPartInformations => PartInformations.Count > 0;
            public bool HasUserPartTypes => UserPartTypes.Count > 0;
            public bool HasTools => Tools.Count > 0;
            public bool HasToolHolders => ToolHolders.Count > 0;
            public bool HasMillStrategyProfiles => MillStrategyProfiles.Count > 0;
            public bool HasConnectorProfiles => ConnectorProfiles.Count > 0;
            public bool HasSinterPinProfiles => SinterPinProfiles.Count > 0;
            public bool HasSinterFrameProfiles => SinterFrameProfiles.Count > 0;
            public bool HasTagProfiles => TagProfiles.Count > 0;
            public bool HasFileContents => FileContents.Count > 0;

            /// <summary>
            /// The list of a content class; null for a class the update centre does not list.
            /// </summary>
            internal List<ContentInfo> ListOf(string className)
            {
                // Matching is exact and case-sensitive, so "color" returns null; a new content
                // class needs a case here plus its list and flag, or ObjectInfosToContent silently
                // drops its entries.
                switch (className)
                {
                    case "Machinetool": return Machinetools;
                    case "FixtureType": return FixtureTypes;
                    case "BlankGeometry": return BlankGeometries;
                    case "BlankType": return BlankTypes;
                    case "Color": return Colors;
                    case "BlankColorScheme": return BlankColorSchemes;
                    case "Material": return Materials;
                    case "PartInformation": return PartInformations;
                    case "UserPartType": return UserPartTypes;
                    case "Tool": return Tools;
                    case "ToolHolder": return ToolHolders;
                    case "MillStrategyProfile": return MillStrategyProfiles;
                    case "ConnectorProfile": return ConnectorProfiles;
                    case "SinterPinProfile": return SinterPinProfiles;
                    case "SinterFrameProfile": return SinterFrameProfiles;
                    case "TagProfile": return TagProfiles;
                    case "FileContent": return FileContents;
                    default: return null;
                }
            }
        }

        public static DentalObjectContent ObjectInfosToContent(List<DatabaseComponentContentRef> contentRefs)
        {
            DentalObjectContent content = new DentalObjectContent();
            // Null references are skipped, but a null list itself makes Where throw
            // ArgumentNullException.
            foreach (DatabaseComponentContentRef contentRef in contentRefs.Where(r => r != null))
            {
                object bound = contentRef.BindContent(false);
                // A bound Properties object gives its Name, any other bound object gives
                // ToString(), and a null binding gives null, which falls back to ObjID below.
                string name = bound is Sylenix.Dental.Properties properties ? properties.Name : bound?.ToString();
                // The null-conditional Add drops entries whose class has no list. Type is copied
                // from FileType for every class, not only for file content. Two references to the
                // same object yield two entries.
                content.ListOf(contentRef.ContentClassName)?.Add(new ContentInfo
                {
                    ContentName = string.IsNullOrEmpty(name) ? contentRef.ObjID : name,
                    Type = contentRef.FileType
                });
            }
            // Returned even when no reference matched, with all lists empty and every Has flag
            // false; an empty input gives the same.
            return content;
        }

        /// <summary>
        /// The categories of an installed component's content; empty for none.
        /// </summary>
        public static List<Category> GetContentFromInstalledComponent(DatabaseComponent component)
        {
            // Null gives a fresh empty list, so callers can iterate without a null check.
            return component == null ? new List<Category>() : new SerializableComponent(component, null).Content;
        }
    }
}
