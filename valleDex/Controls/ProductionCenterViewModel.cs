/*
 * Backs a screen with two lists over the one BatchProcessor.BatchItems collection. A lazily built
 * in-queue view shows waiting or blocked batches, and an output view shows every other batch,
 * narrowed by a persisted filter choice. New batches arrive through Batches.BatchAdded and are
 * wrapped via App.Instance.Dispatch. Each wrapped item is subscribed for status changes and move
 * requests. A status change saves the batch log, then re-sorts and re-filters the views, so items
 * pass between the lists. Moves swap SortIndex values step by step before re-sorting and saving,
 * and each item's CanMoveUp/CanMoveDown flags are then recomputed from its position in the
 * in-queue view.
 */
using valleDex.AppLogic;
using valleDex.DataBinding;
using valleDex.Model;
using landaRex;
using Sylenix.Utils;
using zalviNor.Commands;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Data;
using System.Windows.Input;

namespace valleDex.Controls
{
    /// <summary>
    /// View model for the garraren screen: an in-queue list and an output list over the same
    /// BatchProcessor.BatchItems collection, split by status, plus commands to reorder, delete,
    /// retry and inspect batches.
    /// </summary>
    public sealed class ProductionCenterViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Holds which play/pause symbol to show; AdjustButtonState keeps it in step with
        /// BatchProcessor.State.
        /// </summary>
        private ButtonState mButtonState;
        private BatchItem mCurrentItem;
        /// <summary>
        /// Set true when an open request starts; a delayed task resets it three seconds later.
        /// </summary>
        private bool mIsLaunchingHd;
        private bool mIsShowingLogWindow;
        /// <summary>
        /// Each source is created on the first read of its ListCollectionView property, and both
        /// wrap the same BatchItems collection.
        /// </summary>
        private CollectionViewSource mCollectionViewSourceInqueue;
        private CollectionViewSource mCollectionViewSourceOutput;
        /// <summary>
        /// These are initial column widths; the view may change them through the matching
        /// properties.
        /// </summary>
        private int mColumnWidthInqueueCreated = 160;
        private int mColumnWidthInqueueName = 384;
        private int mColumnWidthInqueueStatus = 160;
        private int mColumnWidthOutputName = 384;
        private int mColumnWidthOutputProgress = 256;
        private int mColumnWidthOutputStarted = 160;
        private int mColumnWidthOutputStatus = 160;
        /// <summary>
        /// A value of 0 shows every output item, and any other value narrows the output list to
        /// CannotProcess and Failed items. SortText also uses it as an index into ContextMenuItems,
        /// so only 0 and 1 are usable.
        /// </summary>
        private int mSelectedFilterIndex;

        /// <summary>
        /// The output list's selection is written in from outside. Delete, retry and the open-in-HD
        /// check act on this list, not on the output view's current item.
        /// </summary>
        public List<BatchItem> SelectedItemsOutput { get; set; } = new List<BatchItem>();

