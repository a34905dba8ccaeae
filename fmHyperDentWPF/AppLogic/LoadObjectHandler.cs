using System.Collections.Generic;
using System.IO;
using Sylenix.Dental;

namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// Loads the object files the user opens or drops onto the tray and takes the wizard to the
    /// step that puts them into a blank: a new blank while the project has none, else the
    /// project's blank; with preparation, the parts are prepared first. A program's wizard sets
    /// the steps in its own handler.
    /// </summary>
    public class LoadObjectHandler
    {
        public static LoadObjectHandler Instance { get; set; }

        public LoadObjectHandler()
        {
        }

        /// <summary>
        /// Loads the files onto the tray; the parts loaded (none when no file could be read).
        /// </summary>
        public List<NestedPart> LoadObjects(IEnumerable<string> files, bool prepareParts)
        {
            List<NestedPart> parts = new List<NestedPart>();
            SceneView tray = ModelViewHandler.Instance.TraySceneView;
            if (files == null || tray?.Model == null)
                return parts;
            CancelCurrentStep();
            foreach (string file in files)
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                    continue;
                NestedPart part = tray.Model.LoadPart(file, Path.GetFileNameWithoutExtension(file), 0);
                if (part != null)
                    parts.Add(part);
            }
            if (parts.Count == 0)
                return parts;

            DomainModel project = ModelViewHandler.Instance.CheckUpSceneView?.Model;
            bool hasBlank = project != null && project.CountBlankmodels() > 0 && project.GetBlankmodelAt(0).GetBlank() != null;
            if (prepareParts)
            {
                if (hasBlank)
                    SetStep_Prepare_LoadPartsIntoBlank();
                else
                    SetStep_Prepare_LoadBlank();
            }
            else
            {
                if (hasBlank)
                    SetStep_LoadPartsIntoBlank();
                else
                    SetStep_LoadBlank();
            }
            return parts;
        }

        protected virtual void CancelCurrentStep()
        {
        }

        protected virtual void SetStep_Prepare_LoadBlank()
        {
        }

        protected virtual void SetStep_Prepare_LoadPartsIntoBlank()
        {
        }

        protected virtual void SetStep_LoadBlank()
        {
        }

        protected virtual void SetStep_LoadPartsIntoBlank()
        {
        }
    }
}
