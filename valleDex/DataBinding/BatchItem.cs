/*
 * Wraps one Batch as a bindable list entry. It exposes the batch's data, status, progress,
 * thumbnail and tooltip to the UI, and offers commands to reorder the item, open it in an external
 * program or process it. The reorder commands move nothing themselves: they raise
 * ItemMoveRequested for the owner to act on, and the owner sets CanMoveUp and CanMoveDown to
 * enable them. Processing runs DoProcess on a background task, which drives a session through
 * opening, part checks, model selection and calculation while stepping ProgressPercentage through
 * fixed stage values. Log lines go through WriteLogMessage into the batch and out through
 * LineAddedToLog, and every change made through Status is itself logged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using fmHyperDent;
using fmHyperDent.API;
using valleDex.Controls;
using valleDex.Model;
using landaRex;
using alroTia.Interaction;
using zalviNor.Commands;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using Sylenix.Utils;

namespace valleDex.DataBinding
{
    [DebuggerDisplay("({SortIndex}) {Id}")]
    public sealed class BatchItem : NotifyPropertyChangedBase
    {
        #region Constants

        private const int MaxRetries = 3;

        #endregion

        #region const

        /// <summary>
        /// Percentages shown at each stage of DoProcess. The calculation's own 0 to 100 progress is
        /// scaled into the span from ProgressCalculationStart to ProgressCalculationEnd.
        /// </summary>
        private const int ProgressOpenProject = 8;

        private const int ProgressCheckParts = 12;

        private const int ProgressSelectModels = 13;

        private const int ProgressCalculate = 14;

        private const int ProgressCalculationStart = 19;

        private const int ProgressCalculationEnd = 99;

        #endregion
        #region Fields

        private readonly Batch mBatch;

        private bool mCanMoveDown;

        private bool mCanMoveUp;


        /// <summary>
        /// Created on first read of Image and then reused.
        /// </summary>
        private BitmapImage mImage;

        private double mProgressPercentage;

        private LocString mProgressText;

        private ToolTip mToolTip;

        /// <summary>
        /// Holds 0 while idle and 1 while a processing task runs. It is changed only through
        /// Interlocked, so Execute_Process starts at most one task at a time.
        /// </summary>
        private int mIsProcessing;

        #endregion

        #region Construction

        /// <summary>
        /// The batch may be null: most read-only properties then fall back to null,
        /// DateTime.MinValue or 0. The SortIndex and Status setters, however, need a batch.
        /// </summary>
        public BatchItem(Batch batch)
        {
            mBatch = batch;

            ProcessCommand = new RelayCommand(Execute_Process, CanExecute_Process);
            MoveDownCommand = new RelayCommand(Execute_MoveDown, CanExecute_MoveDown);
            MoveToBottomCommand = new RelayCommand(Execute_MoveToBottom, CanExecute_MoveToBottom);
            MoveToTopCommand = new RelayCommand(Execute_MoveToTop, CanExecute_MoveToTop);
            MoveUpCommand = new RelayCommand(Execute_MoveUp, CanExecute_MoveUp);
            OpenInHdCommand = new RelayCommand(Execute_OpenInHd, CanExecute_OpenInHd);
        }

        #endregion

        #region Events

        public event ItemMoveRequestedEvent ItemMoveRequested;

        private void NotifyItemMoveRequested(BatchItemMoveMode mode)
        {
            // None is dropped here, so listeners only see real move requests.
            if (mode == BatchItemMoveMode.None)
            {
                return;
            }

            ItemMoveRequested?.Invoke(this, mode);
        }

        public event LineAddedToLogEvent LineAddedToLog;

        private void OnProgressChanged(HyperDentSession sender, double progressPercentage)
        {
            // Maps session progress into the 19 to 99 band. For example, 50 gives 19 + 50 * 80 /
            // 100 = 59; 0 gives 19, and 100 gives 99.
            ProgressPercentage = ProgressCalculationStart + progressPercentage * (ProgressCalculationEnd - ProgressCalculationStart) / 100;
        }

        private void OnTextMessageReceived(HyperDentSession sender, TextMessage msg)
        {
            // Error severity is logged at Error level and every other severity at Info.
            // OverwriteLast is passed through unchanged.
            WriteLogMessage(
                msg.Text,
                BatchLogMessageClient.hyperDENT,
                msg.Severity == MsgSeverity.Error ? BatchLogMessageLevel.Error : BatchLogMessageLevel.Info,
                msg.OverwriteLast);
        }

        #endregion

        #region Properties

        public bool CanMoveDown
        {
            get => mCanMoveDown;
            set
            {
                // Runs only on a real change. It refreshes both commands that depend on this flag,
                // so bound buttons update their enabled state.
                if (mCanMoveDown != value)
                {
                    mCanMoveDown = value;
                    MoveDownCommand.RaiseCanExecuteChanged();
                    MoveToBottomCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public bool CanMoveUp
        {
            get => mCanMoveUp;
            set
            {
                // Top and Up both depend on this flag, so both are refreshed.
                if (mCanMoveUp != value)
                {
                    mCanMoveUp = value;
                    MoveToTopCommand.RaiseCanExecuteChanged();
                    MoveUpCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public DateTime CreationTimestamp => mBatch?.CreationTimestamp ?? DateTime.MinValue;

        public string FilePath => mBatch?.FilePath;

        public string FixturesPath => mBatch?.FixturesPath;

        public string Id => mBatch?.Id;

        public ImageSource Image
        {
            get
            {
                // The image is built once. BitmapCacheOption.OnLoad reads the whole file when
                // EndInit runs, so later reads return the same image without touching the file
                // again.
                if (mImage == null)
                {
                    mImage = new BitmapImage();
                    mImage.BeginInit();
                    mImage.UriSource = UriUtil.UriFromFilePath(mBatch?.ThumbnailFilePath);
                    mImage.CacheOption = BitmapCacheOption.OnLoad;
                    mImage.EndInit();
                }

                return mImage;
            }
        }

        public string LogFilePath => mBatch?.GetLogFilePath();

        public List<BatchLogMessage> LogMessages => mBatch?.LogMessages;

        public string Name => mBatch?.Name;

        public double ProgressPercentage
        {
            get => mProgressPercentage;
            set
            {
                // Exact comparison: a change is raised only when the value differs.
                if (mProgressPercentage != value)
                {
                    mProgressPercentage = value;
                    this.NotifyPropertyChanged(nameof(ProgressPercentage));
                }
            }
        }

        public LocString ProgressText
        {
            get => mProgressText;
            private set
            {
                // Compares references. A new LocString with the same text still raises a change,
                // and null clears the text.
                if (!ReferenceEquals(mProgressText, value))
                {
                    mProgressText = value;
                    this.NotifyPropertyChanged(nameof(ProgressText));
                }
            }
        }

        public long SortIndex
        {
            // Reads 0 without a batch. Writing requires a batch.
            get => mBatch?.SortIndex ?? 0;
            set => mBatch.SortIndex = value;
        }

        public DateTime StartedTimestamp => mBatch?.StartedTimestamp ?? DateTime.MinValue;

        public ProcessingStatus Status
        {
            get => mBatch?.Status ?? ProcessingStatus.Undefined;
            set
            {
                // On a change, this notifies the UI and logs the new value. CannotProcess, Failed
                // and FileNotFound are logged as errors; all other statuses are logged as info.
                if (mBatch.Status != value)
                {
                    mBatch.Status = value;
                    this.NotifyPropertyChanged(nameof(Status));

                    var logMessage = new LocString("ProductionCenter_LogMessage_StatusSetTo", "Status set to [value]");
                    logMessage.InsertParameter("value", value.ToString());

                    WriteLogMessage(
                        logMessage,
                        BatchLogMessageClient.ProductionCenter,
                        value == ProcessingStatus.CannotProcess || value == ProcessingStatus.Failed || value == ProcessingStatus.FileNotFound
                            ? BatchLogMessageLevel.Error
                            : BatchLogMessageLevel.Info);
                }
            }
        }

        /// <summary>
        /// A fixed display size, independent of the actual thumbnail dimensions.
        /// </summary>
        public int ThumbnailSize => 104;

        public ToolTip ToolTip
        {
            get
            {
                // Built once from Name and Info as they are at first access. Later changes to the
                // batch do not reach an existing tooltip.
                if (mToolTip == null)
                {
                    mToolTip = new ToolTip();
                    
                    var toolTipContent = new ToolTipContentEx
                    {
                        CaptionText = mBatch?.Name,
                        BottomContent = new ToolTipBottomContent(mBatch?.Info)
                    };

                    mToolTip.Content = toolTipContent;
                }

                return mToolTip;
            }
        }

        #endregion

        #region Commands

        public RelayCommand MoveDownCommand { get; }

        private void Execute_MoveDown()
        {
            // The guard is repeated so that a direct call also respects CanMoveDown.
            if (!CanExecute_MoveDown())
            {
                return;
            }

            NotifyItemMoveRequested(BatchItemMoveMode.Down);
        }

        private bool CanExecute_MoveDown()
        {
            return CanMoveDown;
        }

        public RelayCommand MoveToBottomCommand { get; }

        /// <summary>
        /// Shares CanMoveDown with MoveDown: any item that can move down can also jump to the
        /// bottom.
        /// </summary>
        private void Execute_MoveToBottom()
        {
            if (!CanExecute_MoveToBottom())
            {
                return;
            }
            
            NotifyItemMoveRequested(BatchItemMoveMode.ToBottom);
        }

        private bool CanExecute_MoveToBottom()
        {
            return CanMoveDown;
        }

        public RelayCommand MoveToTopCommand { get; }

        /// <summary>
        /// Shares CanMoveUp with MoveUp.
        /// </summary>
        private void Execute_MoveToTop()
        {
            if (!CanExecute_MoveToTop())
            {
                return;
            }
            
            NotifyItemMoveRequested(BatchItemMoveMode.ToTop);
        }

        private bool CanExecute_MoveToTop()
        {
            return CanMoveUp;
        }

        public RelayCommand MoveUpCommand { get; }

        private void Execute_MoveUp()
        {
            if (!CanExecute_MoveUp())
            {
                return;
            }
   
            NotifyItemMoveRequested(BatchItemMoveMode.Up);
        }

        private bool CanExecute_MoveUp()
        {
            return CanMoveUp;
        }

        public RelayCommand OpenInHdCommand { get; }

        private void Execute_OpenInHd()
        {
            if (mBatch == null)
            {
                return; 
            }

            var exeName = mBatch.OpenInHdExeName;
            var parameters = mBatch.OpenInHdParameters;
            // Both the program name and its argument string must be present before Process.Start
            // launches the program.
            if (string.IsNullOrEmpty(exeName) || string.IsNullOrEmpty(parameters))
            {
                return;
            }

            Process.Start(exeName, parameters);
        }

        private bool CanExecute_OpenInHd()
        {
            // Disabled while the item is processing, and whenever either launch value is empty.
            if (mBatch == null || Status == ProcessingStatus.Processing)
            {
                return false;
            }
            
            return !string.IsNullOrEmpty(mBatch.OpenInHdExeName) && !string.IsNullOrEmpty(mBatch.OpenInHdParameters);
        }

        public RelayCommand ProcessCommand { get; }

        private void Execute_Process()
        {
            if (!CanExecute_Process())
            {
                return;
            }

            // Sets the flag to 1 only if it was 0. A second trigger while a task is running sees 1
            // and returns.
            if (System.Threading.Interlocked.CompareExchange(ref mIsProcessing, 1, 0) != 0)
            {
                return;
            }
   
            // DoProcess runs on the thread pool and its result is discarded. The finally block
            // clears the flag even if DoProcess throws, so a later run can start.
            System.Threading.Tasks.Task.Run(() =>
            {
                try
                {
                    DoProcess();
                }
                finally
                {
                    System.Threading.Interlocked.Exchange(ref mIsProcessing, 0);
                }
            });
        }

        private bool CanExecute_Process()
        {
            // Only Pending items whose file exists can be processed. FileNotFound, finished and
            // running items cannot.
            if (Status == ProcessingStatus.Pending)
            {
                return mBatch?.FileExists() ?? false;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the calculation and the after-done action both succeed. A failed
        /// license check, a missing batch or missing Info returns before Status changes. Later
        /// failures set CannotProcess or Failed, and every failure after the session opens closes
        /// its instance first.
        /// </summary>
        private bool DoProcess()
        {
            if (!App.Instance.CheckLicense())
            {
                return false;
            }

            if (mBatch == null)
            {
                return false;
            }

            var batchInfo = mBatch.Info;
            if (batchInfo == null)
            {
                return false;
            }

            var projectFilePath = mBatch.FilePath;
            var fixturesFilePath = mBatch.FixturesPath;
            if (string.IsNullOrEmpty(projectFilePath) || string.IsNullOrEmpty(fixturesFilePath))
            {
                // Missing paths are rejected before the start timestamp or Processing status is
                // set.
                Status = ProcessingStatus.CannotProcess;
                return false;
            }

            mBatch.StartedTimestamp = DateTime.Now;
            // Setting Processing here also makes CanExecute_OpenInHd and CanExecute_Process return
            // false for the rest of the run.
            Status = ProcessingStatus.Processing;

            ProgressPercentage = 0;
            
            var text = new LocString("ProductionCenter_Progress_StartingSession", "Starting session");
            ProgressText = text;
            WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
            
            var session = HyperDentSession.Create(projectFilePath, fixturesFilePath);
            if (session == null)
            {
                Status = ProcessingStatus.CannotProcess;
                ProgressText = null;
                return false;
            }
            
            // Handlers are attached before OpenProject, so messages raised while the project opens
            // are logged.
            session.ProgressChanged += OnProgressChanged;
            session.TextMessageReceived += OnTextMessageReceived;

            ProgressPercentage = ProgressOpenProject;
            ProgressText = new LocString("ProductionCenter_Progress_OpeningProject", "Opening project");

            var logText = new LocString("ProductionCenter_LogMessage_OpeningProject", "Opening project \"[projectPath]\"");
            logText.InsertParameter("projectPath", projectFilePath);
            WriteLogMessage(logText, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);

            if (!session.OpenProject())
            {
                text = new LocString("ProductionCenter_Progress_ClosingInstance", "Closing instance");
                ProgressText = text;
                WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
                
                session.CloseInstance();
                ProgressText = null;
                Status = ProcessingStatus.CannotProcess;
                return false;
            }

            ProgressPercentage = ProgressCheckParts;
            text = new LocString("ProductionCenter_Progress_CheckingParts", "Checking parts");
            ProgressText = text;
            WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
            
            var partMessages = new List<PartMessage>();
            // Flattens every part of every blank and gathers all of their messages into one list.
            foreach (var id in batchInfo.Blanks.SelectMany(b => b.Parts).Select(p => p.Id))
            {
                session.GetPartMessages(id, partMessages);
            }

            if (partMessages.Any())
            {
                // Groups messages by severity in descending order of the severity value.
                // Severities other than Info, Warning and Error are skipped by the continue.
                foreach (var severityGroup in partMessages.GroupBy(p => p.Severity).OrderByDescending(s => s.Key))
                {
                    string msgType;
                    switch (severityGroup.Key)
                    {
                        case MsgSeverity.Info:
                            msgType = MultiLanguageUtil.TranslateStringID("ProductionCenter_Severity_Info", "Info");
                            break;

                        case MsgSeverity.Warning:
                            msgType = MultiLanguageUtil.TranslateStringID("ProductionCenter_Severity_Warning", "Warnings");
                            break;

                        case MsgSeverity.Error:
                            msgType = MultiLanguageUtil.TranslateStringID("ProductionCenter_Severity_Error", "Errors");
                            break;

                        default:
                            continue;
                    }

                    // For each part, writes a header line in the form "type - part (blank):"
                    // followed by one tab-indented line per message. All of these lines use Error
                    // level, whatever their severity.
                    foreach (var partGroup in severityGroup.GroupBy(p => p.PartId))
                    {
                        var blank = batchInfo.Blanks.FirstOrDefault(b => b.Parts.Any(p => p.Id == partGroup.Key));
                        var part = blank.Parts.FirstOrDefault(p => p.Id == partGroup.Key);

                        WriteLogMessage($"{msgType} - {part?.Name} ({blank?.Name}):", BatchLogMessageClient.hyperDENT, BatchLogMessageLevel.Error);

                        foreach (var message in partGroup)
                        {
                            WriteLogMessage($"\t{message.Text}", BatchLogMessageClient.hyperDENT, BatchLogMessageLevel.Error);
                        }
                    }
                }
            }
            
            // Only Error-severity messages stop the run; warnings and info are logged and
            // processing continues. This path sets Failed and runs the after-done action, unlike
            // the other early exits, which set CannotProcess.
            if (partMessages.Any(m => m.Severity == MsgSeverity.Error))
            {
                text = new LocString("ProductionCenter_Progress_ClosingInstance", "Closing instance");
                ProgressText = text;
                WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
                
                session.CloseInstance();
                ProgressText = null;
                Status = ProcessingStatus.Failed;
                mBatch.HandleActionAfterDone();
                return false;
            }

            ProgressPercentage = ProgressSelectModels;
            text = new LocString("ProductionCenter_Progress_SelectingModels", "Selecting models");
            ProgressText = text;
            WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
            
            if (!session.SelectModels())
            {
                text = new LocString("ProductionCenter_Progress_ClosingInstance", "Closing instance");
                ProgressText = text;
                WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
                
                session.CloseInstance();
                ProgressText = null;
                Status = ProcessingStatus.CannotProcess;
                return false;
            }

            ProgressPercentage = ProgressCalculate;
            text = new LocString("ProductionCenter_Progress_Calculating", "Calculating");
            ProgressText = text;
            WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
            
            var success = session.Calculate();
            // Detached after Calculate, so late progress reports cannot move the bar off the 99
            // and 100 set below.
            session.ProgressChanged -= OnProgressChanged;
            
            ProgressPercentage = ProgressCalculationEnd;
            text = new LocString("ProductionCenter_Progress_ClosingInstance", "Closing instance");
            ProgressText = text;
            WriteLogMessage(text, BatchLogMessageClient.ProductionCenter, BatchLogMessageLevel.Info);
            
            session.CloseInstance();
            ProgressPercentage = 100;
            ProgressText = null;

            // Any exception from the after-done action is swallowed but turns the result into
            // Failed.
            try
            {
                mBatch.HandleActionAfterDone();
            }
            catch
            {
                success = false;
            }
            
            Status = success ? ProcessingStatus.Success : ProcessingStatus.Failed;
            return success;
        }

        #endregion

        private void WriteLogMessage(string text, BatchLogMessageClient client, BatchLogMessageLevel level, bool overwriteLast = false)
        {
            // Without a batch, the message is null, yet LineAddedToLog is still raised with that
            // null.
            var logMessage = mBatch?.WriteLogMessage(text, client, level, overwriteLast);
            LineAddedToLog?.Invoke(this, logMessage);
        }

        private void WriteLogMessage(LocString text, BatchLogMessageClient client, BatchLogMessageLevel level, bool overwriteLast = false)
        {
            // Resolves the localized text first, then logs it as a plain string.
            WriteLogMessage(text.GetString(), client, level, overwriteLast);
        }

        private void UpdateProgress(ProgressMessage msg)
        {
            var dispatcher = App.Current?.Dispatcher;
            if (dispatcher == null)
            {
                return;
            }

            if (dispatcher.CheckAccess())
            {
                switch (msg.Status)
                {
                    case ProgressStatus.Undefined:
                        break;
                    case ProgressStatus.Running:
                        break;
                    case ProgressStatus.Done:
                        break;
                }
            }
            else
            {
                dispatcher.Invoke(() => UpdateProgress(msg));
            }
        }

        public void CheckForFileNotFound()
        {
            // A missing file changes only Pending or CannotProcess items to FileNotFound, so
            // running and finished items keep their status. An existing file only turns
            // FileNotFound back into Pending, which lets ProcessCommand run again. Each change is
            // logged by the Status setter.
            var fileExists = mBatch?.FileExists() ?? false;
            if (!fileExists)
            {
                if (Status == ProcessingStatus.Pending || Status == ProcessingStatus.CannotProcess)
                {
                    Status = ProcessingStatus.FileNotFound;
                }
            }
            else if (fileExists && Status == ProcessingStatus.FileNotFound)
            {
                Status = ProcessingStatus.Pending;
            }
        }

        public override string ToString()
        {
            // Returns null when there is no batch.
            return Name;
        }

        #region delegates

        public delegate void ItemMoveRequestedEvent(BatchItem sender, BatchItemMoveMode mode);

        public delegate void LineAddedToLogEvent(BatchItem sender, BatchLogMessage logMessage);

        #endregion
    }
}