        public ProductionCenterViewModel()
        {
            Batches.BatchAdded += OnBatchAdded;
            BatchProcessor.StateChanged += OnStateChanged;
            ShowHideLogCommand = new RelayCommand(Execute_ShowHideLog);
            // The menu entries' positions matter: index 0 and 1 match the filter values that their
            // commands set and that SortText reads back.
            ContextMenuItems = new ObservableCollection<MenuItemViewModel>
            {
                new MenuItemViewModel
                {
                    Header = MultiLanguageUtil.TranslateStringID("ProductionCenter_Filter_All", "Show all"),
                    Command = new RelayCommand(Execute_FilterAll),
                    Gesture = new KeyGesture(Key.D0, ModifierKeys.Control)
                },
                new MenuItemViewModel
                {
                    Header = MultiLanguageUtil.TranslateStringID("ProductionCenter_Filter_ErrorsOnly", "Errors only"),
                    Command = new RelayCommand(Execute_FilterErrorsOnly),
                    Gesture = new KeyGesture(Key.D1, ModifierKeys.Control)
                }
            };

            // Both delete commands share the Delete gesture, one for each list.
            DeleteFromInqueueCommand = new RelayCommand(new KeyGesture(Key.Delete), Execute_DeleteFromInqueue);
            DeleteFromOutputCommand = new RelayCommand(new KeyGesture(Key.Delete), Execute_DeleteFromOutput, CanExecute_DeleteFromOutput);
            MoveDownCommand = new RelayCommand(new KeyGesture(Key.Down, ModifierKeys.Control), Execute_MoveDown, CanExecute_MoveDown);
            MoveToBottomCommand = new RelayCommand(new KeyGesture(Key.End, ModifierKeys.Control), Execute_MoveToBottom, CanExecute_MoveToBottom);
            MoveToTopCommand = new RelayCommand(new KeyGesture(Key.Home, ModifierKeys.Control), Execute_MoveToTop, CanExecute_MoveToTop);
            MoveUpCommand = new RelayCommand(new KeyGesture(Key.Up, ModifierKeys.Control), Execute_MoveUp, CanExecute_MoveUp);
            OpenInHdCommand = new RelayCommand(new KeyGesture(Key.H, ModifierKeys.Control), Execute_OpenInHd, CanExecute_OpenInHd);
            RetryCommand = new RelayCommand(new KeyGesture(Key.R, ModifierKeys.Control), Execute_Retry, CanExecute_Retry);
            ShowLogCommand = new RelayCommand(new KeyGesture(Key.L, ModifierKeys.Control), Execute_ShowLog);
            // Restores the saved filter. A stored 0 leaves the setter idle, because the field
            // already holds 0.
            SelectedFilterIndex = AppSettings.SelectedFilterIndex;

            // With auto-processing on, the play/pause command runs at once; otherwise the button
            // is only set from the processor's current state.
            if (AppSettings.AutoProcess)
            {
                App.Instance.PlayPauseCommand.Execute(null);
            }
            else
            {
                AdjustButtonState();
            }
        }

        public ObservableCollection<MenuItemViewModel> ContextMenuItems { get; }

        private void Execute_FilterAll()
        {
            SelectedFilterIndex = 0;
        }

        private void Execute_FilterErrorsOnly()
        {
            SelectedFilterIndex = 1;
        }

        public RelayCommand DeleteFromInqueueCommand { get; }

        private void Execute_DeleteFromInqueue()
        {
            // Acts only on the in-queue view's current item; with no current item, or one that is
            // not a BatchItem, nothing happens.
            if (!(ListCollectionViewInqueue.CurrentItem is BatchItem batchItem))
            {
                return;
            }

            DeleteBatchItem(batchItem);
            // Every item's move flags are recomputed, because a removal shifts the positions of
            // the remaining items.
            SetAllCanExecutes();
        }

        /// <summary>
        /// Asks for confirmation with the batch name inserted, and any answer but Yes leaves the
        /// batch, its file and its log untouched.
        /// </summary>
        private void DeleteBatchItem(BatchItem batchItem)
        {
            LocString msg = new LocString("ProductionCenter_Message_ConfirmDeleteBatch", "Are you sure you want to delete batch\n\"[batchName]\"?");
            msg.InsertParameter("batchName", batchItem.Name);

            if (App.Instance.ShowMessageBox(msg.GetString(), InformationBoxButtons.YesNo) != InformationBoxResult.Yes)
            {
                return;
            }

            DeleteBatchItemInternal(batchItem);
        }

        /// <summary>
        /// Removes the item from the shared collection and from Batches, renames its batch file,
        /// and deletes its log file, with no confirmation.
        /// </summary>
        private void DeleteBatchItemInternal(BatchItem batchItem)
        {
            FileInfo fileInfo = new FileInfo(batchItem.FilePath);
            // The suffix depends on status: a CannotProcess batch file a.xml becomes a.xml.done,
            // while any other status gives a.xml.delete.
            string deletedFilePath = batchItem.Status == ProcessingStatus.CannotProcess
                ? fileInfo.FullName + ".done"
                : fileInfo.FullName + ".delete";
            // The Id and log path are read before the item leaves the collection, then used after
            // it.
            string batchId = batchItem.Id;
            string logFilePath = batchItem.LogFilePath;
            BatchProcessor.BatchItems.Remove(batchItem);
            Batches.DeleteBatch(batchId);
            if (fileInfo.Exists)
            {
                // File.Move throws when the destination exists, so any leftover file of that name
                // is removed first; File.Delete does nothing when no such file exists.
                File.Delete(deletedFilePath);
                File.Move(fileInfo.FullName, deletedFilePath);
            }

            // The log file is deleted whether or not the batch file still existed.
            File.Delete(logFilePath);
        }

