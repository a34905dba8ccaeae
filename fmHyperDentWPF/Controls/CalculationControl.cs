/*
 * Shows a calculation's progress. CalculationControl shows the current status as text and keeps a
 * growing message list in an expander. It listens to the shared CalculationHandler only while it
 * is loaded, and adds a message line when a calculation ends. CalculationOperationViewModel holds
 * whether a calculation runs and how it went, and a close request goes through only while nothing
 * runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using Sylenix.Dental;
using fmHyperDentWPF.AppLogic;

namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// The state of the running calculation and its messages (in an expander).
    /// </summary>
    public class CalculationControl : UserControl
    {
        public delegate void CalcMessagesExpandedHandler(object sender, bool isExpanded);

        /// <summary>
        /// The messages of a calculation panel were opened or closed.
        /// </summary>
        public static event CalcMessagesExpandedHandler CalcMessagesExpanded;

        private readonly Expander mExpander = new Expander();
        private readonly TextBlock mStatus = new TextBlock();
        private readonly ObservableCollection<string> mMessages = new ObservableCollection<string>();

        public CalculationControl()
        {
            var panel = new StackPanel();
            panel.Children.Add(mStatus);
            mExpander.Content = new ListBox { ItemsSource = mMessages };
            // Both handlers raise the static event with this control as sender, so one listener
            // hears the toggles of every calculation panel and can tell them apart by sender.
            mExpander.Expanded += (s, e) => CalcMessagesExpanded?.Invoke(this, true);
            mExpander.Collapsed += (s, e) => CalcMessagesExpanded?.Invoke(this, false);
            panel.Children.Add(mExpander);
            Content = panel;
            // Subscribing on Loaded and unsubscribing on Unloaded keeps the handler singleton from
            // holding and updating a control that has left the visual tree.
            Loaded += (s, e) => CalculationHandler.Instance.CalculationStatusChangedEvent += OnStatusChanged;
            Unloaded += (s, e) => CalculationHandler.Instance.CalculationStatusChangedEvent -= OnStatusChanged;
        }

        /// <summary>
        /// The status text follows every change. Only Ended adds a message, built from the
        /// handler's Success and CalculationPath, for example "Success: &lt;path&gt;".
        /// </summary>
        private void OnStatusChanged(CalculationStatus status)
        {
            mStatus.Text = status.ToString();
            if (status == CalculationStatus.Ended)
                mMessages.Add(CalculationHandler.Instance.Success + ": " + CalculationHandler.Instance.CalculationPath);
        }

        /// <summary>
        /// Setting this makes the Expander raise Expanded or Collapsed when the value changes, so
        /// the static event fires as if the user had clicked.
        /// </summary>
        public bool IsCalcMessagesExpanded
        {
            get { return mExpander.IsExpanded; }
            set { mExpander.IsExpanded = value; }
        }

        public void SetExpanderLabel(string label)
        {
            mExpander.Header = label;
        }

        /// <summary>
        /// The buttons to go through the messages' objects are shown.
        /// </summary>
        public bool IsNavigationShown { get; set; } = true;
    }

    /// <summary>
    /// The state of a calculation panel: whether the calculation runs or has succeeded, and its
    /// request to be closed.
    /// </summary>
    public class CalculationOperationViewModel : zalviNor.DataBinding.NotifyPropertyChangedBase
    {
        private bool mIsCalcMessagesExpanded;
        private bool mIsProcessActive;
        private bool mIsCalculationStarted;
        private CalculationSuccess mSuccess = CalculationSuccess.Unknown;

        /// <summary>
        /// The panel asks to be closed.
        /// </summary>
        public event Action CloseCalculationOperation;

        public bool IsCalcMessagesExpanded
        {
            get { return mIsCalcMessagesExpanded; }
            set { mIsCalcMessagesExpanded = value; NotifyPropertyChanged(); }
        }

        public bool IsProcessActive { get { return mIsProcessActive; } }
        public bool IsCalculationStarted { get { return mIsCalculationStarted; } }
        public CalculationSuccess Success { get { return mSuccess; } }

        /// <summary>
        /// The panel can be closed: no calculation runs.
        /// </summary>
        public bool CanClose { get { return !mIsProcessActive; } }

        /// <summary>
        /// CanClose is derived and has no setter that notifies, so it is raised here so that
        /// bindings read its value once the panel is loaded.
        /// </summary>
        public void OnLoaded()
        {
            NotifyPropertyChanged(nameof(CanClose));
        }

        public void OnClosing()
        {
        }

        public void SetCalculationStarted()
        {
            mIsCalculationStarted = true;
            NotifyPropertyChanged(nameof(IsCalculationStarted));
        }

        /// <summary>
        /// CanClose depends on mIsProcessActive, so it is notified together with the two values
        /// this call changes.
        /// </summary>
        public void SetActivation(bool isProcessActive, CalculationSuccess success)
        {
            mIsProcessActive = isProcessActive;
            mSuccess = success;
            NotifyPropertyChanged(nameof(IsProcessActive));
            NotifyPropertyChanged(nameof(Success));
            NotifyPropertyChanged(nameof(CanClose));
        }

        /// <summary>
        /// While a calculation runs, CanClose is false and the request is dropped without any
        /// feedback.
        /// </summary>
        public void Close()
        {
            if (CanClose)
                CloseCalculationOperation?.Invoke();
        }
    }
}
