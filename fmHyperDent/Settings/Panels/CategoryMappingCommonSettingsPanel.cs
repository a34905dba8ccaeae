/*
 * Lists the category mappings of one type, fixed at construction, and lets the user create, edit,
 * copy, delete and export them, with a number field added at runtime to the data table.
 * GetProfiles reloads the list from a new CategoryMappingSet and selects the first entry, and
 * SetSelectedObjectData then shows that entry's number and sets the toolbar buttons. Create, edit
 * and copy each change a CategoryMappingSet and call SaveAll. If the save throws, they show the
 * message, undo the in-memory change and reload the list; if it succeeds, they reload and reselect
 * the affected item. Deletion is split into overrides for the warning text, removing each object,
 * saving and refreshing, plus one that adds an object back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Settings.Panels;
using landaRex;
using Sylenix.Dental;
using InfoBox;
using BrightIdeasSoftware;

namespace fmHyperDent.Settings.Panels
{
	/// <summary>
	/// This panel is used for all CategoryMappings of the same type (common for all ohter settings panels)
	/// </summary>
	public partial class CategoryMappingCommonSettingsPanel : SettingsBasePanel
	{
		#region fields and enum

		/// <summary>
		/// Matches the "[p1]" placeholder in the localized message texts used for name and delete
		/// warnings.
		/// </summary>
		private const string MessageParameter1 = "p1";
		private const string MessageParameter2 = "p2";

		private CustomNumericUpDownControl mCustomUpDownNumber;
		/// <summary>
		/// Only mappings whose Type equals this value are listed, created or copied by this panel.
		/// </summary>
		private CategoryMappingType mType;

		#endregion

		#region constructor / initialization

		public CategoryMappingCommonSettingsPanel(CategoryMappingType type)
		{
			this.mType = type;

			// Must run before InitializeNumericUpDown, which adds the spinner to
			// CustomTableLayoutPanelData created here.
			InitializeComponent();

			InitializeNumericUpDown();

			Globals.SetLabelFont(this);

			this.CopyMultipleAllowed = true;

			// resize base
			mBasisSize.Height += (int)Math.Round(ControlUtil.GetTableAbsoluteHeight(this.CustomTableLayoutPanelData));
			HideResetButton();
			HideImportButton();
			HidePrintButton();
			this.InitializeDataControl(this.groupBoxData);
			// Loaded last because selecting the first entry fills the number spinner and toolbar,
			// which must already exist.
			GetProfiles();
			this.AllowMultiSelect = true;
		}

		private void InitializeNumericUpDown()
		{
			mCustomUpDownNumber = new CustomNumericUpDownControl();
			// Fixed width of 100 and one pixel taller than the control's default height.
			mCustomUpDownNumber.Size = new System.Drawing.Size(100, mCustomUpDownNumber.Size.Height + 1);
			mCustomUpDownNumber.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			// Accepts whole numbers from 1 to CategoryMapping.MaxNumber only.
			mCustomUpDownNumber.Minimum = 1M;
			mCustomUpDownNumber.Maximum = CategoryMapping.MaxNumber;
			mCustomUpDownNumber.ValMode = fmInterfaceBase.Components.CustomNumericUpDownControl.ValidationMode.Integer;
			// Column 1, row 0 puts the spinner beside labelNumber, which sits in column 0.
			this.CustomTableLayoutPanelData.Controls.Add(mCustomUpDownNumber, 1, 0);

			// set to empty
			mCustomUpDownNumber.SetValueEmpty();
		}

		#endregion

		#region Database

		/// <summary>
		/// Fill Profiles-List
		/// </summary>
		protected override void GetProfiles()
		{
			profileOLV.ClearObjects();

			// read data
			CategoryMappingSet sets = new CategoryMappingSet();  // not in using! must not dispose because database is used later
			// Reads every mapping and keeps only this panel's type, sorted by name.
			CategoryMapping[] cats = sets.GetAll().Where(c => c.Type == mType).OrderBy(c => c.Name).ToArray();

			if (cats != null && cats.Length > 0)
			{
				// OrderBy is stable, so the result is by number with ties kept in name order, e.g.
				// (2,"B"), (1,"Z"), (1,"A") lists A, Z, B.
				foreach (CategoryMapping cat in cats.OrderBy(c => c.Number).Where(c => c != null))
				{
					// Local-only mappings are drawn blue and italic, all others black and regular.
					this.profileOLV.AddObject(new GenericSettingsBasePanel.ProfileItem(cat, cat.Name, cat.ToString(), cat.IsLocalOnly ? System.Drawing.Color.Blue : System.Drawing.Color.Black, cat.IsLocalOnly ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular, null));
				}

				// select first item
				profileOLV.SelectedIndex = 0;
				profileOLV.EnsureVisible(0);
				UpdateOLVSize();
			}
			else
				SetSelectedObjectData();
		}

		#endregion

		#region set selected object

		/// <summary>
		/// Returns false when the base refuses, the list is missing, or the selection does not wrap
		/// a CategoryMapping.
		/// </summary>
		protected override bool SetSelectedObjectData()
		{
			if (!base.SetSelectedObjectData())
				return false;

			if (profileOLV == null)
				return false;

			if (profileOLV.SelectedObject == null)
			{
				// empty values
				if (mInNewMode)
					mCustomUpDownNumber.Value = (decimal) new CategoryMappingSet().GetNextFreeNumber(mType, 1);
				else
					mCustomUpDownNumber.SetValueEmpty();
			}
			else
			{
				CategoryMapping cat = (profileOLV.SelectedObject as GenericSettingsBasePanel.ProfileItem)?.ItemObject as CategoryMapping;
				if (cat == null)
					return false;

				// Edit, delete and export are enabled only for user-defined mappings.
				mToolBar.EnableEditButton(cat.IsUserdefined);
				mToolBar.EnableDeleteButton(cat.IsUserdefined);
				mToolBar.EnableExportButton(cat.IsUserdefined);

				mCustomUpDownNumber.Value = cat.Number;
			}

			return true;
		}

		#endregion

		#region create / edit

		protected override bool CreateNewObject()
		{
			if (this.textBoxNewSettingName == null || this.mCustomUpDownNumber == null)
				return false;

			// Stops with the localized message, its [p1] standing for the name, when the name is
			// empty or already used.
			if (!CheckForEmptyOrDuplicateName(new Sylenix.Utils.LocString("Form_Settings_CategoryMappings_CannotCreateType", "Cannot create category mapping '[p1]', the name is already in use.")))
				return false;

			IEnumerable<CategoryMapping> cats = GetFilteredCategoryMappings();

			// create new dental instance
			CategoryMappingSet sets = new CategoryMappingSet();
			// The name is trimmed and the spinner value, validated as an integer, is cast to int.
			CategoryMapping newSet = sets.CreateNew(textBoxNewSettingName.Text.Trim(), (int)mCustomUpDownNumber.Value, mType);

			// save new default calc set to database
			try
			{
				sets.SaveAll();
			}
			catch (Exception ex)
			{
				// After showing the error, the new mapping is taken out of the set again and the
				// list reloaded, so the failed entry is not shown.
				Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OKCancel, InformationBoxIcon.Asterisk);

				// remove item
				if (sets != null && newSet != null)
					sets.RemoveCategoryMapping(newSet);

				GetProfiles();
				return false;
			}

			// refresh edit profiles list
			GetProfiles();
			// GetProfiles selects index 0, so the new mapping is selected again explicitly here.
			SelectItem(newSet);

			return true;
		}

		private IEnumerable<CategoryMapping> GetFilteredCategoryMappings()
		{
			return new CategoryMappingSet().GetAll().Where(c => c.Type == mType);
		}

		/// <summary>
		/// Writes the text box name and spinner number onto the selected mapping, then saves. An
		/// empty name or empty spinner keeps the current value.
		/// </summary>
		protected override bool EditSelectedObject()
		{
			if (!base.EditSelectedObject())
				return false;

			if (mEditedObject == null)
				return false;

			if (mEditedObject == null)
				return true;

			CategoryMapping cat = mEditedObject.ItemObject as CategoryMapping;
			if (cat == null)
				return false;

			//
			// save old values
			//
			string oldValue = cat.Name;
			//
			// read textboxes and set values
			//
			if (textBoxNewSettingName != null && !string.IsNullOrEmpty(textBoxNewSettingName.Text))
				cat.Name = textBoxNewSettingName.Text;
			//
			// read textboxes and set values
			//
			int oldNumValue = cat.Number;
			if (mCustomUpDownNumber != null && !mCustomUpDownNumber.IsValueEmpty())
				cat.Number = (int)mCustomUpDownNumber.Value;

			// Write changes to database
			CategoryMappingSet sets = new CategoryMappingSet();
			try
			{
				sets.SaveAll();
			}
			catch (Exception ex)
			{
				Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OKCancel, InformationBoxIcon.Asterisk);

				// restore values
				cat.Number = oldNumValue;
				// Puts the old name and number back on the mapping so the reloaded list shows the
				// values from before the edit.
				cat.Name = oldValue;

				GetProfiles();
				SelectItem(cat);

				return false;
			}

			// refresh edit profiles list
			GetProfiles();
			SelectItem(cat);

			return true;
		}

		#endregion

		#region copy

		protected override bool CopySelectedObject(string copyName)
		{
			// Single copy works only with exactly one selected entry.
			if (profileOLV.SelectedIndices.Count != 1)
				return false;

			// The copy gets the given name, this panel's type and the number currently in the
			// spinner, which SetSelectedObjectData filled from the selected mapping.
			CategoryMappingSet sets = new CategoryMappingSet();
			// set original profile
			CategoryMapping newSet = sets.CreateNew(copyName, (int)mCustomUpDownNumber.Value, mType);

			// save copy
			try
			{
				sets.SaveAll();
			}
			catch (Exception ex)
			{
				Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OKCancel, InformationBoxIcon.Asterisk);

				sets.RemoveCategoryMapping(newSet);

				GetProfiles();
				return false;
			}

			// refresh edit profiles list
			GetProfiles();
			SelectItem(newSet);

			return true;
		}

		/// <summary>
		/// Creates one copy per selected mapping, each keeping its source's number, and writes all
		/// of them with a single SaveAll.
		/// </summary>
		protected override bool CopySelectedObjects(List<string> copyNames)
		{
			// check parameters
			if (this.profileOLV.SelectedObjects == null || copyNames == null)
				return false;

			CategoryMappingSet sets = new CategoryMappingSet();

			// check for copy names
			string firstCopyName = string.Empty;
			int count = 0;
			foreach (object selectedObject in this.profileOLV.SelectedObjects)
			{
				if (selectedObject == null)
					continue;

				// Copy names are matched to selected items by position. An empty name skips its
				// item but uses up its place, so later items still read their own names.
				string copyName = copyNames.Count > count ? copyNames[count] : string.Empty;
				if (string.IsNullOrEmpty(copyName))
				{
					count++;
					continue;
				}

				// remember copyName of first selected profile to select it later, after save sets
				if (string.IsNullOrEmpty(firstCopyName))
					firstCopyName = copyName;

				//read selected list view item as type GenericSettingsDataPanel.ProfileItem
				GenericSettingsBasePanel.ProfileItem newProfile = selectedObject as GenericSettingsBasePanel.ProfileItem;
				// This skip does not advance count, so the next selected item reads the same name
				// position.
				if (newProfile == null || newProfile.ItemObject == null)
					continue;

				//
				// copy
				//
				CategoryMapping copySet = newProfile.ItemObject as CategoryMapping;
				if (copySet != null)
					sets.CreateNew(copyName, copySet.Number, mType);

				count++;
			}

			// write values to HDInstance and set sets in HDInstance
			try
			{
				sets.SaveAll();
			}
			catch (Exception ex)
			{
				Globals.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OKCancel, InformationBoxIcon.Asterisk);

				// refresh edit profiles list
				GetProfiles();
				return false;
			}

			// refresh edit profiles list
			GetProfiles();

			// After the reload, each non-empty copy name is looked up by ItemName, and the first
			// matching item is reselected. Names with no match are left out.
			List<GenericSettingsBasePanel.ProfileItem> selectedItems = new List<GenericSettingsBasePanel.ProfileItem>();
			foreach (string copyName in copyNames)
			{
				if (string.IsNullOrEmpty(copyName))
					continue;

				GenericSettingsBasePanel.ProfileItem foundItem = null;
				foreach (object item in this.profileOLV.Objects)
				{
					if (item == null)
						continue;

					GenericSettingsBasePanel.ProfileItem profileItem = item as GenericSettingsBasePanel.ProfileItem;
					if (profileItem == null)
						continue;

					if (profileItem.ItemName == copyName)
					{
						foundItem = profileItem;
						break;
					}
				}

				if (foundItem != null)
					selectedItems.Add(foundItem);
			}

			if (this.profileOLV.SelectedObjects != null)
				this.profileOLV.SelectedObjects.Clear();

			// Selects all found copies at once, replacing the previous selection.
			this.profileOLV.SelectedObjects = selectedItems;
			if (selectedItems.Count > 0)
			{
				// Scrolls to the last copy first and then to the first, so the first copy ends up
				// visible.
				this.profileOLV.EnsureModelVisible(selectedItems[selectedItems.Count - 1]);
				this.profileOLV.EnsureModelVisible(selectedItems[0]);
			}

			return true;
		}

		#endregion

		#region delete

		//
		// delete single object
		//
		protected override void DeleteGetWarningMessagesSingle(ref Sylenix.Utils.LocString locStrMsg, object obj)
		{
			CategoryMapping cat = obj as CategoryMapping;
			if (cat == null)
				return;

			// [p1] is replaced by the mapping's display text, the same text shown in the list.
			locStrMsg = new Sylenix.Utils.LocString("Form_Settings_CategoryMappings_DeleteType", "Delete category mapping '[p1]' ?");
			locStrMsg.InsertParameter(MessageParameter1, cat.ToString());
		}

		//
		// delete multiple objects
		//
		protected override void DeleteGetWarningMessagesMultiple(ref Sylenix.Utils.LocString locStrMsg)
		{
			locStrMsg = new Sylenix.Utils.LocString("Form_Settings_CategoryMappings_DeleteTypes", "Delete all selected category mappings?");
		}

		/// <summary>
		/// Only removes the mapping from a set in memory. Nothing is written until
		/// DeleteSaveToDatabase calls SaveAll.
		/// </summary>
		protected override bool DeleteSingleObject(object obj)
		{
			CategoryMapping cat = obj as CategoryMapping;
			if (cat == null)
				return false;

			// Remove data from HD-Instance
			CategoryMappingSet sets = new CategoryMappingSet();
			if (sets == null)
				return false;

			sets.RemoveCategoryMapping(cat);

			return true;
		}

		/// <summary>
		/// A single SaveAll writes all removals made by DeleteSingleObject.
		/// </summary>
		protected override void DeleteSaveToDatabase()
		{
			CategoryMappingSet sets = new CategoryMappingSet();
			if (sets != null)
				sets.SaveAll();
		}

		protected override void DeleteDoneUpdateList()
		{
			GetProfiles();
		}

		/// <summary>
		/// Adds the mapping back into a set in memory and does not save it.
		/// </summary>
		protected override void DeleteAddToDatabase(object obj)
		{
			CategoryMapping cat = obj as CategoryMapping;
			if (cat == null)
				return;

			CategoryMappingSet sets = new CategoryMappingSet();
			if (sets != null)
				sets.AddCategoryMapping(cat);
		}

		#endregion

		#region export

		protected override void Export(Sylenix.Dental.HDDBExport hddbExport, object obj)
		{
			// Objects that are not a CategoryMapping are ignored, as is a missing exporter.
			if (hddbExport == null || obj as CategoryMapping == null)
				return;

			hddbExport.ExportObject(obj as CategoryMapping);
		}

		#endregion

		#region edit layout

		protected override void SetEditLayout(bool edit)
		{
			base.SetEditLayout(edit);
		}

		#endregion
	}
}
