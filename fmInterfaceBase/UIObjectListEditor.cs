using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Sylenix.Dental;

namespace fmInterfaceBase
{
    /// <summary>
    /// Property grid editor of a list of property objects: a subclass edits the list in a dialog
    /// (EditObjectList), changing it in place.
    /// </summary>
    public class UIObjectListEditor : UITypeEditor
    {
        /// <summary>
        /// The edited list together with the info of the property holding it.
        /// </summary>
        public class PropertyList
        {
            public PropertyInfo PropInfo { get; }
            public List<Properties> PropList { get; }

            public PropertyList(PropertyInfo propInfo, List<Properties> propList)
            {
                PropInfo = propInfo;
                PropList = propList;
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (!(value is List<Properties> list))
                return value;
            PropertyInfo info = null;
            if (context?.Instance is Properties owner && context.PropertyDescriptor != null)
                info = owner.GetInfo(context.PropertyDescriptor.Name);
            EditObjectList(new PropertyList(info, list), context?.PropertyDescriptor?.DisplayName ?? string.Empty);
            return list;
        }

        /// <summary>
        /// Lets the user edit the list; the base leaves it as it is.
        /// </summary>
        protected virtual PropertyList EditObjectList(PropertyList propList, string dialogTitle)
        {
            return propList;
        }
    }
}
