/*
 * Keeps the message list and title shown for one batch item's log. SetCurrentBatchItem moves the
 * LineAddedToLog subscription from the old item to the new one and rebuilds the title. It then
 * either clears the list or calls InitMessages. InitMessages rebuilds Messages from the item's
 * stored log, marks the model active and raises MessagesInitialized. After that, OnLineAddedToLog
 * adds each new line while IsActive is true. In both paths, a message flagged OverwriteLast
 * replaces the last entry instead of being added.
 */
using valleDex.DataBinding;
using valleDex.Model;
using zalviNor.DataBinding;
using Sylenix.Utils;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace valleDex.Controls
{
    public sealed class LogViewModel : NotifyPropertyChangedBase
    {
        public delegate void MessagesInitializedEvent();
        #region Events
        public event MessagesInitializedEvent MessagesInitialized;
        #endregion Events

        #region Member Data
        private LocString mTitle;
        /// <summary>
        /// Starts empty; InitMessages swaps in a new collection through the Messages setter, so
        /// bindings are told about the new instance.
        /// </summary>
        private ObservableCollection<BatchLogMessage> mMessages = new ObservableRangeCollection<BatchLogMessage>();
        private BatchItem mCurrentBatchItem;
        #endregion Member Data

        #region Constructor/Destructor
        public LogViewModel()
        {
            mTitle = new LocString("ProductionCenter_Label_MessagesLog1", "Messages log");
        }
        #endregion Constructor/Destructor

        #region Properties
        /// <summary>
        /// The only reader is OnLineAddedToLog. InitMessages sets it to true, and LogWindow sets it
        /// to false when it hides.
        /// </summary>
        public bool IsActive { private get; set; }

        public ObservableCollection<BatchLogMessage> Messages
        {
            get => mMessages;

            set
            {
                if (mMessages != value)
                {
                    mMessages = value;
                    NotifyPropertyChanged("Messages");
                }
            }
        }

        public LocString Title
        {
            get => mTitle;

            set
            {
                if (mTitle != value)
                {
                    mTitle = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }
        #endregion Properties

        #region Methods
        public void InitMessages()
        {
            // With no batch item, Messages is left as it is, IsActive is not changed and
            // MessagesInitialized is not raised.
            if (mCurrentBatchItem == null)
                return;

            List<BatchLogMessage> availableMessages = new List<BatchLogMessage>();
            // Index of the last entry in availableMessages. Example: A, then B with OverwriteLast,
            // then C gives [A], then [B] with B replacing A, then [B, C]. An OverwriteLast message
            // that comes first is added, because lastIndex is still -1.
            int lastIndex = -1;
            foreach (BatchLogMessage message in mCurrentBatchItem.LogMessages.WhereNotNull())
            {
                if (lastIndex > -1 && message.OverwriteLast)
                {
                    availableMessages[lastIndex] = message;
                    continue;
                }

                availableMessages.Add(message);
                ++lastIndex;
            }
            Messages = new ObservableCollection<BatchLogMessage>(availableMessages);
            IsActive = true;
            MessagesInitialized?.Invoke();
        }

        public void SetCurrentBatchItem(BatchItem batchItem)
        {
            // Unsubscribing first stops the previous item's lines from reaching this model. It
            // also keeps a single subscription when the same item is passed again.
            if (mCurrentBatchItem != null)
                mCurrentBatchItem.LineAddedToLog -= OnLineAddedToLog;

            mCurrentBatchItem = batchItem;
            LocString title;
            if (mCurrentBatchItem == null)
                title = new LocString("ProductionCenter_Label_MessagesLog1", "Messages log");
            else
            {
                title = new LocString("ProductionCenter_Label_MessagesLog2", "Messages log for batch \"[batchName]\"");
                title.InsertParameter("batchName", mCurrentBatchItem.Name);
            }
            Title = title;

            if (mCurrentBatchItem == null)
            {
                // Clears the existing collection in place. IsActive keeps its current value.
                Messages.Clear();
                return;
            }

            mCurrentBatchItem.LineAddedToLog += OnLineAddedToLog;
            InitMessages();
        }
        #endregion Methods

        #region EventHandler
        private void OnLineAddedToLog(BatchItem sender, BatchLogMessage logMessage)
        {
            // Lines are dropped while the window is inactive. Lines from an item that is no longer
            // current are dropped too.
            if (!IsActive || sender != mCurrentBatchItem)
                return;

            // The collection is changed inside the App.Instance.Dispatch callback, not directly in
            // the event handler.
            App.Instance.Dispatch(() =>
            {
                // Follows the same overwrite rule as InitMessages. On an empty list, an
                // OverwriteLast message is simply appended.
                int lastIndex = Messages.Count - 1;
                if (lastIndex > -1 && logMessage.OverwriteLast)
                {
                    Messages[lastIndex] = logMessage;
                    return;
                }

                Messages.Add(logMessage);
            });
        }
        #endregion EventHandler
    }
}
