/*
 * Lists the messages of every part in the current selection, one row per message, each tagged with
 * its part's name. UpdateGrid rebuilds everything from the selection. It unhooks the parts it
 * listened to before, collects the distinct usable parts from the selected objects, adds their
 * messages, and hooks each part's MessagesChanged so that later changes trigger another rebuild.
 * Selection changes and message changes both lead to UpdateGrid. An application-wide part-load
 * event suppresses rebuilding while loading runs, and a single deferred rebuild follows when
 * loading ends. Dispose removes all three kinds of subscription.
 */
using fmInterfaceBase.Components;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using System.Drawing;
using Color = System.Drawing.Color;


namespace fmHyperDent
{
    public class PartMessageDataGridView : MessageDataGridView
    {
        // The underlying ObjectSelection instance
        private ObjectSelection mSelection = null;

        // The parts that the grid modelled the messages of, contains nested parts
        private List<NestedPart> mSelectedParts = null;

        // If update should be suppressed
        bool mIsUpdateSuppressed = false;

        // Whether something changed while update was suppressed
        bool mSomethingChanged = false;

        // disposed
        private bool mHasBeenDisposed = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The selection must not be null, because its Changed event is subscribed here without a
        /// check. The first fill runs before the load and selection events are hooked.
        /// </summary>
        public PartMessageDataGridView(ObjectSelection selection) : base("Part", "Milling_Part", true)
        {
            InitializeComponent();
            
            mSelection = selection;
            mSelectedParts = new List<NestedPart>();
            UpdateGrid();


            // Registers for part-load begin and end notifications. Dispose deregisters a new
            // delegate built from the same method on this instance.
            AppLogic.AppEvents.GetInstance().RegisterPartLoad(new AppLogic.PartLoadHandler(OnPartLoad));

            mSelection.Changed += new ChangedHandler(mSelection_Changed);
        }



        private void mSelection_Changed(object pSender)
        {
            UpdateGrid();
        }

        private void Messages_MessagesChanged(object sender)
        {
            UpdateGrid();
        }

        // When the part is loading, we don't want to be updating the grid. 
        // If loading is over and the grid reports something changed we'll do 
        // and update.
        private void OnPartLoad(bool loadBegins)
        {
            mIsUpdateSuppressed = loadBegins;
            if (!mIsUpdateSuppressed)
            {
                // mSomethingChanged collapses any number of changes made during loading into one
                // rebuild. It is cleared after that rebuild; suppression is already off by then,
                // so UpdateGrid does not set it again.
                if (mSomethingChanged)
                {
                    UpdateGrid();
                    mSomethingChanged = false;
                }
            }
        }

