/*
 * Builds a progress dialog in code, starts the work on a thread-pool thread once the dialog has
 * loaded, and blocks in ShowDialog until the work ends and closes it. Progress reports from the
 * work are queued to the dialog's dispatcher. Cancel only sets a flag that the work must poll, so
 * the dialog stays open until the work returns. A one-second timer updates the elapsed and
 * remaining time.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Sylenix.Utils;
using zalviNor.Utilities;

namespace zalviNor.Process
{
    /// <summary>
    /// Runs work on a background thread behind a modal progress dialog. The work reads the cancel
    /// state through IsCancelledFunc and reports through ReportProgressAction.
    /// </summary>
    public class WaitForProcessModal
    {
        private readonly Action<IsCancelledFunc, ReportProgressAction> mWork;
        private readonly string mTitle;
        private readonly ImageSource mIcon;
        private readonly System.Windows.Window mOwner;
        /// <summary>
        /// Volatile because the Cancel click writes it on the UI thread and the worker reads it
        /// through IsCancelledFunc.
        /// </summary>
        private volatile bool mIsCancelled;

        public WaitForProcessModal(Action<IsCancelledFunc, ReportProgressAction> work, string title, ImageSource icon)
        {
            mWork = work;
            mTitle = title;
            mIcon = icon;
        }

        /// <summary>
        /// A null owner gives a null title and icon and centres the dialog on the screen.
        /// </summary>
        public WaitForProcessModal(Action<IsCancelledFunc, ReportProgressAction> work, System.Windows.Window owner)
            : this(work, owner?.Title, owner?.Icon)
        {
            mOwner = owner;
        }

        public LocString CaptionText { get; set; }
        public LocString PreparingStatusMessage { get; set; }
        public bool IsCancelButtonDisplayed { get; set; } = true;
        public bool IsElapsedTimeDisplayed { get; set; } = true;

        /// <summary>
        /// When set, the remaining time (estimated from the progress) is shown once the work has
        /// run this long.
        /// </summary>
        public TimeSpan? RemainingTimeEstimationDelay { get; set; }

        /// <summary>
        /// Shows the dialog until the work ends. False when the user cancelled; an exception of the
        /// work is thrown again here.
        /// </summary>
        public bool Run()
        {
            var caption = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 0, 8), Text = CaptionText?.GetString() ?? string.Empty };
            var status = new TextBlock { TextWrapping = TextWrapping.Wrap, Text = PreparingStatusMessage?.GetString() ?? string.Empty };
            var progress = new ProgressBar { Height = 18, Minimum = 0, Maximum = 100, Margin = new Thickness(0, 8, 0, 8) };
            var elapsed = new TextBlock { Visibility = IsElapsedTimeDisplayed ? Visibility.Visible : Visibility.Collapsed };
            var remaining = new TextBlock();
            var cancel = new Button
            {
                Content = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel"),
                MinWidth = 75,
                HorizontalAlignment = HorizontalAlignment.Right,
                Visibility = IsCancelButtonDisplayed ? Visibility.Visible : Visibility.Collapsed
            };
            var panel = new StackPanel { Margin = new Thickness(12) };
            foreach (var child in new UIElement[] { caption, status, progress, elapsed, remaining, cancel })
            {
                panel.Children.Add(child);
            }
            var dialog = new System.Windows.Window
            {
                Title = mTitle ?? string.Empty,
                Icon = mIcon,
                Content = panel,
                Width = 420,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = mOwner != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
                Owner = mOwner
            };
            // Clicking does not close the dialog; disabling the button stops repeated clicks while
            // the work winds down.
            cancel.Click += (s, e) =>
            {
                mIsCancelled = true;
                cancel.IsEnabled = false;
            };

            var watch = Stopwatch.StartNew();
            var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += (s, e) =>
            {
                elapsed.Text = watch.Elapsed.ToString(@"hh\:mm\:ss");
                // Checking progress.Value > 0 avoids dividing by zero before the first report.
                if (RemainingTimeEstimationDelay.HasValue && watch.Elapsed >= RemainingTimeEstimationDelay.Value && progress.Value > 0)
                {
                    // Time left is elapsed × (100 − p) / p: after 30 s at 25 %, this is 30 × 75 /
                    // 25 = 90 s.
                    var left = TimeSpan.FromSeconds(watch.Elapsed.TotalSeconds * (100 - progress.Value) / progress.Value);
                    remaining.Text = MultiLanguageUtil.TranslateStringID("General_RemainingTime", "Remaining time") + ": " + left.ToString(@"hh\:mm\:ss");
                }
            };
            timer.Start();

            // May be called from the worker thread, so the update is queued with BeginInvoke. The
            // percent is clamped, so 120 shows as 100 and −5 as 0. A null message keeps the
            // current status text.
            ReportProgressAction report = (percent, message) => dialog.Dispatcher.BeginInvoke(new Action(() =>
            {
                progress.Value = Math.Max(0, Math.Min(100, percent));
                if (message != null)
                {
                    status.Text = message.GetString();
                }
            }));
            Exception error = null;
            // Starting on Loaded means the dialog and its dispatcher exist before the first
            // report.
            dialog.Loaded += (s, e) => Task.Run(() =>
            {
                try
                {
                    mWork(() => mIsCancelled, report);
                }
                catch (Exception ex)
                {
                    // The exception is caught on the worker thread and thrown again on the calling
                    // thread after ShowDialog returns.
                    error = ex;
                }
                // Close runs whether the work succeeded or threw, so ShowDialog always returns
                // once the work returns.
                dialog.Dispatcher.BeginInvoke(new Action(dialog.Close));
            });
            // ShowDialog pumps messages while it blocks, so the queued reports and timer ticks
            // still run.
            dialog.ShowDialog();
            timer.Stop();
            if (error != null)
            {
                throw error;
            }
            // False whenever Cancel was clicked, even if the work ran to its end anyway.
            return !mIsCancelled;
        }
    }
}
