/*
 * Models a menu group as an ordered list of untyped entries (commands, separators or nested
 * groups) plus display settings. Contains searches that tree for a command.
 */
using System.Collections.Generic;

namespace alroTia.UserInterface
{
    /// <summary>
    /// Summary description for MenuGroup.
    /// </summary>
    public class MenuGroup
    {
        public List<object> Items { get; } = new List<object>();
        public string ID { get; set; } = string.Empty;
        public string Label { get; set; } = string.Empty;
        public string ImageSrc { get; set; } = string.Empty;
        public bool Hidden { get; set; } = false;
        public bool HideOnDisabled { get; set; } = false;

        /// <summary>
        /// Returns false on null; otherwise walks Items depth first, recursing into nested groups,
        /// and stops at the first command name equal ignoring case. For example "Save" matches an
        /// item "save" two groups down. MenuSeparator derives from MenuItem, so it is compared too,
        /// and entries of any other type are skipped.
        /// </summary>
        public bool Contains( MenuItem itemToFind )
        {
            if ( null == itemToFind )
                return false;

            string itemToFindCommandNameLower = itemToFind.CommandName.ToLower();
            foreach ( var item in Items) {
                switch ( item ) {
                    case MenuItem _:
                        var menuItem = item as MenuItem;
                        if ( null != menuItem && itemToFindCommandNameLower == menuItem.CommandName.ToLower() )
                            return true;
                        break;
                    case MenuGroup _:
                        var menuGroup = item as MenuGroup;
                        if ( null != menuGroup && menuGroup.Contains( itemToFind ) )
                            return true;
                        break;
                }
            }
            return false;
        }
    };
}
