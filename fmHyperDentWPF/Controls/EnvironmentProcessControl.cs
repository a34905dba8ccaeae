/*
 * Offers the three manufacturing processes as translated buttons under a bold title, with a cancel
 * button below, all stacked in one panel. Every process button's width is bound to ButtonWidth of
 * the control's own view model, which starts at 150 and notifies on each set. Choosing a process
 * sets the project type on the check-up view's model and raises CloseStepEvent with true; cancel
 * raises it with false. OnRelease drops every subscriber of that event.
 */
using System.Windows;
using System.Windows.Controls;
using Sylenix.Dental;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.Controls
{
    public class EnvironmentProcessViewModel : NotifyPropertyChangedBase
    {
        private double mButtonWidth = 150;

        public double ButtonWidth
        {
            get { return mButtonWidth; }
            // Notifies on every set, even when the width does not change.
            set { mButtonWidth = value; NotifyPropertyChanged(); }
        }
    }

    /// <summary>
    /// Chooses the manufacturing process of the project (milling, hybrid, laser sintering).
    /// </summary>
    public class EnvironmentProcessControl : UserControl
    {
        public delegate void CloseStepHandler(bool success, EnvironmentProcessControl control);

        public event CloseStepHandler CloseStepEvent;

        public EnvironmentProcessControl()
        {
            // The ViewModel property initializer runs before the constructor body, so the view
            // model already exists here.
            DataContext = ViewModel;
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = MultiLanguageUtil.TranslateStringID("LaserSintering_SelectProcess", "Select process"), FontWeight = FontWeights.Bold });
            panel.Children.Add(ProcessButton(ProjectType.Milling, "Process_Milling", "Milling"));
            panel.Children.Add(ProcessButton(ProjectType.Hybrid, "Process_Hybrid", "Hybrid"));
            panel.Children.Add(ProcessButton(ProjectType.LaserSintering, "Process_LaserSintering", "Laser sintering"));
            var cancel = new Button { Content = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel"), Margin = new Thickness(0, 10, 0, 0) };
            cancel.Click += (s, e) => CloseStepEvent?.Invoke(false, this);
            panel.Children.Add(cancel);
            Content = panel;
        }

        public EnvironmentProcessViewModel ViewModel { get; } = new EnvironmentProcessViewModel();

        private Button ProcessButton(ProjectType type, string id, string text)
        {
            var button = new Button { Content = MultiLanguageUtil.TranslateStringID(id, text), Margin = new Thickness(0, 5, 0, 0) };
            // The binding has no source of its own and resolves against the inherited DataContext
            // set above.
            button.SetBinding(WidthProperty, new System.Windows.Data.Binding(nameof(EnvironmentProcessViewModel.ButtonWidth)));
            button.Click += (s, e) => SelectProcess(type);
            return button;
        }

        /// <summary>
        /// The project is made with the process.
        /// </summary>
        public void SelectProcess(ProjectType type)
        {
            // With no model in the check-up view the type is not set, yet the step still closes
            // with success true.
            ModelViewHandler.Instance.CheckUpSceneView.Model?.SetProjectType(type);
            CloseStepEvent?.Invoke(true, this);
        }

        public void OnClosing()
        {
        }

        public void OnRelease()
        {
            // After this, neither the process buttons nor cancel reach any listener.
            CloseStepEvent = null;
        }
    }
}