        private void DeleteBatchItems(List<BatchItem> batchItems)
        {
            if (batchItems.IsNullOrEmpty())
            {
                return;
            }

            // A single item goes through the per-item confirmation, so its message names that one
            // batch.
            if (batchItems.Count == 1)
            {
                DeleteBatchItem(batchItems[0]);
                return;
            }

            // The argument is the live selection list, so the deletions run over this fixed copy
            // while the shared collection changes.
            List<BatchItem> itemList = new List<BatchItem>(batchItems);

            LocString msg = new LocString("ProductionCenter_Message_ConfirmDeleteBatches", "Are you sure you want to delete the following batches?\n\n[batchNames]");
            msg.InsertParameter("batchNames", "\"" + string.Join("\"\n\"", itemList) + "\"");

            if (App.Instance.ShowMessageBox(msg.GetString(), InformationBoxButtons.YesNo) != InformationBoxResult.Yes)
            {
                return;
            }

            // A single confirmation covers all the listed batches.
            itemList.ForEach(b => DeleteBatchItemInternal(b));
        }

        public RelayCommand DeleteFromOutputCommand { get; }

        private void Execute_DeleteFromOutput()
        {
            // Re-checked inside Execute, so this path never deletes a selection that contains a
            // batch in Processing status.
            if (!CanExecute_DeleteFromOutput())
            {
                return;
            }

            List<BatchItem> batchItems = SelectedItemsOutput;
            // This check is needed because All() is true for an empty selection, so
            // CanExecute_DeleteFromOutput passes with nothing selected.
            if (batchItems.IsNullOrEmpty())
            {
                return;
            }

            DeleteBatchItems(batchItems);
        }

        private bool CanExecute_DeleteFromOutput()
        {
            return SelectedItemsOutput.All(b => b.Status != ProcessingStatus.Processing);
        }

        /// <summary>
        /// These read-only mirrors are evaluated on each read, and this class raises no change
        /// notification for them.
        /// </summary>
        public bool CanExecuteDeleteFromOutput => CanExecute_DeleteFromOutput();

        public RelayCommand MoveDownCommand { get; }

        /// <summary>
        /// Routes to the current in-queue item's own command; the move itself is done there.
        /// Nothing happens when there is no current item.
        /// </summary>
        private void Execute_MoveDown()
        {
            (ListCollectionViewInqueue.CurrentItem as BatchItem)?.MoveDownCommand?.Execute(null);
        }

        private bool CanExecute_MoveDown()
        {
            return (ListCollectionViewInqueue.CurrentItem as BatchItem)?.CanMoveDown == true;
        }

        public bool CanExecuteMoveDown => CanExecute_MoveDown();

        public RelayCommand MoveToBottomCommand { get; }

        private void Execute_MoveToBottom()
        {
            (ListCollectionViewInqueue.CurrentItem as BatchItem)?.MoveToBottomCommand?.Execute(null);
        }

        /// <summary>
        /// Moving to the bottom is allowed exactly when one step down is, and moving to the top
        /// exactly when one step up is.
        /// </summary>
        private bool CanExecute_MoveToBottom()
        {
            return (ListCollectionViewInqueue.CurrentItem as BatchItem)?.CanMoveDown == true;
        }

        public bool CanExecuteMoveToBottom => CanExecute_MoveToBottom();

        public RelayCommand MoveToTopCommand { get; }

        private void Execute_MoveToTop()
        {
            (ListCollectionViewInqueue.CurrentItem as BatchItem)?.MoveToTopCommand?.Execute(null);
        }

        private bool CanExecute_MoveToTop()
        {
            return (ListCollectionViewInqueue.CurrentItem as BatchItem)?.CanMoveUp == true;
        }

        public bool CanExecuteMoveToTop => CanExecute_MoveToTop();

        public RelayCommand MoveUpCommand { get; }

        private void Execute_MoveUp()
        {
            (ListCollectionViewInqueue.CurrentItem as BatchItem)?.MoveUpCommand?.Execute(null);
        }

        private bool CanExecute_MoveUp()
        {
            return (ListCollectionViewInqueue.CurrentItem as BatchItem)?.CanMoveUp == true;
        }

        public bool CanExecuteMoveUp => CanExecute_MoveUp();

        public RelayCommand OpenInHdCommand { get; }

