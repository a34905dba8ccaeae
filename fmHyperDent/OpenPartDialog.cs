using System;
using System.Collections.Generic;

using fmInterfaceBase.Interaction.Graphics;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Part dialog used while the part queue is on: the chosen part files are loaded into the
    /// model view, into the slot of the current blank, and handed to the main form like dropped
    /// parts.
    /// </summary>
    public class OpenPartDialog : OpenFileDialogObject
    {
        private readonly IModelView mModelView;

        public OpenPartDialog(IModelView modelView)
            : base(null, null, null)
        {
            mModelView = modelView;
            OpenDialog.Multiselect = true;
            OpenDialog.Filter = Globals.PartFileFilter(true);
            OpenDialog.FileOk += new System.ComponentModel.CancelEventHandler(OpenDialog_FileOk);
        }

        private void OpenDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mModelView == null)
                return;
            List<NestedPart> parts = new List<NestedPart>();
            foreach (string fileName in OpenDialog.FileNames ?? new string[] { OpenDialog.FileName })
            {
                NestedPart part = mModelView.LoadObject(fileName, null, (uint)SelectedSlotIdx);
                if (part != null && part.Part != null)
                    parts.Add(part);
            }
            fmHyperDentForm form = Globals.GetApplicationForm();
            if (form != null)
                form.ObjectsDropped(parts);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                OpenDialog.FileOk -= new System.ComponentModel.CancelEventHandler(OpenDialog_FileOk);
            base.Dispose(disposing);
        }
    }
}
