/*
 * Describes one downloadable component as XML, either read back from a file or built from a
 * database component. The constructor copies the database fields, turns linked components into
 * lists of their IDs and groups the component's content into named categories through AddContent.
 * XmlSerializer finds each ShouldSerialize method by name and leaves that element out when its
 * value is empty, so saved files carry only the fields that are set. The description texts go
 * through CDATA wrapper properties so their markup is written unescaped.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Sylenix.Dental;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.AppLogic;
using draviLio.Properties;
using DatabaseComponent = Sylenix.DentalDB.DatabaseComponent;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{Name}")]
    [XmlRoot("Component")]
    public class SerializableComponent : SerializableBase
    {
        /// <summary>
        /// Id and MinHdVersion are written as attributes of the Component root; the other simple
        /// properties become child elements.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string MinHdVersion { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string DownloadLocation { get; set; }

        /// <summary>
        /// XmlSerializer calls this by naming convention; a null or empty location leaves the
        /// DownloadLocation element out of the file.
        /// </summary>
        public bool ShouldSerializeDownloadLocation()
        {
            return !string.IsNullOrEmpty(DownloadLocation);
        }

        /// <summary>
        /// Holds the database component's EncryptedPassword value; null or empty writes no Password
        /// element.
        /// </summary>
        public string Password { get; set; }

        public bool ShouldSerializePassword()
        {
            return !string.IsNullOrEmpty(Password);
        }

        /// <summary>
        ///     List of encrypted passwords, only required for releases
        /// </summary>
        [XmlArrayItem(ElementName = "Password")]
        public List<string> ReleasePasswords { get; } = new List<string>();

        /// <summary>
        /// An empty list writes no ReleasePasswords element at all rather than an empty wrapper.
        /// </summary>
        public bool ShouldSerializeReleasePasswords()
        {
            return ReleasePasswords?.Count > 0;
        }

        /// <summary>
        /// Description is not serialized directly; DescriptionCData carries it so it is written as
        /// a CDATA section.
        /// </summary>
        [XmlIgnore]
        public string Description { get; set; }

        /// <summary>
        /// The getter builds a fresh CDATA node from the plain string on each call, and the setter
        /// copies the node's text back when reading, so Description stays the only stored value.
        /// </summary>
        [XmlElement("Description")]
        public XmlCDataSection DescriptionCData
        {
            get => new XmlDocument().CreateCDataSection(Description);
            set => Description = value.Value;
        }

        public bool ShouldSerializeDescriptionCData()
        {
            return !string.IsNullOrEmpty(Description);
        }

        /// <summary>
        /// Handled the same way as Description, through VersionDescriptionCData.
        /// </summary>
        [XmlIgnore]
        public string VersionDescription { get; set; }

        [XmlElement("VersionDescription")]
        public XmlCDataSection VersionDescriptionCData
        {
            get => new XmlDocument().CreateCDataSection(VersionDescription);
            set => VersionDescription = value.Value;
        }

        public bool ShouldSerializeVersionDescriptionCData()
        {
            return !string.IsNullOrEmpty(VersionDescription);
        }

        /// <summary>
        /// ID of the parent component, or null when there is none.
        /// </summary>
        public string Parent { get; set; }

        /// <summary>
        /// Each child is written as a ComponentFilename element inside a Children wrapper.
        /// </summary>
        [XmlArrayItem(ElementName = "ComponentFilename")]
        public List<string> Children { get; } = new List<string>();

        public bool ShouldSerializeChildren()
        {
            return Children?.Count > 0;
        }

        /// <summary>
        /// Enables and Requires hold component IDs, each written as a ComponentId element in its
        /// own wrapper.
        /// </summary>
        [XmlArrayItem(ElementName = "ComponentId")]
        public List<string> Enables { get; } = new List<string>();

        public bool ShouldSerializeEnables()
        {
            return Enables?.Count > 0;
        }

        [XmlArrayItem(ElementName = "ComponentId")]
        public List<string> Requires { get; } = new List<string>();

        public bool ShouldSerializeRequires()
        {
            return Requires?.Count > 0;
        }

        /// <summary>
        /// Groups built by AddContent; each Category becomes one element inside Content.
        /// </summary>
        public List<Category> Content { get; } = new List<Category>();

        public bool ShouldSerializeContent()
        {
            return (Content != null) && (Content.Count > 0);
        }

        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to create instances when loading.
        /// </summary>
        public SerializableComponent()
        {

        }

        /// <summary>
        /// Builds the XML form of a database component; MinHdVersion and Parent stay null when the
        /// source has none.
        /// </summary>
        public SerializableComponent(DatabaseComponent componentToLoad, DatabaseComponent[] allComponents)
        {
            ReleasePasswords = new List<string>();
            Children = new List<string>();
            Enables = new List<string>();
            Requires = new List<string>();
            Content = new List<Category>();

            Id = componentToLoad.ID;
            // The ?. turns a missing minimum version into a null string, and XmlSerializer writes
            // no attribute for null.
            MinHdVersion = componentToLoad.MinHdVersion?.ToString();
            Name = componentToLoad.Name;
            Version = componentToLoad.Version.ToString();
            DownloadLocation = componentToLoad.DownloadPathURL;
            Password = componentToLoad.EncryptedPassword;
            // A null password array from the database becomes an empty list, which
            // ShouldSerializeReleasePasswords then leaves out of the file.
            string[] passwords = componentToLoad.GetEncryptedReleasePasswords();
            ReleasePasswords = (passwords != null) ? new List<string>(passwords) : new List<string>();
            Description = componentToLoad.Description;
            VersionDescription = componentToLoad.VersionDescription;
            Parent = componentToLoad.Parent?.ID;


            // Only the IDs of linked components are kept; null entries and entries with a null or
            // empty ID are skipped, so such links do not appear in the file.
            DatabaseComponent[] enables = componentToLoad.GetEnables();
            if (enables != null)
            {
                foreach (var enable in enables.Where(i => i != null && !string.IsNullOrEmpty(i.ID)))
                {
                    Enables.Add(enable.ID);
                }
            }
            DatabaseComponent[] requires = componentToLoad.GetRequired();
            if (requires != null)
            {
                foreach (var require in requires.Where(i => i != null && !string.IsNullOrEmpty(i.ID)))
                {
                    Requires.Add(require.ID);
                }
            }

            // Content is fetched and grouped only when the component reports any, so otherwise
            // Content stays empty and is not serialized.
            if (componentToLoad.HasContent())
            {
                // GetContent returns object infos that ObjectInfoUtil converts into the per-kind
                // collections AddContent reads.
                AddContent(ObjectInfoUtil.ObjectInfosToContent(componentToLoad.GetContent().ToList()));
            }
        }

        /// <summary>
        /// Adds one Category per content kind that is present, in a fixed order, each holding the
        /// ContentName of every object of that kind. For example, content with two colors and no
        /// other kinds yields a single Colors category with those two names.
        /// </summary>
        private void AddContent(ObjectInfoUtil.DentalObjectContent dentalObjectContent)
        {
            if (dentalObjectContent.HasMachinetools)
            {
                // Category names are fixed display labels written into the XML as the Name
                // attribute.
                var machines = new Category {Name = "Machines"};
                machines.Items.AddRange(dentalObjectContent.Machinetools.Select(f => f.ContentName));
                Content.Add(machines);
            }

            if (dentalObjectContent.HasFixtureTypes)
            {
                var fixtureTypes = new Category {Name = "Fixture types"};
                fixtureTypes.Items.AddRange(dentalObjectContent.FixtureTypes.Select(f => f.ContentName));
                Content.Add(fixtureTypes);
            }

            if (dentalObjectContent.HasBlankGeometries)
            {
                var blankGeometries = new Category {Name = "Blank geometries"};
                blankGeometries.Items.AddRange(dentalObjectContent.BlankGeometries.Select(b => b.ContentName));
                Content.Add(blankGeometries);
            }

            if (dentalObjectContent.HasBlankTypes)
            {
                var blankTypes = new Category {Name = "Blank types"};
                blankTypes.Items.AddRange(dentalObjectContent.BlankTypes.Select(b => b.ContentName));
                Content.Add(blankTypes);
            }

            if (dentalObjectContent.HasColors)
            {
                var colors = new Category {Name = "Colors"};
                colors.Items.AddRange(dentalObjectContent.Colors.Select(f => f.ContentName));
                Content.Add(colors);
            }

            if (dentalObjectContent.HasBlankColorSchemes)
            {
                var blankColorSchemes = new Category {Name = "Color schemes"};
                blankColorSchemes.Items.AddRange(dentalObjectContent.BlankColorSchemes.Select(f => f.ContentName));
                Content.Add(blankColorSchemes);
            }

            if (dentalObjectContent.HasMaterials)
            {
                var materials = new Category {Name = "Materials"};
                materials.Items.AddRange(dentalObjectContent.Materials.Select(f => f.ContentName));
                Content.Add(materials);
            }

            if (dentalObjectContent.HasPartInformations)
            {
                var partInformations = new Category {Name = "Part informations"};
                partInformations.Items.AddRange(dentalObjectContent.PartInformations.Select(f => f.ContentName));
                Content.Add(partInformations);
            }

            if (dentalObjectContent.HasUserPartTypes)
            {
                var userPartTypes = new Category {Name = "User part types"};
                userPartTypes.Items.AddRange(dentalObjectContent.UserPartTypes.Select(f => f.ContentName));
                Content.Add(userPartTypes);
            }

            if (dentalObjectContent.HasTools)
            {
                var tools = new Category {Name = "Tools"};
                tools.Items.AddRange(dentalObjectContent.Tools.Select(f => f.ContentName));
                Content.Add(tools);
            }

            if (dentalObjectContent.HasToolHolders)
            {
                var toolHolders = new Category {Name = "Tool holders"};
                toolHolders.Items.AddRange(dentalObjectContent.ToolHolders.Select(f => f.ContentName));
                Content.Add(toolHolders);
            }

            if (dentalObjectContent.HasMillStrategyProfiles)
            {
                var millStrategyProfiles = new Category {Name = "Mill strategy profiles"};
                millStrategyProfiles.Items.AddRange(dentalObjectContent.MillStrategyProfiles.Select(f => f.ContentName));
                Content.Add(millStrategyProfiles);
            }

            if (dentalObjectContent.HasConnectorProfiles)
            {
                var connectorProfiles = new Category {Name = "Connector profiles"};
                connectorProfiles.Items.AddRange(dentalObjectContent.ConnectorProfiles.Select(f => f.ContentName));
                Content.Add(connectorProfiles);
            }

            if (dentalObjectContent.HasSinterPinProfiles)
            {
                var sinterpinProfiles = new Category {Name = "Sinterpin profiles"};
                sinterpinProfiles.Items.AddRange(dentalObjectContent.SinterPinProfiles.Select(f => f.ContentName));
                Content.Add(sinterpinProfiles);
            }

            if (dentalObjectContent.HasSinterFrameProfiles)
            {
                var sinterframeProfiles = new Category {Name = "Sinterframe profiles"};
                sinterframeProfiles.Items.AddRange(dentalObjectContent.SinterFrameProfiles.Select(f => f.ContentName));
                Content.Add(sinterframeProfiles);
            }

            if (dentalObjectContent.HasTagProfiles)
            {
                var tagProfiles = new Category {Name = "Tag profiles"};
                tagProfiles.Items.AddRange(dentalObjectContent.TagProfiles.Select(f => f.ContentName));
                Content.Add(tagProfiles);
            }

            // File content entries also carry their type, so an entry of type T named N is listed
            // as "T - N".
            if (dentalObjectContent.HasFileContents)
            {
                var fileContents = new Category {Name = "File content"};
                fileContents.Items.AddRange(dentalObjectContent.FileContents.Select(f => $"{f.Type} - {f.ContentName}"));
                Content.Add(fileContents);
            }
        }
    }
}
