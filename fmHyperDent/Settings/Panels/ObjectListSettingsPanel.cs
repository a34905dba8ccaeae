using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Settings.Panels;

namespace fmHyperDent.Settings.Panels
{
    /// <summary>
    /// Settings panel that lists the objects of a set (machines, tools, ...) and shows the
    /// properties of the selected one; the objects are looked at, not edited.
    /// </summary>
    public class ObjectListSettingsPanel : SettingsBasePanel
    {
        private readonly string mLabelId;
        private readonly string mLabelText;
        private readonly Func<IEnumerable> mGetObjects;
        private PropertyGrid mPropertyGrid;

        public ObjectListSettingsPanel(string labelId, string labelText, Func<IEnumerable> getObjects)
        {
            mLabelId = labelId;
            mLabelText = labelText;
            mGetObjects = getObjects;
            mPropertyGrid = new PropertyGrid { Height = 400, ToolbarVisible = false, HelpVisible = false };
            InitializeDataControl(mPropertyGrid);
            SetNoEdit();
        }

        /// <summary>
        /// Fills the list and shows the first entry.
        /// </summary>
        public void InitializeData()
        {
            GetProfiles();
        }

        /// <summary>
        /// Selects the entry with the name, if there is one.
        /// </summary>
        public void SelectByName(string name)
        {
            foreach (object o in ProfileList.Objects)
            {
                if (o is ProfileItem item && item.ItemName == name)
                {
                    SelectItem(item.ItemObject);
                    return;
                }
            }
        }

        protected override string PanelLabel => MultiLanguageUtil.TranslateStringID(mLabelId, mLabelText);

        protected override void GetProfiles()
        {
            ProfileList.ClearObjects();
            foreach (object item in mGetObjects() ?? new object[0])
            {
                if (item != null)
                    ProfileList.AddObject(new ProfileItem(item, item.ToString(), System.Drawing.Color.Black, FontStyle.Regular, null));
            }
            if (ProfileList.GetItemCount() > 0)
                ProfileList.SelectedIndex = 0;
            SetSelectedObjectData();
        }

        protected override bool SetSelectedObjectData()
        {
            base.SetSelectedObjectData();
            mPropertyGrid.SelectedObject = (ProfileList.SelectedObject as ProfileItem)?.ItemObject;
            return true;
        }
    }
}
