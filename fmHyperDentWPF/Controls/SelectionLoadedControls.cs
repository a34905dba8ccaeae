using System.Windows.Controls;

namespace fmHyperDentWPF.Controls
{
    public delegate void SelectionLoadedHandler(object sender, bool loaded);

    /// <summary>
    /// The toolbar to choose the environment (machine and fixture) of the project.
    /// </summary>
    public class EnvironmentSelectionControl : UserControl
    {
        public static event SelectionLoadedHandler EnvironmentSelectionLoaded;

        public EnvironmentSelectionControl()
        {
            Loaded += (s, e) => EnvironmentSelectionLoaded?.Invoke(this, true);
            Unloaded += (s, e) => EnvironmentSelectionLoaded?.Invoke(this, false);
        }
    }

    /// <summary>
    /// The toolbar to choose the parts of the project.
    /// </summary>
    public class PartSelectionControl : UserControl
    {
        public static event SelectionLoadedHandler PartSelectionLoaded;

        public PartSelectionControl()
        {
            Loaded += (s, e) => PartSelectionLoaded?.Invoke(this, true);
            Unloaded += (s, e) => PartSelectionLoaded?.Invoke(this, false);
        }
    }
}