        private void UpdateGrid()
        {
            // Check if the list is initialized.
            if (ObjectListView == null)
                return;

            // While updates are suppressed, the request is only recorded, and OnPartLoad replays
            // it later.
            if (mIsUpdateSuppressed)
            {
                // Remember to update.
                mSomethingChanged = true;
            }
            else
            {
                try
                {

                    // Painting of this control is frozen during the rebuild and released in the
                    // finally block, even after an exception has been shown.
                    fmInterfaceBase.Globals.LockWindowUpdate(Handle);

                    // Unregister and reset the selected parts list.
                    if (mSelectedParts != null && mSelectedParts.Count > 0)
                    {
                        foreach (NestedPart obj in mSelectedParts)
                        {
                            if (obj != null && obj.Messages != null)
                                obj.Messages.MessagesChanged -= new MessagesChangedHandler(Messages_MessagesChanged);
                        }

                        mSelectedParts.Clear();
                    }

                    // Clear the current grid contents.
                    ClearRows();

                    ((BrightIdeasSoftware.ObjectListView)this.ObjectListView).EmptyListMsg = string.Empty;

                    // Put new messages into the grid.
                    object[] accessories = null;
                    // The selected objects may be nested parts or part info entities. A null or
                    // empty selection leaves the grid empty, with the placeholder text blanked
                    // above.
                    if (mSelection != null)
                        accessories = mSelection.GetObjects();
                    if (accessories != null && accessories.Length > 0)
                    {
                        List<MessageItem> addedItems = new List<MessageItem>();

                        List<NestedPart> selectedParts = new List<NestedPart>();
                        bool partSelected = false;

                        foreach (object acc in accessories)
                        {
                            if (acc == null)
                            {
                                continue;
                            }

                            // A PartInfoEntity is mapped to its NestedPart, so the same part can
                            // arrive twice. The Contains check below keeps one entry: selecting
                            // part A together with A's info entity lists A's messages once.
                            NestedPart node = acc as NestedPart;
                            if (node == null)
                            {
                                PartInfoEntity info = acc as PartInfoEntity;

                                if (info != null)
                                {
                                    node = info.NestedPart;
                                }
                            }

                            // Deleted parts, and parts without a Part or Messages object, are
                            // skipped and do not count as a selected part.
                            if (node != null && node.Part != null && node.Messages != null && !node.IsDeleted())
                            {
                                partSelected = true;

                                if (!selectedParts.Contains(node))
                                {
                                    selectedParts.Add(node);
                                }
                            }
                        }

                        foreach (NestedPart part in selectedParts)
                        {
                            if (part == null)
                                continue;

                            ObjectMessages msgs = part.Messages;

                            foreach (ObjectMessageItem item in msgs)
                            {
                                if (item == null)
                                    continue;

                                string message = item.Message.GetString();

                                // Each message becomes a black row carrying its severity, its text
                                // and the owning part's name.
                                addedItems.Add(new
                                    MessageItem(item.Severity, message,
                                                part.Part.Name, Color.Black));
                            }

                            // Hooked once per distinct part and recorded in mSelectedParts, so the
                            // next rebuild or Dispose can unhook it.
                            msgs.MessagesChanged +=
                                new MessagesChangedHandler(Messages_MessagesChanged);

                            if (mSelectedParts == null)
                                mSelectedParts = new List<NestedPart>();

                            mSelectedParts.Add(part);
                        }

                        // All rows are added in a single AddObjects call.
                        if (addedItems != null && addedItems.Count > 0)
                        {
                            ((BrightIdeasSoftware.ObjectListView)
                                this.ObjectListView).AddObjects(addedItems);
                        }


                        // The no-messages placeholder is set only when at least one usable part
                        // was found.
                        if (partSelected)
                        {
                            ((BrightIdeasSoftware.ObjectListView)
                                this.ObjectListView).EmptyListMsg = MultiLanguageUtil.TranslateStringID(
                                    "Form_Dialog_PartMessages_NoMsg", "No messages to display for selected part.");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during the rebuild is shown to the user in a message box and
                    // not passed on.
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
                }
            }

        }

        #region IDisposable Members
        ~PartMessageDataGridView()
        {
            // Passing false skips unhooking and component disposal; these run only through an
            // explicit Dispose.
            Dispose(false);
        }

        public new void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call unhooks the selection, every recorded part's MessagesChanged and the
        /// part-load handler, and later calls return at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                if (components != null) { components.Dispose(); }

                // Deregister selection changed event.
                if (mSelection != null)
                {
                    mSelection.Changed -= new ChangedHandler(mSelection_Changed);
                }

                // Deregister any Message.Changed events from the selected parts.
                if (mSelectedParts != null && mSelectedParts.Count > 0)
                {
                    foreach (NestedPart part in mSelectedParts)
                    {
                        if (part != null && part.Messages != null)
                            part.Messages.MessagesChanged -= new MessagesChangedHandler(Messages_MessagesChanged);
                    }

                    mSelectedParts.Clear();
                }

                // Release in App Event for Parts Load
                AppLogic.AppEvents.GetInstance().DeregisterPartLoad(new AppLogic.PartLoadHandler(OnPartLoad));
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
        #endregion "Dispose Pattern"

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