        private void Execute_OpenInHd()
        {
            IsLaunchingHd = true;
            (ListCollectionViewOutput.CurrentItem as BatchItem)?.OpenInHdCommand?.Execute(null);
            // The flag is reset after 3000 ms whatever the outcome of the open request.
            Task.Delay(3000).ContinueWith(t => IsLaunchingHd = false);
        }

        private bool CanExecute_OpenInHd()
        {
            // Requires exactly one selected output item whose own open command can run; two
            // selected items give false.
            return SelectedItemsOutput.Count == 1 && SelectedItemsOutput[0]?.OpenInHdCommand?.CanExecute(null) == true;
        }

        public bool CanExecuteOpenInHd => CanExecute_OpenInHd();

        public RelayCommand RetryCommand { get; }

        private void Execute_Retry()
        {
            if (!CanExecute_Retry())
            {
                return;
            }

            List<BatchItem> batchItems = SelectedItemsOutput;
            if (batchItems.IsNullOrEmpty())
            {
                return;
            }

            // When adding a new batch item from an external source (drag and drop from windows explorer) the SortIndex might be set wrong
            // in case a client clock is not synchronised to the static file share (NTP drift). 
            // When retrying one or more already outputted batch items, this potential issue has to be considered as well.
            foreach (BatchItem batchItem in new List<BatchItem>(batchItems))
            {
                // The maximum is read afresh for each item. With a maximum of 50, an item at 40
                // gets 51, while an item at 60 keeps 60.
                long maxSortIndex = Batches.GetMaxSortIndex();
                if (batchItem.SortIndex < maxSortIndex)
                {
                    batchItem.SortIndex = maxSortIndex + 1;
                }

                // Pending is one of the in-queue statuses, so the filter refresh below moves the
                // item from the output list to the in-queue list.
                batchItem.Status = ProcessingStatus.Pending;
            }

            RefreshFilter();
        }

        /// <summary>
        /// Retry is allowed only when every selected item is CannotProcess. An empty selection also
        /// passes here and is stopped by the emptiness check in Execute_Retry.
        /// </summary>
        private bool CanExecute_Retry()
        {
            return SelectedItemsOutput.All(b => b.Status == ProcessingStatus.CannotProcess);
        }

        public bool CanExecuteRetry => CanExecute_Retry();

        public RelayCommand ShowHideLogCommand { get; }

        private void Execute_ShowHideLog()
        {
            // Toggles the log window, unlike ShowLog, which only opens it.
            IsShowingLogWindow = !IsShowingLogWindow;
        }

        public RelayCommand ShowLogCommand { get; }

        private void Execute_ShowLog()
        {
            // Shows the log of the in-queue view's current item, whereas a change of the output
            // view's current item shows that item instead.
            CurrentItem = (BatchItem)ListCollectionViewInqueue.CurrentItem;
            IsShowingLogWindow = true;
        }

        private void OnBatchAdded(Batch batch)
        {
            // Because Batches.Load(), which raises the BatchAdded event, may be called before BatchProcessor has been initialised.
            if (BatchProcessor.BatchItems == null)
            {
                return;
            }

            App.Instance.Dispatch(
                () =>
                {
                    // The wrapping, subscribing and adding all run inside the dispatched action,
                    // as do the view updates in OnPropertyChanged.
                    BatchItem batchItem = new BatchItem(batch);
                    // These subscriptions are how each added item's status changes and move
                    // requests reach this view model.
                    batchItem.PropertyChanged += OnPropertyChanged;
                    batchItem.ItemMoveRequested += OnItemMoveRequested;
                    // The batch's file is checked before the item joins the collection.
                    batchItem.CheckForFileNotFound();

                    BatchProcessor.BatchItems.Add(batchItem);

                    // Only the new item and its two in-queue neighbours can gain or lose a move
                    // direction, so only those are updated. For example, an item landing at index
                    // 2 of 4 refreshes indices 1, 2 and 3.
                    if (BatchProcessor.BatchItems.Count > 1)
                    {
                        int index = ListCollectionViewInqueue.IndexOf(batchItem);
                        SetCanExecutes(batchItem);

                        if (index > 0)
                        {
                            SetCanExecutes((BatchItem)ListCollectionViewInqueue.GetItemAt(index - 1));
                        }

                        if (index < ListCollectionViewInqueue.Count - 1)
                        {
                            SetCanExecutes((BatchItem)ListCollectionViewInqueue.GetItemAt(index + 1));
                        }
                    }
                });
        }

