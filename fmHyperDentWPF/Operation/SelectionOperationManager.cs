using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Sylenix.Dental;
using fmHyperDentWPF.Controls;

namespace fmHyperDentWPF.Operation
{
    /// <summary>
    /// The prepare panel for what is selected in the view (free mode): the panel of the feature
    /// the selected objects are, given those objects.
    /// </summary>
    public sealed class SelectionOperationManager
    {
        public static SelectionOperationManager Instance { get; } = new SelectionOperationManager();

        public FrameworkElement GetSelectionPrepareControl(DomainModel model, List<object> selected)
        {
            if (model == null || selected == null || selected.Count == 0)
                return null;
            PrepareModeControl control = null;
            if (selected.All(o => o is PrepLine))
                control = new PreparationLineControl();
            else if (selected.All(o => o is ScrewChannel))
                control = new HoleControl();
            else if (selected.All(o => o is FeatureCurve))
                control = new FeatureCurveControl();
            else if (selected.All(o => o is NestedPart))
                control = new PartPropertiesControl();
            if (control != null)
                control.ViewModel.FeatureDataObjects = selected;
            return control;
        }
    }
}
