using System;
using System.Collections.Generic;
using System.Windows.Forms;
using fmInterfaceBase.Components;

namespace fmInterfaceBase
{
    /// <summary>
    /// Panel showing an object in a property grid; grid rows are identified by the
    /// ObjectIDAttribute of their property, and the properties are grouped in categories.
    /// </summary>
    public class PropertyGridBasePanel : UserControl
    {
        [AttributeUsage(AttributeTargets.Property)]
        public class ObjectIDAttribute : Attribute
        {
            public string ID { get; }

            public ObjectIDAttribute(string id)
            {
                ID = id;
            }
        }

        /// <summary>
        /// How the categories are shown: all of them grouped, all sorted alphabetically without
        /// groups, only the chosen ones, or no grouping.
        /// </summary>
        public enum CategoryFilter
        {
            None,
            ShowAll,
            Alphabetical,
            OnlySelection,
        }

        /// <summary>
        /// A category: its string id and text.
        /// </summary>
        public class CategoryItem
        {
            public string StringId { get; }
            public string Text { get; }

            public CategoryItem(string stringId, string text)
            {
                StringId = stringId;
                Text = text;
            }

            /// <summary>
            /// A category given as "stringId|text" (or just a text).
            /// </summary>
            public static CategoryItem Parse(string idAndText)
            {
                if (string.IsNullOrEmpty(idAndText))
                    return new CategoryItem(string.Empty, string.Empty);
                int bar = idAndText.IndexOf('|');
                return bar < 0 ? new CategoryItem(idAndText, idAndText)
                    : new CategoryItem(idAndText.Substring(0, bar), idAndText.Substring(bar + 1));
            }

            public override string ToString()
            {
                return AppLogic.MultiLanguageUtil.TranslateStringID(StringId, Text);
            }
        }

        protected CustomPropertyGrid mPropertyGrid;

        public PropertyGridBasePanel()
        {
            mPropertyGrid = new CustomPropertyGrid { Dock = DockStyle.Fill };
            Controls.Add(mPropertyGrid);
        }

        public PropertyGrid PropertyGrid => mPropertyGrid;

        /// <summary>
        /// Shows or hides the description row under the grid.
        /// </summary>
        public void EnableHelpRow(bool show)
        {
            mPropertyGrid.HelpVisible = show;
        }
    }
}
