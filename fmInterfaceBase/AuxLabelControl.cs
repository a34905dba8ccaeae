using fmInterfaceBase;
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace fmInterfaceBase
{
    /// <summary>
    /// converter that takes in account sub object of main object
    /// in Property Grid
    /// </summary>
    public sealed class PropertyNestingTypeConverter : System.ComponentModel.ExpandableObjectConverter
    {
        /// <summary>
        /// properties list for sub object in Property Grid.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <param name="propBagValue">property bag of the sub object</param>
        /// <param name="attributes">filter attributes</param>
        /// <returns>properties list</returns>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
            ITypeDescriptorContext typeDescContext,
            object propBagValue,
            System.Attribute[] attributes)
        {
            // Only PropertyBag values can be expanded; any other value gives null, so the entry
            // shows no child rows.
            External.Components.PropertyGrid.Flobbster.PropertyBag propertyBag = propBagValue
                as External.Components.PropertyGrid.Flobbster.PropertyBag;
            if (propertyBag == null)
                return null;
            // The attribute filter from the grid is passed through so that the bag's own
            // properties are filtered the same way.
            return propertyBag.GetProperties(attributes);
        }

        /// <summary>
        /// indicating property supported.
        /// </summary>
        /// <param name="context">context</param>
        /// <returns>true</returns>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // This is always true, so the grid shows an expand box even when GetProperties returns
            // null.
            return true;
        }

        /// <summary>
        /// indicating if convert supported.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <param name="destinationType">target type</param>
        /// <returns>true</returns>
        public override bool CanConvertTo(ITypeDescriptorContext typeDescContext, Type destinationType)
        {
            // Every destination type is accepted here, and ConvertTo returns the same text
            // whatever type is asked for.
            return true;
        }

        /// <summary>
        /// converting the sub object to its display text.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <param name="cultureInfo">culture</param>
        /// <param name="boolDisplayName">value to convert</param>
        /// <param name="destinationType">target type</param>
        /// <returns>string "(...)"</returns>
        public override object ConvertTo(ITypeDescriptorContext typeDescContext, CultureInfo cultureInfo, object boolDisplayName,
            Type destinationType)
        {
            // The value itself is never read, so every nested group shows the same placeholder
            // text in its collapsed row.
            return "(...)";
        }
    }//end class PropertyNestingTypeConverter

    /// <summary>
    /// Boolean editor for Property Grid.
    /// </summary>
    public sealed class UIBooleanEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// indicating painting of the value supported.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <returns>true</returns>
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext typeDescContext)
        {
            return true;
        }

        /// <summary>
        /// painting boolean value.
        /// </summary>
        /// <param name="e">paint arguments</param>
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            Image img;
            // A null value is drawn as "notSet", the same as false.
            if (e.Value != null && (bool)e.Value == true)
                img = Globals.GetImage("set");
            else
                img = Globals.GetImage("notSet");
            // The image is inset by 3 pixels on the left and right and 1 pixel on the top and
            // bottom of the grid's value box; for example, a 20x16 box at (0,0) is drawn at (3,1)
            // with size 14x14.
            e.Graphics.DrawImage(img, e.Bounds.X + 3, e.Bounds.Y + 1, e.Bounds.Width - 6, e.Bounds.Height - 2);
        }

        /// <summary>
        /// Gets the editing style of the System.Drawing.Design.UITypeEditor.EditValue(System.ComponentModel.ITypeDescriptorContext,System.IServiceProvider,System.Object)
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <returns>Modal, or None without context</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle
            GetEditStyle(ITypeDescriptorContext typeDescContext)
        {
            // Modal is chosen only when a context exists; with no context the grid shows no edit
            // button.
            if (typeDescContext != null)
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            return System.Drawing.Design.UITypeEditorEditStyle.None;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style
        /// indicated by the System.Drawing.Design.UITypeEditor.GetEditStyle method.
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="provider">service provider</param>
        /// <param name="value">value</param>
        /// <returns>the unchanged value</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The editor returns the value it was given, so the Modal style offers no real way to
            // change the value here.
            return value;
        }
    }//end class UIBooleanEditor

    /// <summary>
    /// File name editor for Property Grid.
    /// </summary>
    public sealed class UIFileNameEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// attribute used for file dialog specification (title, filter)
        /// usage: [UIFileNameEditor.FileDialogInfo("Texture files|*.png", "Choose a texture file")]  
		///        public string TextureFileName { ... }
        /// </summary>
        [System.AttributeUsageAttribute(System.AttributeTargets.Property)]
        public sealed class FileDialogInfoAttribute : Attribute
        {
           /// <summary>
           /// filter for open file dialog.
           /// </summary>
            public string Filter = "";
            /// <summary>
            ///title of open file dialog.
            /// </summary>
            public string DialogTitle = "";

            /// <summary>
            /// FileDialogInfoAttribute.
            /// </summary>
            /// <param name="filter">filter</param>
            /// <param name="dialogTitle">title</param>
            public FileDialogInfoAttribute(string filter, string dialogTitle)
            {
                Filter = filter;
                DialogTitle = dialogTitle;
            }
        }

        /// <summary>
        /// indicating if the filter targets graphic files (stl, hdpart, xml).
        /// </summary>
        /// <param name="filter">dialog filter</param>
        /// <returns>true or false.</returns>
        private bool graphicFiles(string filter)
        {
            // The match is a case-insensitive substring test on the whole filter, so an extension
            // that appears only in the description part of the filter still counts.
            if (landaRex.StringUtil.ContainsNonCaseSensitive(filter, ".stl") ||
                landaRex.StringUtil.ContainsNonCaseSensitive(filter, ".hdpart") ||
                landaRex.StringUtil.ContainsNonCaseSensitive(filter, ".xml"))
                return true;
            return false;
        }

        /// <summary>
        /// Gets the editing style.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <returns>Modal, or None without context</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle
            GetEditStyle(ITypeDescriptorContext typeDescContext)
        {
            if (typeDescContext != null)
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            return System.Drawing.Design.UITypeEditorEditStyle.None;
        }

        /// <summary>
        /// lets the user choose a file.
        /// </summary>
        /// <param name="typeDescContext">object</param>
        /// <param name="serviceProvider">service provider</param>
        /// <param name="fileName"> file name</param>
        /// <returns>the chosen file name, or the given one.</returns>
        [RefreshProperties(RefreshProperties.All)]
        public override object EditValue(ITypeDescriptorContext typeDescContext, IServiceProvider serviceProvider, object fileName)
        {
            // Without a context, a provider or an owning instance there is no property to read
            // attributes from, so the base editor handles the value instead.
            if (typeDescContext == null || serviceProvider == null || typeDescContext.Instance == null)
                return base.EditValue(serviceProvider, fileName);

            FileDialogInfoAttribute fdiAttribute = null;
            foreach (Attribute atr in typeDescContext.PropertyDescriptor.Attributes)
            {
                // The type is compared exactly, so an attribute derived from
                // FileDialogInfoAttribute would not match; the class is sealed, so none can exist.
                // The first match wins.
                if (atr.GetType() == typeof(FileDialogInfoAttribute))
                {
                    fdiAttribute = atr as FileDialogInfoAttribute;
                    break;
                }
            }
            // Only filters naming .stl, .hdpart or .xml get the preview dialog; any other filter,
            // or no FileDialogInfo attribute at all, falls back to the plain open dialog.
            if (fdiAttribute != null && graphicFiles(fdiAttribute.Filter))
            {
                using (External.CustomControls.Controls.OpenFilePreviewDialog dialog = new External.CustomControls.Controls.OpenFilePreviewDialog())
                {
                    // The icon is built from the "open" image and disposed when this block ends,
                    // so it must only be used while the dialog is shown inside it.
                    using (Icon icon = landaRex.GraphicsUtil.ImageToIcon(Globals.GetImage("open")))
                    {
                        dialog.Icon = icon;
                        dialog.OpenDialog.CheckFileExists = true;
                        // The "as" cast gives null when the current value is not a string, so the
                        // dialog opens with no preset file name.
                        dialog.OpenDialog.FileName = fileName as string;
                        dialog.OpenDialog.AddExtension = true;   
                        dialog.OpenDialog.Title = fdiAttribute.DialogTitle;
                        dialog.OpenDialog.Filter = fdiAttribute.Filter;
                        // The dialog is shown modally over the application form, so the property
                        // grid waits here until the user closes it.
                        fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dialog, Globals.GetApplicationForm());
                        if (dialog.FileOK)
                        {
                            // The chosen path is checked again after the dialog closes, so a file
                            // removed in the meantime leaves the old value in place instead of
                            // storing a missing path.
                            if (System.IO.File.Exists(dialog.OpenDialog.FileName))
                                fileName = dialog.OpenDialog.FileName;
                        }
                    }
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.CheckFileExists = true;
                    // The "as" cast gives null when the current value is not a string, so the
                    // dialog opens with no preset file name.
                    dialog.FileName = fileName as string;
                    dialog.AddExtension = true;
                    if (fdiAttribute != null)
                    {
                        dialog.Title = fdiAttribute.DialogTitle;
                        dialog.Filter = fdiAttribute.Filter;
                    }
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        if (System.IO.File.Exists(dialog.FileName))
                            fileName = dialog.FileName;
                    }
                }
            }
            // Cancelling or picking a missing file returns the value that came in, so the property
            // is left as it was.
            return fileName;
        }//end method EditValue
    }//end class UIFileNameEditor

    /// <summary>
    /// Folder name editor for Property Grid.
    /// </summary>
    public sealed class UIFolderNameEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// attribute used for folder dialog specification (title)
        /// usage: [UIFolderNameEditor.FolderDialogInfo("Choose a start up folder")]  
        ///        public string StartUpFolder { ... }
        /// </summary>
        [System.AttributeUsageAttribute(System.AttributeTargets.Property)]
        public sealed class FolderDialogInfoAttribute : Attribute
        {
            /// <summary>
            /// title for dialog.
            /// </summary>
            public string DialogDescription = "";

            /// <summary>
            /// FolderDialogInfoAttribute constructor.
            /// </summary>
            /// <param name="dialogDescription">title</param>
            public FolderDialogInfoAttribute(string dialogDescription)
            {
                DialogDescription = dialogDescription;
            }
        }//end class FolderDialogInfoAttribute

        /// <summary>
        /// Gets the editing style.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <returns>Modal, or None without context</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle
            GetEditStyle(ITypeDescriptorContext typeDescContext)
        {
            if (typeDescContext != null)
                return System.Drawing.Design.UITypeEditorEditStyle.Modal;
            return System.Drawing.Design.UITypeEditorEditStyle.None;
        }

        /// <summary>
        /// Edits the specified object's value using the editor style
        /// indicated by the System.Drawing.Design.UITypeEditor.GetEditStyle method.
        /// </summary>
        /// <param name="typeDescContext">context</param>
        /// <param name="serviceProvider">service provider</param>
        /// <param name="folderName">folder</param>
        /// <returns>the chosen folder, or the given one.</returns>
        [RefreshProperties(RefreshProperties.All)]
        public override object EditValue(ITypeDescriptorContext typeDescContext, IServiceProvider serviceProvider, object folderName)
        {
            // Without a context, a provider or an owning instance there is no property to read
            // attributes from, so the base editor handles the value instead.
            if (typeDescContext == null || serviceProvider == null || typeDescContext.Instance == null)
                return base.EditValue(serviceProvider, folderName);

            FolderSelect.FolderSelectDialog dialog = new FolderSelect.FolderSelectDialog();
            // The "as" cast gives null when the current value is not a string, so the dialog opens
            // with no start folder.
            dialog.InitialDirectory = folderName as string;
            foreach (Attribute atr in typeDescContext.PropertyDescriptor.Attributes)
            {
                // The type is compared exactly and the first match wins; with no match the dialog
                // keeps its default title.
                if (atr.GetType() == typeof(FolderDialogInfoAttribute))
                {
                    dialog.Title = (atr as FolderDialogInfoAttribute).DialogDescription;
                    break;
                }
            }
            // With no top-most window the dialog is shown with a zero owner handle.
            IntPtr hwnd = IntPtr.Zero;
            Form topWin = Globals.GetTopMostWindow();
            if (topWin != null)
                hwnd = topWin.Handle;
            if (dialog.ShowDialog(hwnd))
            {
                // The folder picker's result is kept only if the folder exists when the dialog
                // closes; otherwise the incoming folder name is returned unchanged.
                if (System.IO.Directory.Exists(dialog.FileName))
                    folderName = dialog.FileName;
            }
            return folderName;
        }//end method EditValue
    }//end class UIFolderNameEditor
}//end name space fmInterfaceBase
