using System.Collections.Generic;
using System.Text;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// represents an restoration type combining with all blank geometries and mill strategies
    /// </summary>
    public sealed class DefaultTemplateItem
    {
        /// <summary>
        /// constructor of DefaultTemplateItem
        /// </summary>
        public DefaultTemplateItem(Sylenix.Dental.IPartType partType, List<object> millStrategyProfiles, object defaultProfile)
        {
            PartType = partType;
            MillStrategyProfiles = millStrategyProfiles;
            DefaultProfile = defaultProfile;
        }

        /// <summary>
        /// retrieves the current part type
        /// </summary>
        public Sylenix.Dental.IPartType PartType { get; }

        /// <summary>
        /// retrieves a list of all mill strategy profiles
        /// </summary>
        public List<object> MillStrategyProfiles { get; }

        /// <summary>
        /// setter and getter for the default mill strategy profile
        /// </summary>
        public object DefaultProfile { get; set; }

        /// <summary>
        /// returns the restoration type name
        /// </summary>
        public string PartTypeName
        {
            get
            {
                StringBuilder _sb = new StringBuilder();

                if (PartType != null)
                {
                    // A part type whose identifier differs from its base identifier is a variant,
                    // and it is indented under its base in the list.
                    if (PartType.IdentifierString != PartType.BaseIdentifierString)
                    {
                        _sb.Append("     " + PartType.DisplayString);
                    }
                    else
                    {
                        _sb.Append(PartType.DisplayString);
                    }
                }
                else
                {
                    // A missing part type shows the translated "none" text, with "-" as the
                    // fallback.
                    _sb.Append(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));
                }

                return _sb.ToString();
            }
        }

        /// <summary>
        /// getter for default template
        /// </summary>
        public string DefaultTemplate
        {
            get
            {
                StringBuilder _sb = new StringBuilder();

                // A null default, and any default that is neither an EmptyItem nor a
                // MillStrategyProfile, both show the same translated "none" text.
                if (DefaultProfile == null)
                {
                    _sb.Append(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));
                }
                else
                {
                    // EmptyItem is tested before MillStrategyProfile, so an explicit "no profile"
                    // choice shows its own translated name.
                    if (DefaultProfile is EmptyItem _emptyItem)
                    {
                        _sb.Append(_emptyItem.Name);
                    }
                    else if (DefaultProfile is Sylenix.Dental.MillStrategyProfile _msProfile)
                    {
                        _sb.Append(_msProfile.Name);
                    }
                    else
                    {
                        _sb.Append(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("General_Filter_None", "-"));
                    }
                }
                return _sb.ToString();
            }
        }
    }
}
