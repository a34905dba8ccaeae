/*
 * Coordinates milling-machine connections through one lazily created handler that listens to
 * static process-start, process-end and message-click events. It relays status and progress of one
 * selected connect, and turns the status changes of every running connect into message requests
 * and MachineConnectStatusChanged notifications. Each machine name has a ConnectQueue with one
 * active ConnectItem and others waiting. StartProcessForConnect enqueues, CheckForProcessToStart
 * starts the active item only when it is idle, and ConnectProcessEnded removes a finished item and
 * starts the next. Clicks on the messages come back through OnMessageItemClick to cancel
 * processes, and Dispose unhooks all subscriptions and releases the plugin manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sylenix.Dental;
using Sylenix.Dental.CAD.Structs;
using Sylenix.Utils;
using InfoBox;
using zalviNor.Controls.UserControls;
using Sylenix.AppBase;
using talneZo.Calculation;

namespace talneZo.Machine
{
    /// <summary>
    /// This is kind of management class for MachineConnect. It mainly handles the unscheduled statuses of the connect (like cancelling or a machine error).
    /// </summary>
    public class MachineProcessHandler : IDisposable
    {
        #region MessageRequiredHandler

        /// <summary>
        /// Handler for event 'MessageRequired'.
        /// </summary>
        public delegate void MessageRequiredHandler(MessageItemType messageType, string message, List<MessageOption> options, object identifier);

        /// <summary>
        /// Event which is fired when a message must be shown.
        /// </summary>
        public event MessageRequiredHandler MessageRequired;

        #endregion

        #region MessageRemoveHandler

        /// <summary>
        /// Handler for event 'MessageRemove'.
        /// </summary>
        public delegate void MessageRemoveHandler(object identifier, MessageItemType type);

        /// <summary>
        /// Event which is fired when a message must be removed.
        /// </summary>
        public event MessageRemoveHandler MessageRemove;

        #endregion

        #region MachineStatusChangedHandler

        /// <summary>
        /// Handler for event 'MachineStatusChanged'.
        /// </summary>
        public delegate void MachineStatusChangedHandler(MachineConnect machStatus);

        /// <summary>
        /// Event which is fired when machine status has been changed.
        /// </summary>
        public event MachineStatusChangedHandler MachineStatusChanged;

        #endregion

        #region MachineProgressChangedHandler

        /// <summary>
        /// Handler for event 'MachineProgressChanged'.
        /// </summary>
        public delegate void MachineProgressChangedHandler(string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted);

        /// <summary>
        /// Event which is fired when machine progress has been changed.
        /// </summary>
        public event MachineProgressChangedHandler MachineProgressChanged;

        #endregion

        #region MachineOverallProgressChangedHandler

        /// <summary>
        /// Carries progress for a whole machine: timeRemain includes the job time of connects still
        /// waiting in that machine's queue, and percentCompleted is recomputed from those times in
        /// OnMachConnectProgressChanged.
        /// </summary>
        public delegate void MachineOverallProgressChangedHandler(string machineName, string message, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted);

        /// <summary>
        /// Event which is fired when machine progress has been changed.
        /// </summary>
        public event MachineOverallProgressChangedHandler MachineOverallProgressChanged;

        #endregion

        #region ConnectQueueCancelledHandler

        /// <summary>
        /// Raised at the end of RemoveProcessFromConnect, after the connect has been taken out of
        /// its machine queue and marked as no longer in process.
        /// </summary>
        public delegate void ConnectQueueCancelledHandler(MillMachineConnect connect);

        public event ConnectQueueCancelledHandler ConnectQueueCancelled;

        #endregion

        #region (static) Instance
        /// <summary>
        /// Backing field of the single handler; it is created on the first read of Instance.
        /// </summary>
        private static MachineProcessHandler mInstance;

        /// <summary>
        /// Creates the handler on the first get and returns that same object afterwards.
        /// Construction subscribes to static events, so reading this property once is enough to
        /// wire the handler into process and message notifications.
        /// </summary>
        public static MachineProcessHandler Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new MachineProcessHandler();
                }

                return mInstance;
            }
        }
        #endregion

        /// <summary>
        /// Private so that only Instance creates it. The static events it subscribes to hold a
        /// reference to this handler until Dispose removes the subscriptions.
        /// </summary>
        private MachineProcessHandler()
        {
            MachineConnectItem.ProcessStart += OnProcessStart;
            MachineConnectItem.ProcessEnd += OnProcessEnd;

            MessageItem.MessageItemClick += OnMessageItemClick;
        }

        /// <summary>
        /// Read by OnNonModalWndClosed: while it is false, closing the error message window does
        /// not cancel the selected process. OnMachConnectStatusChanged sets it false only while
        /// removing the message of a solved error and restores it in a finally block.
        /// </summary>
        private bool mCancelProcessOnMsgBoxClosed = true;

        #region MachConnect
        /// <summary>
        /// Connects that have raised ProcessStart and not yet ProcessEnd; each one in the list is
        /// subscribed to the OnMachConnect* handlers, and OnProcessStart keeps the list free of
        /// duplicates.
        /// </summary>
        private List<MillMachineConnect> mMachineConnects = new List<MillMachineConnect>();
        /// <summary>
        /// One queue per machine name. A queue is created the first time a process is started for
        /// that machine and afterwards is only emptied, not taken out of the dictionary.
        /// </summary>
        private Dictionary<string, ConnectQueue> mConnectQueues = new Dictionary<string, ConnectQueue>();

        /// <summary>
        /// The one connect whose status and progress are relayed through MachineStatusChanged and
        /// MachineProgressChanged; change it only through SetMachineConnect so the subscriptions
        /// move with it.
        /// </summary>
        public MillMachineConnect MachConnect { get; private set; }

        #region ConnectItemChangedHandler

        /// <summary>
        /// Raised by SetMachineConnect with the new and the previous connect, after the old one is
        /// unhooked and before the new one is hooked.
        /// </summary>
        public delegate void ConnectItemChangedHandler(MillMachineConnect machConNew, MillMachineConnect machConOld);

        public event ConnectItemChangedHandler ConnectItemChanged;

        #endregion

        /// <summary>
        /// Swaps the selected connect: unsubscribes the old one, stores the new one, raises
        /// ConnectItemChanged, then subscribes the new one. Passing null clears the selection.
        /// Passing the same instance again unsubscribes and resubscribes it, so it still ends with
        /// one subscription per event.
        /// </summary>
        public void SetMachineConnect(string identifier, MillMachineConnect machConnect)
        {
            #region Release old item first

            if (MachConnect != null)
            {
                MachConnect.MachineDataChanged -= OnMachineDataChanged;
                MachConnect.MachineStatusChanged -= OnMachineStatusChanged;
                MachConnect.MachineProgressChanged -= OnMachineProgressChanged;
            }

            #endregion

            var machConOld = MachConnect;
            MachConnect = machConnect;

            if (ConnectItemChanged != null)
            {
                ConnectItemChanged(MachConnect, machConOld);
            }

            #region New events

            if (MachConnect != null)
            {
                MachConnect.MachineDataChanged += OnMachineDataChanged;
                MachConnect.MachineStatusChanged += OnMachineStatusChanged;
                MachConnect.MachineProgressChanged += OnMachineProgressChanged;
            }

            #endregion
        }

        /// <summary>
        /// Does nothing when no connect is selected; otherwise hands the reset to
        /// MachConnect.ResetProcess.
        /// </summary>
        public void ResetProgress()
        {
            if (MachConnect == null) return;

            MachConnect.ResetProcess();
        }
        #endregion

        #region ImmediateNCOutput
        /// <summary>
        /// True only when the app setting "ppoutmode" equals "autoexec" exactly, with case counted.
        /// A missing settings object, a missing key or a null value all give false. A stored value
        /// that is not a string makes the cast throw InvalidCastException.
        /// </summary>
        private bool ImmediateNCOutput
        {
            get
            {
                string ppOutMode = string.Empty;

                var appSettings = Sylenix.AppBase.Application.Instance.AppSettings;

                if (appSettings != null)
                {
                    var ppOutModeValue = appSettings.GetValue("ppoutmode");
                    if (ppOutModeValue != null)
                    {
                        ppOutMode = (string)ppOutModeValue;
                    }
                }

                if (!string.IsNullOrEmpty(ppOutMode) && ppOutMode == "autoexec")
                {
                    return true;
                }

                return false;
            }
        }
        #endregion

        #region mCurrentNCItem
        private NcConnectItem mCurrentNCItem = null;

        /// <summary>
        /// Read-only view of mCurrentNCItem.
        /// </summary>
        public NcConnectItem CurrentNCItem
        {
            get { return mCurrentNCItem; }
        }
        #endregion

        #region OnAPIMachineDataChanged
        /// <summary>
        /// Subscribed to every plugin API when MachineAPIs loads them. It passes the sending API
        /// and the module log directory to VirtualAPI.Instance.CheckLogging, and ignores senders
        /// that are not a MillMachineAPI.
        /// </summary>
        private void OnAPIMachineDataChanged(object sender)
        {
            if (sender == null) return;

            MillMachineAPI api = sender as MillMachineAPI;
            if (api == null) return;

            VirtualAPI.Instance.CheckLogging(LogSettings.GetLogAppModuleDirPath(), api);
        }
        #endregion

        #region OnMachineDataChanged
        private void OnMachineDataChanged(object sender)
        {
        }
        #endregion

        #region OnMachineStatusChanged
        /// <summary>
        /// Relays the selected connect's status without its sender. Unlike
        /// OnMachConnectStatusChanged, it creates no messages and changes no queue.
        /// </summary>
        private void OnMachineStatusChanged(object sender, MachineConnect machStatus)
        {
            MachineStatusChanged?.Invoke(machStatus);
        }
        #endregion

        #region OnMachineProgressChanged
        /// <summary>
        /// Relays the selected connect's progress unchanged; the per-machine overall figure comes
        /// from OnMachConnectProgressChanged instead.
        /// </summary>
        private void OnMachineProgressChanged(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted)
        {
            MachineProgressChanged?.Invoke(message, jobName, partIdx, timePassed, timeRemain, percentCompleted);
        }
        #endregion

        #region OnNonModalWndClosed
        /// <summary>
        /// Closed handler for a non-modal message window. It detaches itself first so the same
        /// window is not handled twice, then returns the window to CustomMessageBox. Last, it
        /// cancels the selected connect when that connect waits for an error to be solved and
        /// mCancelProcessOnMsgBoxClosed is true.
        /// </summary>
        private void OnNonModalWndClosed(object sender, EventArgs e)
        {
            Logger log = new Logger(GetType(), "OnNonModalWndClosed");
            log.Log_Debug("OnNonModalWndClosed begin");

            var wnd = sender != null ? sender as System.Windows.Window : null;
            if (wnd == null) return;

            wnd.Closed -= OnNonModalWndClosed;

            InfoBox.CustomMessageBox.ReleaseNonModalWnd(wnd);

            #region Cancel
            if (MachConnect != null && MachConnect.WaitForErrorSolved && mCancelProcessOnMsgBoxClosed == true)
            {
                MachConnect.CancelProcess();
            }
            #endregion
        }
        #endregion

        #region ReleaseMachineConnects
        /// <summary>
        /// Called from Dispose. It removes every subscription this handler made on the selected
        /// connect, on the tracked connects and on the plugin APIs, and empties the tracked list.
        /// The selected connect and the API list themselves stay assigned.
        /// </summary>
        private void ReleaseMachineConnects()
        {
            #region Release single MachConnect
            if (MachConnect != null)
            {
                MachConnect.MachineDataChanged -= OnMachineDataChanged;
                MachConnect.MachineStatusChanged -= OnMachineStatusChanged;
                MachConnect.MachineProgressChanged -= OnMachineProgressChanged;
            }
            #endregion

            #region Release MachineConnects
            if (mMachineConnects != null)
            {
                foreach (var machCon  in mMachineConnects)
                {
                    if (machCon == null) continue;

                    machCon.MachineDataChanged -= OnMachConnectDataChanged;
                    machCon.MachineStatusChanged -= OnMachConnectStatusChanged;
                    machCon.MachineProgressChanged -= OnMachConnectProgressChanged;
                }

                mMachineConnects.Clear();
            }
            #endregion

            #region Release MachAPIs
            if (mMachAPIs != null)
            {
                foreach (var machAPI in mMachAPIs)
                {
                    if (machAPI == null) continue;

                    machAPI.MachineDataChanged -= OnAPIMachineDataChanged;
                }
            }
            #endregion
        }
        #endregion

        #region OnProcessStart
        /// <summary>
        /// Reached through the static ProcessStart event. A connect already in the list returns
        /// early, so it never gets the handlers twice.
        /// </summary>
        private void OnProcessStart(MillMachineConnect machCon)
        {
            if (machCon == null) return;
            if (mMachineConnects.Contains(machCon)) return;

            mMachineConnects.Add(machCon);

            machCon.MachineDataChanged += OnMachConnectDataChanged;
            machCon.MachineStatusChanged += OnMachConnectStatusChanged;
            machCon.MachineProgressChanged += OnMachConnectProgressChanged;
        }
        #endregion

        #region OnProcessEnd
        /// <summary>
        /// Counterpart of OnProcessStart. For a connect that was never added, the list removal and
        /// the event unsubscriptions have no effect.
        /// </summary>
        private void OnProcessEnd(MillMachineConnect machCon)
        {
            if (machCon == null) return;

            mMachineConnects.Remove(machCon);

            machCon.MachineDataChanged -= OnMachConnectDataChanged;
            machCon.MachineStatusChanged -= OnMachConnectStatusChanged;
            machCon.MachineProgressChanged -= OnMachConnectProgressChanged;
        }
        #endregion

        #region OnMessageItemClick
        /// <summary>
        /// Routes clicks on message items back to the process. Messages created here carry their
        /// MillMachineConnect as identifier, so it is cast back; any other identifier yields null.
        /// </summary>
        private void OnMessageItemClick(MessageItem item, MessageOption option)
        {
            if (item == null || option == null) return;

            MillMachineConnect connect = item.Identifier != null ? item.Identifier as MillMachineConnect : null;

            #region Cancel process on msg item removed

            // Cancel on a machine-error message, which is offered after an Error status, cancels
            // that connect's process. The OK option of other messages reaches neither branch.
            if (item.MessageType == MessageItemType.MachineConnectEndedError && option.Icon == MessageItemIcon.Cancel && connect != null)
            {
                connect.CancelProcess();
            }

            #endregion

            #region Machine error

            // Cancel on a question message, as offered after an unfinished CancelDone, cancels the
            // process and reports CancelError. The Continue option has no branch here.
            if (item.MessageType == MessageItemType.QuestionYesNoCancel && option.Icon == MessageItemIcon.Cancel)
            {
                if (connect != null) connect.CancelProcess();
                MachineConnectStatusChanged?.Invoke(connect, MachineConnect.CancelError);
            }

            #endregion
        }
        #endregion

        #region CreateMessage
        /// <summary>
        /// Only raises MessageRequired; displaying is left to subscribers, and with none attached
        /// the message is dropped.
        /// </summary>
        private void CreateMessage(MessageItemType type, string message, List<MessageOption> options, object identifier)
        {
            MessageRequired?.Invoke(type, message, options, identifier);
        }
        #endregion

        #region RemoveMessage
        /// <summary>
        /// Subscribers find the message to remove by its identifier and type, which match those
        /// passed to CreateMessage.
        /// </summary>
        private void RemoveMessage(object identifier, MessageItemType type)
        {
            MessageRemove?.Invoke(identifier, type);
        }
        #endregion

        #region OnMachConnectDataChanged
        private void OnMachConnectDataChanged(object sender)
        {
        }
        #endregion

        #region OnMachConnectStatusChanged
        /// <summary>
        /// Central status handler for every tracked connect. While a started connect waits for an
        /// error to be solved, a repeated Error returns early so the existing message stays, and
        /// any other status first removes the error message and then continues into the switch.
        /// Each case reports the status through MachineConnectStatusChanged and, depending on the
        /// status, also shows a message, cancels the process or ends it in the queue. Example:
        /// Error, Error, Machining shows one message, keeps it on the second Error, and removes it
        /// when Machining arrives.
        /// </summary>
        private void OnMachConnectStatusChanged(object sender, MachineConnect machStatus)
        {
            Logger log = new Logger(GetType(), "OnMachConnectStatusChanged");
            log.Log_Trace("Begin of method");
            log.Log_Info(string.Format("Machine status changed: {0}", machStatus));

            if (sender == null) return;
            if (!(sender is MillMachineConnect)) return;

            var machCon = sender as MillMachineConnect;
            if (machCon == null) return;

            if (machCon.ProcessStarted && machCon.WaitForErrorSolved)
            {
                //while the machine still reports an error the error message stays, otherwise it is removed
                if (machStatus == MachineConnect.Error)
                {
                    return;
                }
                else
                {
                    {
                        try
                        {
                            log.Log_Info("A detected error has been solved");

                            // Cleared so that closing the error window during this removal does
                            // not cancel the process; the finally block restores it even if a
                            // subscriber throws.
                            mCancelProcessOnMsgBoxClosed = false;

                            RemoveMessage(machCon, MessageItemType.MachineConnectEndedError);
                        }
                        finally
                        {
                            mCancelProcessOnMsgBoxClosed = true;
                        }
                    }
                }
            }

            switch (machStatus)
            {
                // The status is reported first, and a connect still marked IsInProcess is then
                // cancelled.
                case MachineConnect.NoConnect:
                    #region No connect
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.NoConnect);

                    if (machCon != null && machCon.IsInProcess)
                    {
                        machCon.CancelProcess();
                    }
                    #endregion
                    break;
                case MachineConnect.NCOutput:
                    #region NCOutput
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.NCOutput);
                    #endregion
                    break;
                case MachineConnect.Error:
                    #region Error
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.Error);

                    // Joins the non-empty error texts with ", ", so {"Spindle", "", "Door"} gives
                    // "Spindle, Door"; a null list leaves the text empty.
                    var listErrors = machCon.MachineErrorToString();
                    StringBuilder sbError = new StringBuilder();

                    if (listErrors != null)
                    {
                        foreach (var err in listErrors)
                        {
                            if (!string.IsNullOrEmpty(err))
                            {
                                if (sbError.Length > 0) sbError.Append(", ");
                                sbError.Append(err);
                            }
                        }
                    }

                    log.Log_Debug(string.Format("Error reported from machine: {0}", sbError.ToString()));

                    // InsertParameter replaces the "[name]" placeholder with the machine name. The
                    // message offers only Cancel, which OnMessageItemClick turns into
                    // CancelProcess.
                    LocString locStr = new LocString("Form_MachConnect_Setup_MachineError", "Please fix the machine error on '[name]' to continue.");
                    locStr.InsertParameter("name", machCon.MachineName);
                    LocString cancelProcessLabel = new LocString("Form_MachConnect_Option_CancelProcess", "Cancel process");

                    #region Non-Modal MessageBox
                    // Type MachineConnectEndedError with the connect as identifier is the same
                    // pair RemoveMessage uses once the error is solved.
                    CreateMessage(MessageItemType.MachineConnectEndedError, locStr.GetString() + "\n" + sbError,
                        new List<MessageOption> {
                                new MessageOption(MessageItemIcon.Cancel, cancelProcessLabel.GetString()),
                            }, machCon);
                    #endregion
                    #endregion
                    break;
                case MachineConnect.FatalError:
                    #region FatalError
                    // The message offers only OK. The process is cancelled right after the message
                    // is created, whatever the user does, and FatalError is reported last.
                    LocString fatalErrorText = new LocString("Form_MachConnect_Setup_FatalNamedError", "Fatal error occured on machine '[name]'. Process is being cancelled.");
                    fatalErrorText.InsertParameter("name", machCon.MachineName);
                    LocString fatalErrorOkLabel = new LocString("General_OK", "OK");

                    #region Non-Modal MessageBox
                    CreateMessage(MessageItemType.MachineConnectEndedError, fatalErrorText.GetString(),
                        new List<MessageOption> {
                                new MessageOption(MessageItemIcon.OK, fatalErrorOkLabel.GetString()),
                            }, machCon);
                    #endregion

                    machCon.CancelProcess();

                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.FatalError);
                    #endregion
                    break;
                case MachineConnect.NoMachineRoot:
                    #region NoMachineRoot
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.NoMachineRoot);
                    #endregion
                    break;
                case MachineConnect.Machining:
                    #region Machining
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.Machining);
                    #endregion
                    break;
                case MachineConnect.MachiningDone:
                    #region MachiningDone
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.MachiningDone);
                    #endregion
                    break;
                case MachineConnect.CancelError:
                    #region CancelError
                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.CancelError);
                    #endregion
                    break;
                case MachineConnect.MachiningDoneSuccess:
                    #region MachiningDoneSuccess
                    // The status is acted on only when IsFinished. In that case the connect is
                    // ended through ConnectProcessEnded, which frees its machine queue and starts
                    // the next waiting job. Otherwise nothing happens.
                    if (machCon.IsFinished)
                    {
                        LocString finishedText = new LocString("MachineConnect_EndedSucces", "Machining process on '[name]' has been successfully finished.");
                        finishedText.InsertParameter("name", machCon.MachineName);
                        LocString finishedOkLabel = new LocString("General_OK", "OK");

                        #region Non-Modal MessageBox
                        CreateMessage(MessageItemType.MachineConnectEndedSuccess, finishedText.GetString(),
                            new List<MessageOption> {
                                new MessageOption(MessageItemIcon.OK, finishedOkLabel.GetString()),
                            }, machCon);
                        #endregion

                        MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.MachiningDoneSuccess);
                        ConnectProcessEnded(machCon);
                    }
                    #endregion
                    break;
                case MachineConnect.CancelDone:
                    #region CancelDone
                    // An unfinished cancel asks whether to continue and returns early: no status
                    // event, and the connect stays in its queue, so that machine's next job is not
                    // started. A finished cancel only informs, then reports CancelDone and ends
                    // the connect in the queue.
                    if (!machCon.IsFinished)
                    {
                        LocString cancelQuestionText = new LocString("Form_MachConnect_Setup_CancelNamedQuestion", "Job was cancelled on machine '[name]'. Do you wish to continue the process?");
                        cancelQuestionText.InsertParameter("name", machCon.MachineName);
                        LocString continueLabel = new LocString("General_Continue", "Continue");
                        LocString cancelLabel = new LocString("General_Cancel", "Cancel");

                        #region Non-Modal MessageBox
                        CreateMessage(MessageItemType.QuestionYesNoCancel, cancelQuestionText.GetString(),
                            new List<MessageOption> {
                                new MessageOption(MessageItemIcon.OK, continueLabel.GetString()),
                                new MessageOption(MessageItemIcon.Cancel, cancelLabel.GetString()),
                            }, machCon);
                        #endregion

                        return;
                    }
                    else
                    {
                        LocString cancelledText = new LocString("Form_MachConnect_Status_CancelledNamed", "Process cancelled on machine '[name]'.");
                        cancelledText.InsertParameter("name", machCon.MachineName);
                        LocString cancelledOkLabel = new LocString("General_OK", "OK");

                        #region Non-Modal MessageBox
                        CreateMessage(MessageItemType.QuestionYesNoCancel, cancelledText.GetString(),
                            new List<MessageOption> {
                                new MessageOption(MessageItemIcon.OK, cancelledOkLabel.GetString()),
                            }, machCon);
                        #endregion
                    }

                    MachineConnectStatusChanged?.Invoke(machCon, MachineConnect.CancelDone);
                    ConnectProcessEnded(machCon);
                    #endregion
                    break;
            }
        }
        #endregion

        #region OnMachConnectProgressChanged
        /// <summary>
        /// Per-connect progress, raised for every tracked connect before the overall figure is
        /// computed.
        /// </summary>
        public delegate void MachineConnectProgressChangedHandler(MillMachineConnect machineConnect, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted);
        public event MachineConnectProgressChangedHandler MachineConnectProgressChanged;

        /// <summary>
        /// Progress handler for tracked connects. It forwards the raw values for the connect, then
        /// builds the machine's overall figures: the connect's remaining time plus the
        /// TimeJobsOverall of every waiting item in that machine's queue.
        /// </summary>
        private void OnMachConnectProgressChanged(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percentCompleted)
        {
            if (sender == null) return;

            Logger log = new Logger(GetType(), "OnMachConnectProgressChanged");
            log.Log_Trace("Begin of method");
            log.Log_Info(string.Format("Machine progress changed: {0} - jobName: {1} - timePassed:{2} - timeRemain:{3} percComp:{4}", 
                message, jobName, timePassed, timeRemain, percentCompleted));

            var machCon = sender as MillMachineConnect;
            if (machCon == null) return;

            MachineConnectProgressChanged?.Invoke(machCon, message, jobName, partIdx, timePassed, timeRemain, percentCompleted);

            // The active item is not added again, because its remaining time already arrives as
            // timeRemain; only waiting items in ConnectsInQueue are summed below.
            TimeSpan timeRemainTotal = timeRemain;

            ConnectQueue conQueue = null;
            if (mConnectQueues.TryGetValue(machCon.MachineName, out conQueue))
            {
                foreach (var conIt in conQueue.ConnectsInQueue)
                {
                    if (conIt != null && conIt.Connect != null)
                    {
                        timeRemainTotal = timeRemainTotal.Add(conIt.Connect.TimeJobsOverall);
                    }
                }
            }

            // Passed time over passed plus total remaining time, scaled to 100 and truncated by
            // the uint cast. Example: 10 min passed, 20 min remaining and one waiting job of 30
            // min gives 50 min remaining, and 10 / 60 * 100 = 16.67 becomes 16.
            percentCompleted = (uint)((timePassed.TotalMilliseconds 
                / (timeRemainTotal.TotalMilliseconds + timePassed.TotalMilliseconds)) * 100);

            MachineOverallProgressChanged?.Invoke(machCon.MachineName, message, timePassed, timeRemainTotal, percentCompleted);
        }
        #endregion

        #region MachineConnectStatusChangedHandler

        public delegate void MachineConnectStatusChangedHandler(MillMachineConnect machineConnect, MachineConnect status);

        /// <summary>
        /// Event which is fired when machine status has been changed.
        /// </summary>
        public event MachineConnectStatusChangedHandler MachineConnectStatusChanged;

        #endregion

        #region APIs
        /// <summary>
        /// This variable contains all available mill machine plugins.
        /// </summary>
        private List<MillMachineAPI> mMachAPIs = null;

        /// <summary>
        /// Loads the plugins on the first get and subscribes each one to OnAPIMachineDataChanged;
        /// later gets return the same list. A null result is not stored, so the next get tries the
        /// load again.
        /// </summary>
        public List<MillMachineAPI> MachineAPIs
        {
            get
            {
                if (mMachAPIs == null)
                {
                    mMachAPIs = MillMachinePluginManager.GetAllAvailableAPIs();
                    if (mMachAPIs != null)
                    {
                        foreach (var api in mMachAPIs)
                        {
                            if (api == null) continue;
                            api.MachineDataChanged += OnAPIMachineDataChanged;
                        }
                    }
                }

                return mMachAPIs;
            }
        }
        #endregion

        #region Queue-Methods

        #region IsOnMachineChangedHandler
        /// <summary>
        /// True when CheckForProcessToStart starts a connect on its machine; false when a connect
        /// is queued, removed or ended.
        /// </summary>
        public delegate void IsOnMachineChangedHandler(MillMachineConnect connect, bool isOnMachine);

        public event IsOnMachineChangedHandler IsOnMachineChanged;

        #endregion

        #region MachineQueueChangedHandler

        /// <summary>
        /// Raised with the changed queue; in RemoveProcessFromConnect it is null when the machine
        /// has no queue.
        /// </summary>
        public delegate void MachineQueueChangedHandler(ConnectQueue queue);

        public event MachineQueueChangedHandler MachineQueueChanged;

        #endregion

        /// <summary>
        /// Queues by machine name: the first connect for an idle machine becomes ActiveConnect, and
        /// later ones wait in order. The connect is marked IsInProcess, and then the active item is
        /// started only if it is not already running. Example: A then B on the same machine starts
        /// A at once, and B waits until A ends through MachiningDoneSuccess or a finished
        /// CancelDone.
        /// </summary>
        public void StartProcessForConnect(MillMachineConnect connectToStart, string ncInfoFile)
        {
            if (connectToStart == null) return;

            ConnectQueue conQueue = null;
            mConnectQueues.TryGetValue(connectToStart.MachineName, out conQueue);

            if (conQueue != null)
            {
                conQueue.InsertConnectItem(new ConnectItem(connectToStart, ncInfoFile));
            }
            else
            {
                conQueue = new ConnectQueue(connectToStart.MachineName);
                conQueue.InsertConnectItem(new ConnectItem(connectToStart, ncInfoFile));
                mConnectQueues.Add(connectToStart.MachineName, conQueue);
            }

            // Reported false even for a connect that becomes active, because
            // CheckForProcessToStart raises true only when it actually starts.
            IsOnMachineChanged?.Invoke(connectToStart, false);
            MachineQueueChanged?.Invoke(conQueue);

            connectToStart.IsInProcess = true;

            CheckForProcessToStart(conQueue);
        }

        /// <summary>
        /// Searches only the waiting items, since ActiveConnect is held apart from ConnectsInQueue,
        /// and matches the exact instance. The events, IsInProcess = false and
        /// ConnectQueueCancelled happen even when the connect is not found or the machine has no
        /// queue.
        /// </summary>
        public void RemoveProcessFromConnect(MillMachineConnect connectToRemove)
        {
            if (connectToRemove == null) return;

            ConnectQueue conQueue = null;
            mConnectQueues.TryGetValue(connectToRemove.MachineName, out conQueue);

            if (conQueue != null)
            {
                foreach (var conQueueItem in conQueue.ConnectsInQueue)
                {
                    if (conQueueItem != null 
                        && ReferenceEquals(conQueueItem.Connect, connectToRemove))
                    {
                        // The loop must stop here, since the removal changes ConnectsInQueue while
                        // foreach enumerates it, and continuing would throw
                        // InvalidOperationException.
                        conQueue.RemoveConnectItem(conQueueItem);
                        break;
                    }
                }
            }

            IsOnMachineChanged?.Invoke(connectToRemove, false);
            MachineQueueChanged?.Invoke(conQueue);

            connectToRemove.IsInProcess = false;

            ConnectQueueCancelled?.Invoke(connectToRemove);
        }

        /// <summary>
        /// Starts a queue's active connect only if it exists and is neither running nor already
        /// started; otherwise it returns without effect. Before calling StartProcess with the
        /// item's NC info file, it sets IsOnMachine and raises the change events.
        /// </summary>
        private void CheckForProcessToStart(ConnectQueue conQueue)
        {
            if (conQueue == null) return;

            if (conQueue.ActiveConnect == null) return;
            if (conQueue.ActiveConnect.Connect == null) return;
            if (conQueue.ActiveConnect.Connect.IsRunning || conQueue.ActiveConnect.Connect.ProcessStarted) return;

            IsOnMachineChanged?.Invoke(conQueue.ActiveConnect.Connect, true);
            MachineQueueChanged?.Invoke(conQueue);

            conQueue.ActiveConnect.Connect.IsOnMachine = true;
            conQueue.ActiveConnect.Connect.StartProcess(conQueue.ActiveConnect.NcInfoFile);
        }

        /// <summary>
        /// Clears the connect's flags, then removes it from its machine queue. When it is
        /// ActiveConnect, removal promotes the next waiting item; otherwise it is taken out of the
        /// waiting list. Only when it was found does the queue try to start its new active item.
        /// </summary>
        private void ConnectProcessEnded(MillMachineConnect connectEnded)
        {
            if (connectEnded == null) return;

            connectEnded.IsInProcess = false;
            connectEnded.IsOnMachine = false;

            ConnectQueue conQueue = null;
            if (mConnectQueues.TryGetValue(connectEnded.MachineName, out conQueue))
            {
                bool connectDetected = false;

                if (conQueue.ActiveConnect != null
                    && ReferenceEquals(conQueue.ActiveConnect.Connect, connectEnded))
                {
                    IsOnMachineChanged?.Invoke(connectEnded, false);

                    conQueue.RemoveConnectItem(conQueue.ActiveConnect);
                    connectDetected = true;
                }

                if (!connectDetected)
                {
                    foreach (var conIt in conQueue.ConnectsInQueue)
                    {
                        if (conIt != null 
                            && ReferenceEquals(conIt.Connect, connectEnded))
                        {
                            IsOnMachineChanged?.Invoke(connectEnded, false);
                            // The loop stops right after the removal because it enumerates the
                            // list being changed.
                            MachineQueueChanged?.Invoke(conQueue);

                            conQueue.RemoveConnectItem(conIt);

                            connectDetected = true;

                            break;
                        }
                    }
                }

                if (connectDetected)
                {
                    CheckForProcessToStart(conQueue);
                }
            }
        }

        /// <summary>
        /// True when the connect's machine has an active or any waiting item; the given connect
        /// itself does not need to be in that queue.
        /// </summary>
        public bool MachineHasActiveProcess(MillMachineConnect connectEnded)
        {
            if (connectEnded == null) return false;

            ConnectQueue conQueue = null;
            if (mConnectQueues.TryGetValue(connectEnded.MachineName, out conQueue))
            {
                if (conQueue != null 
                    && (conQueue.ActiveConnect != null || conQueue.ConnectsInQueue.Count > 0))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Same as calling Dispose.
        /// </summary>
        public void Destroy()
        {
            this.Dispose();
        }

        /// <summary>
        /// Passes false, so only the disposed flag is set. The static event subscriptions keep the
        /// handler reachable, so this runs only after Dispose(true) has removed them.
        /// </summary>
        ~MachineProcessHandler()
        {
            Dispose(false);
        }

        bool disposed = false;

        /// <summary>
        /// Disposes managed subscriptions, then stops the finalizer because nothing remains for it
        /// to do.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);

            // Prevent finalizer from running
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs its body once; later calls see disposed and return. Static handlers are removed
        /// first so no new connects arrive, then connect and API subscriptions, and last the plugin
        /// manager is released and unloaded.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    MachineConnectItem.ProcessStart -= OnProcessStart;
                    MachineConnectItem.ProcessEnd -= OnProcessEnd;

                    MessageItem.MessageItemClick -= OnMessageItemClick;

                    ReleaseMachineConnects();

                    MillMachinePluginManager.Release();
                    MillMachinePluginManager.TryUnload();
                }

                disposed = true;
            }
        }
        #endregion
    }

    /// <summary>
    /// Queue for one machine: ActiveConnect holds the item that runs or will run next, and
    /// ConnectsInQueue holds the waiting items in insertion order. The active item is never in that
    /// list.
    /// </summary>
    public class ConnectQueue
    {
        public List<ConnectItem> ConnectsInQueue { get; } = new List<ConnectItem>();

        public ConnectQueue(string machName)
        {
            MachineName = machName;
        }

        public string MachineName { get; }
        public ConnectItem ActiveConnect { get; private set; }

        /// <summary>
        /// Null is ignored. When nothing is active the item becomes active; otherwise it is
        /// appended. Duplicates are not checked.
        /// </summary>
        public void InsertConnectItem(ConnectItem item)
        {
            if (item == null) return;

            if (ActiveConnect == null)
            {
                ActiveConnect = item;
                return;
            }

            ConnectsInQueue.Add(item);
        }

        /// <summary>
        /// Removing the active item promotes the head of the waiting list: active A with waiting
        /// [B, C] becomes active B with waiting [C]; with nothing waiting, ActiveConnect becomes
        /// null. A waiting item is simply dropped, and an unknown item is ignored.
        /// </summary>
        public void RemoveConnectItem(ConnectItem item)
        {
            if (item == null) return;

            if (ActiveConnect != null && ReferenceEquals(ActiveConnect, item))
            {
                if (ConnectsInQueue.Count > 0)
                {
                    ActiveConnect = ConnectsInQueue[0];
                    ConnectsInQueue.Remove(ConnectsInQueue[0]);
                }
                else
                {
                    ActiveConnect = null;
                }

                return;
            }

            if (ConnectsInQueue.Contains(item))
            {
                ConnectsInQueue.Remove(item);
            }
        }
    }

    /// <summary>
    /// Pairs a connect with the NC info file passed to StartProcess when the item becomes active;
    /// both are set only in the constructor.
    /// </summary>
    public class ConnectItem
    {
        public ConnectItem(MillMachineConnect connect, string ncInfoFile)
        {
            Connect = connect;
            NcInfoFile = ncInfoFile;
        }

        public MillMachineConnect Connect { get; }
        public string NcInfoFile { get; }
    }
}