        private void SetAllCanExecutes()
        {
            Linq.ForEach(BatchProcessor.BatchItems, b => SetCanExecutes(b));
        }

        /// <summary>
        /// Flags come from the item's position in the in-queue view. In a view of 3, index 0 gives
        /// up false and down true, index 2 gives up true and down false, and index 1 gives both
        /// true.
        /// </summary>
        private void SetCanExecutes(BatchItem batchItem)
        {
            int index = ListCollectionViewInqueue.IndexOf(batchItem);
            batchItem.CanMoveDown = index < ListCollectionViewInqueue.Count - 1;
            batchItem.CanMoveUp = index > 0;
        }

        private void AdjustButtonState()
        {
            // The button shows the action the next press takes: Pause while playing and Play while
            // paused. Any other state gives Undefined.
            switch (BatchProcessor.State)
            {
                case BatchProcessorState.Playing:
                    ButtonState = ButtonState.Pause;
                    break;
                case BatchProcessorState.Paused:
                    ButtonState = ButtonState.Play;
                    break;
                default:
                    ButtonState = ButtonState.Undefined;
                    break;
            }
        }
        
        private void OnClosing(object sender, EventArgs e)
        {
            // Clears the log-window flag when the closing event it handles is raised.
            IsShowingLogWindow = false;
        }

        private void OnCurrentChanged(object sender, EventArgs e)
        {
            // A change of the output view's current item puts that item into the log window.
            ShowCurrentBatchItemInLogWindow();
        }

