/*
 * Shows an intended material and an intended colour for the selected nested parts and writes both
 * back on Accept. The constructor builds the two rows and makes any change to them enable Accept.
 * InitializePartControl loads the values from the first selected part and then disables Accept.
 * OnAccept_Click writes them inside one undo transaction and disables Accept again. Both methods
 * call SelectedParts afresh, so Accept acts on the selection as it stands at click time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Change part intended properties. The material ("-" for none) and colour
    /// the selected parts are meant for, taken from the first of them; Accept gives them to every
    /// selected part (one undo step).
    /// </summary>
    public class OperationPartIntendedPropertiesPanel : OperationBasePanel
    {
        /// <summary>
        /// Item 0 of the material list; being a string, not a Material, it reads back as a null
        /// material when Accept casts the selected item.
        /// </summary>
        private readonly string mNoMaterial = MultiLanguageUtil.TranslateStringID("General_Filter_None", "-");
        private readonly ComboBox comboBoxMaterial;
        private readonly TextBox textBoxColor;

        public OperationPartIntendedPropertiesPanel()
        {
            this.Name = "OperationPartIntendedPropertiesPanel";
            this.Tag = "Form_Dialog_ChangePartIntendedProperties";
            this.windowText = "Change part intended properties";
            this.showAcceptButton = true;

            GenericDataPanel data = new GenericDataPanel(Globals.OperationPanelLabelColumnWidth, Globals.OperationPanelUnitColumnWidth) { Dock = DockStyle.Fill };
            List<object> materials = new List<object> { mNoMaterial };
            // A null result from GetAllValidForSelection leaves only the none entry in the list.
            materials.AddRange(new MaterialSet().GetAllValidForSelection() ?? new Material[0]);
            comboBoxMaterial = (ComboBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Material", "Material"), "", typeof(ComboBox), materials, Globals.CustomTableLayoutPanelRowHeight);
            comboBoxMaterial.Name = "comboBoxMaterial";
            textBoxColor = (TextBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("General_Color", "Color"), "", typeof(TextBox), string.Empty, Globals.CustomTableLayoutPanelRowHeight);
            textBoxColor.Name = "textBoxColor";
            comboBoxMaterial.SelectedIndexChanged += (s, e) => EnableAcceptButton(true);
            textBoxColor.TextChanged += (s, e) => EnableAcceptButton(true);
            panelDerivedEditable.Controls.Add(data);
        }

        private static List<NestedPart> SelectedParts()
        {
            // Null entries and nested parts without a Part are dropped, so callers can use p.Part
            // without further checks.
            return (Globals.GetCommandContext()?.AtLeastOneFreeObjectSelected<NestedPart>() ?? new List<NestedPart>())
                .Where(p => p?.Part != null).ToList();
        }

        public override bool InitializePartControl(WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel, fmInterfaceBase.Interaction.Graphics.IModelView modelView, ObjectSelection selection, bool saveRestoreView)
        {
            if (!base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
                return false;

            Part first = SelectedParts().FirstOrDefault()?.Part;
            // IndexOf gives -1 when the part's material is not among the items, and Math.Max below
            // turns that into 0, the none entry. Example: an index of -1 gives Max(0, -1) = 0.
            int index = first?.IntendedMaterial == null ? 0 : comboBoxMaterial.Items.IndexOf(first.IntendedMaterial);
            comboBoxMaterial.SelectedIndex = Math.Max(0, index);
            textBoxColor.Text = first?.IntendedColor ?? string.Empty;
            // Setting SelectedIndex and Text above can raise the change events that enable Accept,
            // so it is disabled only after them.
            EnableAcceptButton(false);
            return true;
        }

        protected override void OnAccept_Click(object sender, EventArgs e)
        {
            Material material = comboBoxMaterial.SelectedItem as Material;
            // An empty colour box is stored as null, not as an empty string.
            string color = string.IsNullOrEmpty(textBoxColor.Text) ? null : textBoxColor.Text;

            UndoManager undo = Globals.GetCommandContext()?.Model?.GetUndoManager();
            // With no undo manager the changes still apply, just outside a transaction.
            undo?.StartTransaction();
            foreach (NestedPart p in SelectedParts())
            {
                p.Part.IntendedMaterial = material;
                p.Part.IntendedColor = color;
            }
            undo?.CommitTransaction();

            EnableAcceptButton(false);
            Globals.GetApplicationForm()?.UpdateUIBuilder();
        }
    }
}
