using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using zalviNor.DataBinding;
using zalviNor.Interfaces;

namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// What a prepare mode panel works on: the feature objects it is opened for (null for the
    /// part), and whether its changes can be applied now.
    /// </summary>
    public class PrepareModeViewModel : NotifyPropertyChangedBase
    {
        private List<object> mFeatureDataObjects;
        private bool mApplyEnabled;

        public List<object> FeatureDataObjects
        {
            get { return mFeatureDataObjects; }
            set { mFeatureDataObjects = value; NotifyPropertyChanged(); }
        }

        public delegate void IsApplyEnabledHandler(bool enabled);

        /// <summary>
        /// The panel holds changes that are applied with its own button (OK of the wizard waits).
        /// </summary>
        public event IsApplyEnabledHandler IsApplyEnabled;

        public bool ApplyEnabled
        {
            get { return mApplyEnabled; }
            set
            {
                mApplyEnabled = value;
                NotifyPropertyChanged();
                IsApplyEnabled?.Invoke(value);
            }
        }
    }

    /// <summary>
    /// Base of the panels of the prepare modes: the mode's title and its hint, over the view
    /// model of the mode. The mode's work is done by the commands the hint names on the part in
    /// the view.
    /// </summary>
    public abstract class PrepareModeControl : UserControl, IDestroyable
    {
        protected PrepareModeControl(string titleId, string title, string hintId, string hint)
        {
            DataContext = ViewModel;
            var panel = new StackPanel { Margin = new Thickness(5) };
            panel.Children.Add(new TextBlock { Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(titleId, title), FontWeight = FontWeights.Bold });
            panel.Children.Add(new TextBlock { Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(hintId, hint), TextWrapping = TextWrapping.Wrap });
            Content = panel;
        }

        public PrepareModeViewModel ViewModel { get; } = new PrepareModeViewModel();

        protected StackPanel Panel { get { return (StackPanel)Content; } }

        public virtual void Destroy()
        {
            ViewModel.FeatureDataObjects = null;
        }
    }
}