        private void OnItemMoveRequested(BatchItem sender, BatchItemMoveMode mode)
        {
            // A null sender or the None mode ends the call without any change.
            if (sender == null || mode == BatchItemMoveMode.None)
            {
                return;
            }

            // Making the mover current keeps it as the in-queue selection before the sort values
            // change.
            ListCollectionViewInqueue.MoveCurrentTo(sender);

            int oldIndex = ListCollectionViewInqueue.IndexOf(sender);

            int newIndex;
            switch (mode)
            {
                case BatchItemMoveMode.Down:
                    newIndex = oldIndex + 1;
                    break;
                case BatchItemMoveMode.ToBottom:
                    newIndex = ListCollectionViewInqueue.Count - 1;
                    break;
                case BatchItemMoveMode.ToTop:
                    newIndex = 0;
                    break;
                case BatchItemMoveMode.Up:
                    newIndex = oldIndex - 1;
                    break;
                default:
                    return;
            }

            // The mover's SortIndex is swapped with each item it passes, one step at a time.
            // Example: A=10, B=20, C=30, and C moves ToTop: the swap with B gives C=20 and B=30,
            // then the swap with A gives C=10 and A=20. When newIndex equals oldIndex, the loop
            // does not run.
            int direction = newIndex < oldIndex ? -1 : 1;
            for (int i = oldIndex; i != newIndex; )
            {
                i += direction;
                BatchItem batchItem = (BatchItem)ListCollectionViewInqueue.GetItemAt(i);

                long backup = sender.SortIndex;
                sender.SortIndex = batchItem.SortIndex;
                batchItem.SortIndex = backup;
            }

            // Re-sorts both views, recomputes all move flags, then saves the new order.
            RefreshSorting();
            Batches.SaveToLog();
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is BatchItem batchItem)
            {
                if (e.PropertyName == nameof(BatchItem.Status))
                {
                    // The batch log is saved before the dispatched view updates run.
                    Batches.SaveToLog();

                    App.Instance.Dispatch(
                        () =>
                        {
                            switch (batchItem.Status)
                            {
                                case ProcessingStatus.Processing:
                                    // Reassigning CustomSort to itself makes the view sort again.
                                    // A batch now Processing is re-sorted in the output list, and
                                    // a batch back at Pending is re-sorted in the in-queue list.
                                    ListCollectionViewOutput.CustomSort = ListCollectionViewOutput.CustomSort;
                                    break;
                                case ProcessingStatus.Pending:
                                    ListCollectionViewInqueue.CustomSort = ListCollectionViewInqueue.CustomSort;
                                    break;
                            }

                            // The filter refresh moves the item to the other list when its status
                            // crosses between the in-queue and output sets.
                            RefreshFilter();
                        });
                }
            }
        }

        private void OnStateChanged(BatchProcessorState state)
        {
            AdjustButtonState();
        }

        /// <summary>
        /// Like the other settable properties here, it raises PropertyChanged only when the value
        /// actually changes.
        /// </summary>
        public ButtonState ButtonState
        {
            get => mButtonState;
            set
            {
                if (mButtonState != value)
                {
                    mButtonState = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthInqueueCreated
        {
            get => mColumnWidthInqueueCreated;
            set
            {
                if (mColumnWidthInqueueCreated != value)
                {
                    mColumnWidthInqueueCreated = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthInqueueName
        {
            get => mColumnWidthInqueueName;
            set
            {
                if (mColumnWidthInqueueName != value)
                {
                    mColumnWidthInqueueName = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthInqueueStatus
        {
            get => mColumnWidthInqueueStatus;
            set
            {
                if (mColumnWidthInqueueStatus != value)
                {
                    mColumnWidthInqueueStatus = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthOutputName
        {
            get => mColumnWidthOutputName;
            set
            {
                if (mColumnWidthOutputName != value)
                {
                    mColumnWidthOutputName = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthOutputProgress
        {
            get => mColumnWidthOutputProgress;
            set
            {
                if (mColumnWidthOutputProgress != value)
                {
                    mColumnWidthOutputProgress = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthOutputStarted
        {
            get => mColumnWidthOutputStarted;
            set
            {
                if (mColumnWidthOutputStarted != value)
                {
                    mColumnWidthOutputStarted = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public int ColumnWidthOutputStatus
        {
            get => mColumnWidthOutputStatus;
            set
            {
                if (mColumnWidthOutputStatus != value)
                {
                    mColumnWidthOutputStatus = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This is the batch the log window shows. It is set from the output view's current item,
        /// or from the in-queue one by ShowLog.
        /// </summary>
        public BatchItem CurrentItem
        {
            get => mCurrentItem;
            set
            {
                if (mCurrentItem != value)
                {
                    mCurrentItem = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// True whenever the current in-queue item can move in at least one direction; the to-top
        /// and to-bottom checks repeat the up and down ones.
        /// </summary>
        public bool IsGroupHeaderVisible => CanExecute_MoveDown() || CanExecute_MoveToBottom() || CanExecute_MoveToTop() || CanExecute_MoveUp();

        public bool IsLaunchingHd
        {
            get => mIsLaunchingHd;
            set
            {
                if (mIsLaunchingHd != value)
                {
                    mIsLaunchingHd = value;
                    NotifyPropertyChanged();
                }
            }
        }

        public bool IsShowingLogWindow
        {
            get => mIsShowingLogWindow;
            set
            {
                if (mIsShowingLogWindow != value)
                {
                    mIsShowingLogWindow = value;
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Each label is translated again on every read, with the second argument given alongside
        /// the string ID.
        /// </summary>
        public string LabelDelete => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Delete", "Delete");

        public string LabelMoveDown => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_MoveDown", "Move down");

        public string LabelMoveToBottom => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_MoveToBottom", "Move to bottom");

        public string LabelMoveToTop => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_MoveToTop", "Move to top");

        public string LabelMoveUp => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_MoveUp", "Move up");

        public string LabelOpenInHd => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_OpenInHyperDent", "Open in hyperDENT");

        public string LabelRetry => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_Retry", "Retry");

        public string LabelShowLog => MultiLanguageUtil.TranslateStringID("ProductionCenter_ContextMenuItem_ShowLog", "Show log");

        /// <summary>
        /// Built once on first read. The view shows only statuses accepted by IsInTopList, ordered
        /// by InqueueSorter.
        /// </summary>
        public ListCollectionView ListCollectionViewInqueue
        {
            get
            {
                if (mCollectionViewSourceInqueue == null)
                {
                    mCollectionViewSourceInqueue = new CollectionViewSource
                    {
                        Source = BatchProcessor.BatchItems
                    };

                    ListCollectionView listCollectionView = (ListCollectionView)mCollectionViewSourceInqueue.View;
                    // Both the sorter and the filter are set once here; later code reassigns
                    // either property to itself to force a refresh.
                    listCollectionView.CustomSort = new InqueueSorter();
                    listCollectionView.Filter = o =>
                    {
                        var b = o as BatchItem;
                        return b != null && IsInTopList(b.Status);
                    };
                }

                return (ListCollectionView)mCollectionViewSourceInqueue.View;
            }
        }

        private bool IsInTopList(ProcessingStatus processingStatus)
        {
            // Pending and three blocked statuses belong to the in-queue list; every other status
            // belongs to the output list.
            switch (processingStatus)
            {
                case ProcessingStatus.Pending:
                case ProcessingStatus.FileNotFound:
                case ProcessingStatus.InvalidProductContext:
                case ProcessingStatus.InvalidHyperDentVersion:
                    return true;
            }

            return false;
        }

        public ListCollectionView ListCollectionViewOutput
        {
            get
            {
                if (mCollectionViewSourceOutput == null)
                {
                    mCollectionViewSourceOutput = new CollectionViewSource
                    {
                        Source = BatchProcessor.BatchItems
                    };

                    // Only the output view's currency change is wired to the log window.
                    mCollectionViewSourceOutput.View.CurrentChanged += OnCurrentChanged;

                    ListCollectionView listCollectionView = (ListCollectionView)mCollectionViewSourceOutput.View;
                    listCollectionView.CustomSort = new OutputSorter();
                    listCollectionView.Filter = o =>
                    {
                        var b = o as BatchItem;
                        // Each item appears in exactly one list by status, and the output list is
                        // further narrowed by the selected filter.
                        return b != null && !IsInTopList(b.Status) && IsOutputFilterConditionFulfilled(b);
                    };
                }

                return (ListCollectionView)mCollectionViewSourceOutput.View;
            }
        }

        private bool IsOutputFilterConditionFulfilled(BatchItem batchItem)
        {
            // Index 0 passes every output item; any other index passes only CannotProcess and
            // Failed.
            if (mSelectedFilterIndex == 0)
            {
                return true;
            }

            return batchItem.Status == ProcessingStatus.CannotProcess || batchItem.Status == ProcessingStatus.Failed;
        }

        public int SelectedFilterIndex
        {
            get => mSelectedFilterIndex;
            set
            {
                if (mSelectedFilterIndex != value)
                {
                    mSelectedFilterIndex = value;
                    // Reassigning the filter to itself re-runs it with the new index, and the
                    // choice is then persisted to AppSettings.
                    ListCollectionViewOutput.Filter = ListCollectionViewOutput.Filter;
                    AppSettings.SelectedFilterIndex = value;
                    NotifyPropertyChanged();
                    // SortText depends on the index, so its change is announced too.
                    NotifyPropertyChanged(nameof(SortText));
                }
            }
        }

        /// <summary>
        /// Returns the header of the menu entry at the filter index; any index other than 0 or 1 is
        /// outside the list.
        /// </summary>
        public string SortText => ContextMenuItems[mSelectedFilterIndex].Header;

        public void NotifyFileAddedOrDeleted(FileInfo fileInfo)
        {
            // Matches by full file path, and a file with no batch item is ignored.
            BatchItem batchItem = BatchProcessor.BatchItems.FirstOrDefault(b => b.FilePath == fileInfo.FullName);
            if (batchItem == null)
            {
                return;
            }

            batchItem.CheckForFileNotFound();
        }

        public void RefreshSorting()
        {
            // Both views are re-sorted, then every item's move flags are recomputed.
            ListCollectionViewInqueue.CustomSort = ListCollectionViewInqueue.CustomSort;
            ListCollectionViewOutput.CustomSort = ListCollectionViewOutput.CustomSort;
            SetAllCanExecutes();
        }

        private void RefreshFilter()
        {
            // Current items are saved and restored, since re-filtering can move a view's currency.
            // If an item has left its view, MoveCurrentTo leaves that view without a current item.
            object currentItemInqueue = ListCollectionViewInqueue.CurrentItem;
            ListCollectionViewInqueue.Filter = ListCollectionViewInqueue.Filter;
            ListCollectionViewInqueue.MoveCurrentTo(currentItemInqueue);

            object currentItem = ListCollectionViewOutput.CurrentItem;
            ListCollectionViewOutput.Filter = ListCollectionViewOutput.Filter;
            ListCollectionViewOutput.MoveCurrentTo(currentItem);
            SetAllCanExecutes();
        }

        public void ShowCurrentBatchItemInLogWindow()
        {
            // Anything other than a BatchItem, including no current item, clears CurrentItem to
            // null.
            CurrentItem = ListCollectionViewOutput.CurrentItem as BatchItem;
        }
    }
}
