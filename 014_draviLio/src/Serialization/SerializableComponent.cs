/*
 * Describes one database component as the XML document rooted at Component. The second constructor
 * copies a DatabaseComponent into it: scalar fields, encrypted passwords, the parent ID, the IDs
 * of enabled and required components, and the component's content grouped into named categories by
 * AddContent. Each optional member has a ShouldSerialize method, which XmlSerializer checks to
 * leave out empty values, and the two descriptions pass through CDATA wrapper properties. The
 * parameterless constructor is the one XmlSerializer uses when loading.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{Name}")]
    [XmlRoot("Component")]
    public class SerializableComponent : SerializableBase
    {
        /// <summary>
        /// Id and MinHdVersion are written as attributes on the Component element, and the other
        /// members become child elements.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }
        [XmlAttribute]
        public string MinHdVersion { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string DownloadLocation { get; set; }
        /// <summary>
        /// XmlSerializer finds ShouldSerializeDownloadLocation by naming convention, and a null or
        /// empty location writes no element at all.
        /// </summary>
        public bool ShouldSerializeDownloadLocation()
        {
            return !string.IsNullOrEmpty(DownloadLocation);
        }
        public string Password { get; set; }
        /// <summary>
        /// A null or empty Password writes no element, the same way as DownloadLocation.
        /// </summary>
        public bool ShouldSerializePassword()
        {
            return !string.IsNullOrEmpty(Password);
        }
        /// <summary>
        /// Written as a ReleasePasswords element with one Password child per entry; when loading,
        /// XmlSerializer fills the get-only list in place.
        /// </summary>
        [XmlArrayItem(ElementName = "Password")]
        public List<string> ReleasePasswords { get; } = new List<string>();
        /// <summary>
        /// The null-conditional Count compares as false when the list is null, so only a non-empty
        /// list is written.
        /// </summary>
        public bool ShouldSerializeReleasePasswords()
        {
            return ReleasePasswords?.Count > 0;
        }
        /// <summary>
        /// The plain string is hidden from XmlSerializer; DescriptionCData carries it instead, so
        /// text with markup characters or line breaks is stored verbatim inside a CDATA section.
        /// </summary>
        [XmlIgnore]
        public string Description { get; set; }
        [XmlElement("Description")]
        public XmlCDataSection DescriptionCData
        {
            // A fresh XmlDocument serves only as a factory for the CDATA node; on load the setter
            // copies the node's text back into Description.
            get => new XmlDocument().CreateCDataSection(Description);
            set => Description = value.Value;
        }
        /// <summary>
        /// An empty description writes no Description element at all.
        /// </summary>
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
        /// Children lists component file names under ComponentFilename items, while Enables and
        /// Requires list component IDs under ComponentId items.
        /// </summary>
        [XmlArrayItem(ElementName = "ComponentFilename")]
        public List<string> Children { get; } = new List<string>();
        public bool ShouldSerializeChildren()
        {
            return Children?.Count > 0;
        }
        /// <summary>
        /// Holds only the parent's ID, not the parent object, and a null value writes no element.
        /// </summary>
        public string Parent { get; set; }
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
        /// Written as a Content element holding one Category per content group, in the order that
        /// AddContent adds them.
        /// </summary>
        public List<Category> Content { get; } = new List<Category>();
        public bool ShouldSerializeContent()
        {
            return Content != null && Content.Count > 0;
        }

        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create instances when loading.
        /// </summary>
        public SerializableComponent()
        { }

        public SerializableComponent
        (
            Sylenix.DentalDB.DatabaseComponent componentToLoad,
            Sylenix.DentalDB.DatabaseComponent[] allComponents
        )
        {
            // componentToLoad must not be null, and neither may its Version, since both are
            // dereferenced directly; MinHdVersion and Parent tolerate null.
            Id = componentToLoad.ID;
            MinHdVersion = componentToLoad.MinHdVersion?.ToString();
            Name = componentToLoad.Name;
            Version = componentToLoad.Version.ToString();
            DownloadLocation = componentToLoad.DownloadPathURL;
            Password = componentToLoad.EncryptedPassword;
            // A null array from GetEncryptedReleasePasswords becomes an empty list, which
            // ShouldSerializeReleasePasswords then leaves out of the XML.
            string[] rps = componentToLoad.GetEncryptedReleasePasswords();
            ReleasePasswords = rps != null ? new List<string>(rps) : new List<string> { };
            Description = componentToLoad.Description;
            VersionDescription = componentToLoad.VersionDescription;
            Parent = componentToLoad.Parent?.ID;
            var enables = componentToLoad.GetEnables();
            if (enables != null)
            {
                // Null entries and entries without an ID are dropped, so every written ComponentId
                // is non-empty; duplicates are kept.
                foreach (var enabledComponent in enables.Where(i => i != null && !string.IsNullOrEmpty(i.ID)))
                {
                    Enables.Add(enabledComponent.ID);
                }
            }
            var required = componentToLoad.GetRequired();
            if (required != null)
            {
                // Uses the same filter as for Enables.
                foreach (var requiredComponent in required.Where(i => i != null && !string.IsNullOrEmpty(i.ID)))
                {
                    Requires.Add(requiredComponent.ID);
                }
            }
            // HasContent gates the call, so components without content get no Content element.
            if (componentToLoad.HasContent())
            {
                // ObjectInfosToContent groups the content objects, and AddContent then flattens
                // the groups into categories.
                AddContent(AppLogic.ObjectInfoUtil.ObjectInfosToContent(componentToLoad.GetContent().ToList()));
            }
        }

        /// <summary>
        /// Turns each non-empty content group into a Category with a fixed display label, holding
        /// that group's ContentName values. Categories are appended in the order of the checks
        /// below, so Machines comes before LS machine types and so on down to File content, and
        /// groups whose flag is false produce no category.
        /// </summary>
        private void AddContent(AppLogic.ObjectInfoUtil.DentalObjectContent dentalObjectContent)
        {
            // Each Has flag decides whether its category is created at all; when the flag is
            // false, the collection is not read.
            if (dentalObjectContent.HasMachinetools)
            {
                var category = new Category { Name = "Machines" };
                category.Items.AddRange(dentalObjectContent.Machinetools.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasLSMachineTypes)
            {
                var category = new Category { Name = "LS machine types" };
                category.Items.AddRange(dentalObjectContent.LSMachineTypes.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasFixtureTypes)
            {
                var category = new Category { Name = "Fixture types" };
                category.Items.AddRange(dentalObjectContent.FixtureTypes.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasBlankGeometries)
            {
                var category = new Category { Name = "Blank geometries" };
                category.Items.AddRange(dentalObjectContent.BlankGeometries.Select(b => b.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasBlankTypes)
            {
                var category = new Category { Name = "Blank types" };
                category.Items.AddRange(dentalObjectContent.BlankTypes.Select(b => b.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasColors)
            {
                var category = new Category { Name = "Colors" };
                category.Items.AddRange(dentalObjectContent.Colors.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasBlankColorSchemes)
            {
                var category = new Category { Name = "Color schemes" };
                category.Items.AddRange(dentalObjectContent.BlankColorSchemes.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasMaterials)
            {
                var category = new Category { Name = "Materials" };
                category.Items.AddRange(dentalObjectContent.Materials.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasPartInformations)
            {
                var category = new Category { Name = "Part informations" };
                category.Items.AddRange(dentalObjectContent.PartInformations.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasUserPartTypes)
            {
                var category = new Category { Name = "User part types" };
                category.Items.AddRange(dentalObjectContent.UserPartTypes.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasTools)
            {
                var category = new Category { Name = "Tools" };
                category.Items.AddRange(dentalObjectContent.Tools.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasToolHolders)
            {
                var category = new Category { Name = "Tool holders" };
                category.Items.AddRange(dentalObjectContent.ToolHolders.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasMillStrategyProfiles)
            {
                var category = new Category { Name = "Mill strategy profiles" };
                category.Items.AddRange(dentalObjectContent.MillStrategyProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasConnectorProfiles)
            {
                var category = new Category { Name = "Connector profiles" };
                category.Items.AddRange(dentalObjectContent.ConnectorProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasSinterPinProfiles)
            {
                var category = new Category { Name = "Sinterpin profiles" };
                category.Items.AddRange(dentalObjectContent.SinterPinProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasSinterFrameProfiles)
            {
                var category = new Category { Name = "Sinterframe profiles" };
                category.Items.AddRange(dentalObjectContent.SinterFrameProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasTagProfiles)
            {
                var category = new Category { Name = "Tag profiles" };
                category.Items.AddRange(dentalObjectContent.TagProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasLabeledTagProfiles)
            {
                var category = new Category { Name = "Labeled tag profiles" };
                category.Items.AddRange(dentalObjectContent.LabeledTagProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasSLMSupportStructureProfiles)
            {
                var category = new Category { Name = "SLM support structure profiles" };
                category.Items.AddRange(dentalObjectContent.SLMSupportStructureProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            if (dentalObjectContent.HasBarProfiles)
            {
                var category = new Category { Name = "Bar profiles" };
                category.Items.AddRange(dentalObjectContent.BarProfiles.Select(f => f.ContentName));
                Content.Add(category);
            }

            // File content entries also carry their type, so an entry of type T named N is listed
            // as "T - N".
            if (dentalObjectContent.HasFileContents)
            {
                var category = new Category { Name = "File content" };
                category.Items.AddRange(dentalObjectContent.FileContents.Select(f => $"{f.Type} - {f.ContentName}"));
                Content.Add(category);
            }
        }
    }
}
