/*
 * Displays the progress and status of a machine job in a progress bar and four text blocks, and
 * opens the machine's VPanel on a double click. The constructor subscribes to the status, progress
 * and connect-item events of the MachineProcessHandler singleton and to the OpenVPanel command
 * events. Destroy removes these together with the mouse handlers added on first load. Status
 * events recolour the bar and the control's foreground and set a status text, while progress
 * events fill in times, message, job name and percentage. A change of connected item resets
 * everything through ReinitInfos.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using talneZo.Calculation;
using zalviNor.Interfaces;

namespace talneZo.Controls
{
    /// <summary>
    /// Interaction logic for MachineProcess.xaml
    /// </summary>
    public partial class MachineProcessControl : UserControl, IDestroyable
    {
        #region Constants
        /// <summary>
        /// Escaped colons give hours, minutes and seconds, e.g. 1 h 5 min 9 s prints 01:05:09. hh
        /// is only the hour component, so days are dropped: 26 hours prints 02:00:00.
        /// </summary>
        public const string TimeSpanFormat = @"hh\:mm\:ss";
        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Events are subscribed at construction rather than on load, so status and progress
        /// updates arrive even before the control is shown; they stay attached until Destroy.
        /// </summary>
        public MachineProcessControl()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            ConnectToEvents();
        }
        /// <summary>
        /// Removes itself, so the mouse handlers are attached only on the first load; Destroy
        /// detaches the same set. Elements not found by name are skipped.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnLoaded;

            ProgressBar bar = zalviNor.Utilities.VisualUtil.FindChild<ProgressBar>(this, "MachProgressBar");
            if (bar != null)
            {
                bar.MouseDoubleClick += OnBarMouseDoubleClick;
                // the bar is difficult clickable due its small height
                bar.ToolTip = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Form_MachConnect_OpenVPanel_DoubleClick", "Double click here to open machine related VPanel.");
            }

            TextBlock text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressTime");
            if (text != null)
            {
                // the bar is difficult clickable due its small height
                text.MouseDown += OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressMessage");
            if (text != null)
            {
                // the bar is difficult clickable due its small height
                text.MouseDown += OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressFullRow");
            if (text != null)
            {
                // the bar is difficult clickable due its small height
                text.MouseDown += OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressPercent");
            if (text != null)
            {
                // the bar is difficult clickable due its small height
                text.MouseDown += OnMouseDown;
            }
        }
        /// <summary>
        /// The status, progress and connect-item subscriptions all go to the MachineProcessHandler
        /// singleton. DisconnectFromEvents removes exactly this set, so both methods must change
        /// together.
        /// </summary>
        private void ConnectToEvents()
        {
            Machine.MachineProcessHandler handler = Machine.MachineProcessHandler.Instance;
            if (handler != null)
            {
                handler.MachineStatusChanged += OnMachineStatusChanged;
                handler.MachineProgressChanged += OnMachineProgressChanged;
            }

            // Routes the command's can-execute and execute requests to this control's handlers,
            // which check for and open the VPanel of the current NC item's machine.
            Commands.OpenVPanel.OpenVPanelCanExeEvent += OnOpenVPanelCanExe;
            Commands.OpenVPanel.OpenVPanelEvent += OnOpenVPanelExe;

            Machine.MachineProcessHandler.Instance.ConnectItemChanged += OnConnectItemChanged;
        }
        private void DisconnectFromEvents()
        {
            Machine.MachineProcessHandler handler = Machine.MachineProcessHandler.Instance;
            if (handler != null)
            {
                handler.MachineStatusChanged -= OnMachineStatusChanged;
                handler.MachineProgressChanged -= OnMachineProgressChanged;
            }

            Commands.OpenVPanel.OpenVPanelCanExeEvent -= OnOpenVPanelCanExe;
            Commands.OpenVPanel.OpenVPanelEvent -= OnOpenVPanelExe;

            Machine.MachineProcessHandler.Instance.ConnectItemChanged -= OnConnectItemChanged;
        }
        #endregion

        #region Machine Events

        /// <summary>
        /// Maps each MachineConnect status to bar and foreground brushes and a status text.
        /// InvalidateRequerySuggested runs first so WPF re-queries command CanExecute, such as the
        /// OpenVPanel command, after every status change; statuses not listed change nothing else.
        /// </summary>
        private void OnMachineStatusChanged(Sylenix.Dental.MachineConnect machStatus)
        {
            CommandManager.InvalidateRequerySuggested();
            ProgressBar bar = zalviNor.Utilities.VisualUtil.FindChild<ProgressBar>(this, "MachProgressBar");
            // Without the bar no status is applied at all, not even to the text blocks.
            if (bar == null)
            {
                return;
            }

            bool successful = true;
            TextBlock time = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressTime");
            TextBlock message = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressMessage");
            TextBlock fullRow = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressFullRow");
            TextBlock percent = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressPercent");

            try
            {
                switch (machStatus)
                {
                    // Cancelled, ended and machine error all fill the bar to 100, switch to the
                    // light foreground and clear message, row and percent texts; they differ in
                    // the status text shown.
                    case Sylenix.Dental.MachineConnect.eMillingCancelled:
                        if (bar != null)
                        {
                            bar.Foreground = TryFindResource("ProgressBarEndedErrorBrush") as Brush;
                            Foreground = TryFindResource("ThemeLightForegroundBrush") as Brush;
                            bar.Value = 100;
                        }
                        if (time != null)
                        {
                            time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                                "Form_MachConnect_Status_Cancelled", "Process cancelled");
                        }
                        if (message != null)
                        {
                            message.Text = String.Empty;
                        }
                        if (fullRow != null)
                        {
                            fullRow.Text = String.Empty;
                        }
                        if (percent != null)
                        {
                            percent.Text = String.Empty;
                        }
                        break;
                    case Sylenix.Dental.MachineConnect.eMillingEnded:
                        if (bar != null)
                        {
                            if (successful)
                            {
                                bar.Foreground = TryFindResource("ProgressBarEndedSuccessBrush") as Brush;
                            }
                            else
                            {
                                bar.Foreground = TryFindResource("ProgressBarEndedErrorBrush") as Brush;
                            }
                            Foreground = TryFindResource("ThemeLightForegroundBrush") as Brush;
                            bar.Value = 100;
                        }
                        if (time != null)
                        {
                            time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                            "Form_Output_CalcToolPaths_Status_Done", "Done");
                        }
                        if (message != null)
                        {
                            message.Text = String.Empty;
                        }
                        if (fullRow != null)
                        {
                            fullRow.Text = String.Empty;
                        }
                        if (percent != null)
                        {
                            percent.Text = String.Empty;
                        }
                        break;
                    // Generating and ongoing only reset the brushes to the normal theme and leave
                    // bar value and texts to the progress events.
                    case Sylenix.Dental.MachineConnect.eMillingGenerating:
                        if (bar != null)
                        {
                            bar.Foreground = Globals.GetInstance().GetResource("ProgressBarForegroundBrush") as Brush;
                        }
                        Foreground = TryFindResource("ThemeForegroundBrush") as Brush;
                        break;
                    case Sylenix.Dental.MachineConnect.eMillingOngoing:
                        if (bar != null)
                        {
                            bar.Foreground = Globals.GetInstance().GetResource("ProgressBarForegroundBrush") as Brush;
                        }
                        Foreground = TryFindResource("ThemeForegroundBrush") as Brush;
                        break;
                    // Started resets the bar to 0 and clears all texts so a new job begins from an
                    // empty display.
                    case Sylenix.Dental.MachineConnect.eMillingStarted:
                        if (bar != null)
                        {
                            bar.Foreground = Globals.GetInstance().GetResource("ProgressBarForegroundBrush") as Brush;
                            Foreground = TryFindResource("ThemeForegroundBrush") as Brush;
                            bar.Value = 0;
                        }
                        if (time != null)
                        {
                            time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                                "Form_MachConnect_Status_Started", "Process started");
                        }
                        if (message != null)
                        {
                            message.Text = String.Empty;
                        }
                        if (fullRow != null)
                        {
                            fullRow.Text = string.Empty;
                        }
                        if (percent != null)
                        {
                            percent.Text = string.Empty;
                        }
                        break;
                    // Suspended only recolours the bar; value and texts keep the last progress
                    // report.
                    case Sylenix.Dental.MachineConnect.eMillingSuspended:
                        if (bar != null)
                        {
                            bar.Foreground = TryFindResource("ProgressBarSuspendedBrush") as Brush;
                        }
                        Foreground = TryFindResource("ThemeForegroundBrush") as Brush;
                        break;
                    case Sylenix.Dental.MachineConnect.eMillingError:
                        if (bar != null)
                        {
                            bar.Foreground = TryFindResource("ProgressBarEndedErrorBrush") as Brush;
                        }
                        Foreground = TryFindResource("ThemeLightForegroundBrush") as Brush;
                        // While the connection exists and is not finished, the error is shown as
                        // occurring on the machine and the bar keeps its value; once finished, or
                        // with no connection, it is shown as ended with an error and the bar is
                        // filled to 100.
                        if (Machine.MachineProcessHandler.Instance?.MachConnect != null && !Machine.MachineProcessHandler.Instance.MachConnect.IsFinished)
                        {
                            if (time != null)
                            {
                                time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                                    "Form_MachConnect_Status_ErrorOcc",
                                    "An error occurred on machine");
                            }
                            if (message != null)
                            {
                                message.Text = String.Empty;
                            }
                            if (fullRow != null)
                            {
                                fullRow.Text = String.Empty;
                            }
                            if (percent != null)
                            {
                                percent.Text = String.Empty;
                            }
                        }
                        else
                        {
                            if (bar != null)
                            {
                                bar.Value = 100;
                            }
                            if (time != null)
                            {
                                time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                                    "Form_Output_CalcToolPaths_Status_EndedError",
                                    "Ended with an error");
                            }
                            if (message != null)
                            {
                                message.Text = String.Empty;
                            }
                            if (fullRow != null)
                            {
                                fullRow.Text = String.Empty;
                            }
                            if (percent != null)
                            {
                                percent.Text = String.Empty;
                            }
                        }
                        break;
                    // Shown like a cancellation, with the fatal-error text.
                    case Sylenix.Dental.MachineConnect.eMachineError:
                        if (bar != null)
                        {
                            bar.Foreground = TryFindResource("ProgressBarEndedErrorBrush") as Brush;
                            Foreground = TryFindResource("ThemeLightForegroundBrush") as Brush;
                            bar.Value = 100;
                        }
                        if (time != null)
                        {
                            time.Text = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
                                "Form_MachConnect_Status_ErrorFatal",
                                "A fatal error occurred on machine");
                        }
                        if (message != null)
                        {
                            message.Text = String.Empty;
                        }
                        if (fullRow != null)
                        {
                            fullRow.Text = String.Empty;
                        }
                        if (percent != null)
                        {
                            percent.Text = String.Empty;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills all four texts and the bar from one progress report, using the named fields
        /// directly instead of FindChild. Example: 90 s passed, 30 s remaining and 75 percent give
        /// "Passed: 00:01:30 Remain: 00:00:30" with the default text, "75 %" in the percent block
        /// and a bar value of 75.
        /// </summary>
        private void OnMachineProgressChanged(string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted)
        {
            // The bracketed names in the template are the parameter names that InsertParameter
            // fills below.
            Sylenix.Utils.LocString locString = new Sylenix.Utils.LocString(
                "MachineConnect_ProgressCombi",
                "Passed: [passed] Remain: [remain]");
            locString.InsertParameter("passed", timePassed.ToString(TimeSpanFormat));
            locString.InsertParameter("remain", timeRemain.ToString(TimeSpanFormat));
            MachProgressTime.Text = locString.GetString();

            MachProgressMessage.Text = message;
            MachProgressFullRow.Text = jobName;

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(percentCompleted.ToString());
            sb.Append(" ");
            sb.Append(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Math_Percentage_Sign", "%"));
            MachProgressPercent.Text = sb.ToString();
            MachProgressBar.Value = percentCompleted;
        }

        /// <summary>
        /// Returns the display to its idle state: empty texts, bar at 0, and normal bar and
        /// foreground brushes. It is public and also runs on every change of connected item.
        /// </summary>
        public void ReinitInfos()
        {
            MachProgressTime.Text = string.Empty;
            MachProgressMessage.Text = string.Empty;
            MachProgressFullRow.Text = string.Empty;
            MachProgressPercent.Text = string.Empty;
            MachProgressBar.Value = 0;
            ProgressBar bar = zalviNor.Utilities.VisualUtil.FindChild<ProgressBar>(this, "MachProgressBar");
            if (bar != null)
            {
                bar.Foreground = TryFindResource("ProgressBarForegroundBrush") as Brush;
            }
            Foreground = TryFindResource("ThemeForegroundBrush") as Brush;
        }
        #endregion

        #region User Interaction

        /// <summary>
        /// Only a left-button double click opens the VPanel; other buttons are ignored.
        /// </summary>
        private void OnBarMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButton.Left)
            {
                return;
            }

            OnOpenVPanelExe();
        }
        /// <summary>
        /// The text blocks get MouseDown rather than a double-click event, so a press with
        /// ClickCount 2 is forwarded as a double click; a third quick press has ClickCount 3 and is
        /// ignored.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                OnBarMouseDoubleClick(sender, e);
            }
        }

        /// <summary>
        /// The command can execute only when the current NC item has a machine item; a null
        /// anywhere in the chain gives false.
        /// </summary>
        private bool OnOpenVPanelCanExe()
        {
            MachineConnectItem item = Globals.GetInstance()?.CurrentNcItem?.MachineItem;
            return item != null;
        }
        /// <summary>
        /// Both the command and the mouse handlers end here. Nothing happens without a current NC
        /// item or without its machine item.
        /// </summary>
        private void OnOpenVPanelExe()
        {
            NcConnectItem nc = Globals.GetInstance()?.CurrentNcItem;
            if (nc == null)
            {
                return;
            }
            nc.MachineItem?.OpenVPanel();
        }

        /// <summary>
        /// Any change of connected machine clears the display so readings from the previous
        /// connection do not remain; neither argument is inspected.
        /// </summary>
        private void OnConnectItemChanged(Sylenix.Dental.MillMachineConnect machConNew, Sylenix.Dental.MillMachineConnect machConOld)
        {
            ReinitInfos();
        }
        #endregion
        #region IDestroyable Members

        /// <summary>
        /// Removes every subscription made in the constructor and in OnLoaded. There is no guard
        /// flag, so a second call repeats the removals, which has no effect once the handlers are
        /// gone.
        /// </summary>
        public void Destroy()
        {
            DisconnectFromEvents();

            ProgressBar bar = zalviNor.Utilities.VisualUtil.FindChild<ProgressBar>(this, "MachProgressBar");
            if (bar != null)
            {
                bar.MouseDoubleClick -= OnBarMouseDoubleClick;
            }

            TextBlock text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressTime");
            if (text != null)
            {
                text.MouseDown -= OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressMessage");
            if (text != null)
            {
                text.MouseDown -= OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressFullRow");
            if (text != null)
            {
                text.MouseDown -= OnMouseDown;
            }
            text = zalviNor.Utilities.VisualUtil.FindChild<TextBlock>(this, "MachProgressPercent");
            if (text != null)
            {
                text.MouseDown -= OnMouseDown;
            }
        }
        #endregion
    }
}
