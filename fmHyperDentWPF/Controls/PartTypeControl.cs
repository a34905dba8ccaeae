using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Sylenix.Dental;
using fmHyperDentWPF.AppLogic;
using fmHyperDentWPF.DataBinding;

namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// The part types to choose from for the part being prepared; choosing one sets the part's
    /// type and reports the decision.
    /// </summary>
    public class PartTypeControl : PrepareModeControl
    {
        public delegate void PartTypeUserDecisionHandler(PartTypeItem partType);

        public static event PartTypeUserDecisionHandler PartTypeUserDecisionEvent;

        public PartTypeControl()
            : base("Compact_Mode_PartType", "Part type", "Compact_Hint_PartType", "Choose the type of the part.")
        {
            var list = new ListBox { ItemsSource = new UserPartTypeSet().GetAllTypesSorted().Select(t => new PartTypeItem(t)).ToList() };
            list.SelectionChanged += (s, e) => Decide(list.SelectedItem as PartTypeItem);
            Panel.Children.Add(list);
        }

        /// <summary>
        /// Gives the part being prepared the type.
        /// </summary>
        public static void Decide(PartTypeItem partType)
        {
            Part part = PrepareObjectGlobals.Instance.PartToPrepare?.Part;
            if (partType == null)
                return;
            if (part != null)
                part.Type = partType.Type;
            PartTypeUserDecisionEvent?.Invoke(partType);
        }
    }
}
