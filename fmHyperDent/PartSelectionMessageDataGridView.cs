/*
 * Shows the messages of the selected parts, filtered by a severity threshold fixed at
 * construction, and records whether any error row was inserted. UpdateGrid clears the rows and
 * unhooks the parts it listened to before. It then inserts the qualifying messages of each
 * NestedPart in the selection and hooks that part's MessagesChanged. Added, removed and cleared
 * selection events, message changes, and the control becoming visible all trigger that rebuild.
 * Events are hooked only when the constructor receives a non-null selection.
 */
using fmInterfaceBase.Components;
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;



namespace fmHyperDent
{
    public class PartSelectionMessageDataGridView : MessageDataGridView
    {
        // The underlying ObjectSelection (parts only) instance.
        private ObjectSelection mSelection = null;

        // The grid selection message type.
        private MessageSeverity mMessageType = MessageSeverity.kMessageWarning;

        // The parts that the grid modelled the messages of.
        private List<NestedPart> mPartSelection = new List<NestedPart>();


        // Signal that the grid contained one or more error messages.
        private bool mContainsErrors = false;

        // disposed
        private bool mHasBeenDisposed = false;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// With a null selection the grid stays empty, no event is hooked (including
        /// VisibleChanged), and the threshold keeps its warning default.
        /// </summary>
        public PartSelectionMessageDataGridView(ObjectSelection selection,
                                                MessageSeverity messageType)
            : base("Part", "Milling_Part", true)
        {
            InitializeComponent();

            if (selection != null)
            {
                mSelection = selection;
                mMessageType = messageType;

                UpdateGrid();


                mSelection.ObjectAdded += new ObjectAddedHandler(mSelection_ObjectAdded);
                mSelection.ObjectRemoved += new ObjectRemovedHandler(mSelection_ObjectRemoved);
                mSelection.Cleared += new ClearedHandler(mSelection_Cleared);

                // Update the grid contents when it becomes visible (when its tab is clicked).
                this.VisibleChanged += new EventHandler(PartSelectionMessageDataGridView_VisibleChanged);
            }
        }

        private void PartSelectionMessageDataGridView_VisibleChanged(object sender, EventArgs e)
        {
            // Rebuilds each time the control becomes visible; hiding it changes nothing.
            if (this.Visible)
                UpdateGrid();
        }

        // Return if there are any (known) messages to show.
        public bool MessagesToShow
        {
            get
            {
                // True when the list view holds at least one row after the last rebuild.
                return
                    ((BrightIdeasSoftware.ObjectListView)
                     this.ObjectListView).GetItemCount() > 0;
            }
        }

        public bool ContainsErrorMessages
        {
            // The backing field is only ever set to true, so once any error row has been inserted
            // this stays true, even after the selection changes.
            get { return mContainsErrors; }
        }

        private void mSelection_ObjectAdded(object sender, object obj)
        {
            UpdateGrid();
        }

        private void mSelection_ObjectRemoved(object sender, object obj)
        {
            UpdateGrid();
        }

        private void mSelection_Cleared(object sender)
        {
            UpdateGrid();
        }

        private void Messages_MessagesChanged(object sender)
        {
            UpdateGrid();
        }

        private void UpdateGrid()
        {
            // Clear the current grid contents.
            ClearRows();

            // Unregister the selected parts list.
            if (mPartSelection != null && mPartSelection.Count > 0)
            {
                // Parts are added to the list only when their Messages is non-null, so it is
                // dereferenced here without a check.
                foreach (NestedPart part in mPartSelection)
                    part.Messages.MessagesChanged -= new MessagesChangedHandler(Messages_MessagesChanged);

                mPartSelection.Clear();
            }

            // Stop here if there is no selection.
            if (mSelection == null)
                return;

            // Retrieve the objects selection and assume parts only.
            object[] objects =
                mSelection.GetObjects();

            // Selected objects that are not a NestedPart, or whose Messages is null, are skipped;
            // a selection of only such objects leaves the grid empty.
            if (objects != null && objects.Length > 0)
            {
                foreach (object obj in objects)
                {
                    NestedPart part =
                        obj as NestedPart;

                    if (part != null && part.Messages != null)
                    {
                        mPartSelection.Add(part);

                        // Insert the messages of this part.
                        foreach (ObjectMessageItem item in part.Messages)
                        {
                            // A message is inserted only when its severity is error, warning or OK
                            // and mMessageType compares less than or equal to that severity by the
                            // enum's underlying values. Messages of any other severity are
                            // dropped.
                            string message =
                                item.Message.GetString();

                            // Only show messages at or above the grid's message type.
                            if (item.Severity == MessageSeverity.kMessageError &&
                                mMessageType <= MessageSeverity.kMessageError)
                            {
                                base.InsertMessage(MessageSeverity.kMessageError, message, part.Part.Name);
                                // Marks the grid as having shown an error, which
                                // ContainsErrorMessages reports.
                                mContainsErrors = true;

                            }
                            else if (item.Severity == MessageSeverity.kMessageWarning &&
                                    mMessageType <= MessageSeverity.kMessageWarning)

                                base.InsertMessage(MessageSeverity.kMessageWarning, message, part.Part.Name);


                            else if (item.Severity == MessageSeverity.kMessageOK &&
                                     mMessageType <= MessageSeverity.kMessageOK)

                                base.InsertMessage(MessageSeverity.kMessageOK, message, part.Part.Name);
                             
                        }

                        // Register for further changes.
                        part.Messages.MessagesChanged +=
                            new MessagesChangedHandler(Messages_MessagesChanged);
                    }
                }
            }
        }

        #region IDisposable Members
        ~PartSelectionMessageDataGridView()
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
        /// The first call unhooks the three selection events and each recorded part's
        /// MessagesChanged, and later calls return at once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                if (components != null) { components.Dispose(); }

                if (mSelection != null)
                {
                    mSelection.ObjectAdded -= new ObjectAddedHandler(mSelection_ObjectAdded);
                    mSelection.ObjectRemoved -= new ObjectRemovedHandler(mSelection_ObjectRemoved);
                    mSelection.Cleared -= new ClearedHandler(mSelection_Cleared);
                }

                if (mPartSelection != null && mPartSelection.Count > 0)
                {
                    foreach (NestedPart part in mPartSelection)
                    {
                        if (part != null && part.Messages != null)
                        {
                            part.Messages.MessagesChanged -= new MessagesChangedHandler(Messages_MessagesChanged);
                        }
                    }

                    mPartSelection.Clear();
                }
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
        #endregion "Dispose Pattern"

        /// <summary>
        /// Creates the component container and sets font-based scaling; the constructor calls it
        /// before any grid update.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
