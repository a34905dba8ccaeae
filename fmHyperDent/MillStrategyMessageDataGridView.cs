/*
 * Shows the messages attached to the milling strategies of a list of profiles in a message grid,
 * one row per message tagged with its profile's name. Setting Profiles detaches the change
 * handlers from the previously bound strategies, rebuilds the grid, then subscribes to each
 * resolved strategy's MessagesChanged event and records it in a profile-to-strategy map. Any
 * message change on a bound strategy rebuilds the whole grid. Strategies are looked up through a
 * buffer object, which the constructor creates when none is passed. Disposal removes the handlers
 * again.
 */
using fmHyperDent.Settings.Panels;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using Sylenix.Dental;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


namespace fmHyperDent
{
    public class MillStrategyMessageDataGridView : MessageDataGridView
    {
        #region Member fields
        /// <summary>
        /// Source of the strategy for each profile; the constructor guarantees it is not null.
        /// </summary>
        MillStrategyObjBuffer mMillStrategyObjBuffer = null;
        /// <summary>
        /// Holds only the strategies whose MessagesChanged handler was attached, so the setter can
        /// detach exactly those before rebinding.
        /// </summary>
        Dictionary<MillStrategyProfile, MillStrategy> mStrategyMap = null;
        List<MillStrategyProfile> mProfiles = null;
        /// <summary>
        /// Makes Dispose(bool) run its cleanup at most once.
        /// </summary>
        bool mHasBeenDisposed = false;
        private System.ComponentModel.IContainer components = null;
        #endregion


        /// <summary>
        /// Initializes a new instance of the MillStrategyMessageDataGridView class.
        /// </summary>
        public MillStrategyMessageDataGridView(MillStrategyObjBuffer millStrategyObjBuffer) :
            base(/* report header */"Milling strategy", "Milling_MillStrategy",
                 /* summary is optional */true)
        {
            mMillStrategyObjBuffer = millStrategyObjBuffer;
            // A null buffer argument is replaced with a fresh buffer, so later lookups need no
            // null checks.
            if (mMillStrategyObjBuffer is null)
            {
                mMillStrategyObjBuffer = new MillStrategyObjBuffer();
            }


            InitializeComponent();

            this.ObjectListView.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_Messages_NoMsg", "No messages");


            // Profiles is still null here, so this only clears the rows and leaves the empty-list
            // message showing.
            UpdateGrid();
        }

        public List<MillStrategyProfile> Profiles
        {
            get
            {
                return mProfiles;
            }
            set
            {
                // Remove messages change handlers

                if (mStrategyMap != null)
                {
                    // Handlers must come off before the map is cleared; otherwise the old
                    // strategies would keep rebuilding this grid when their messages change.
                    foreach (MillStrategy millStrategy in mStrategyMap.Values)
                    {
                        if (millStrategy == null)
                        {
                            continue;
                        }
                        millStrategy.Messages.MessagesChanged -= OnMessagesChanged;
                    }
                }


                // Clear the previous binding
                if (mStrategyMap is null)
                {
                    mStrategyMap = new Dictionary<MillStrategyProfile, MillStrategy>();
                }
                else
                {
                    mStrategyMap.Clear();
                }


                mProfiles = value;

                // The grid is rebuilt before the handlers are attached; UpdateGrid resolves
                // strategies from the buffer itself and does not read the map.
                UpdateGrid();

                // Add messages change handlers

                if (mProfiles != null)
                {
                    foreach (var profile in mProfiles)
                    {
                        // Try and find an existing milling strategy.
                        // This method avoids post-process tuning parameters being changed without notification.
                        MillStrategy millStrategy =
                            this.mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);

                        if (millStrategy == null)
                        {
                            continue;
                        }
                        millStrategy.Messages.MessagesChanged += OnMessagesChanged;
                        // A profile listed twice with a non-null strategy makes Dictionary.Add
                        // throw, after its handler has already been attached.
                        mStrategyMap.Add(profile, millStrategy);
                    }
                }
            }
        }

        /// <summary>
        /// The sender is ignored; every change triggers a full rebuild over all profiles.
        /// </summary>
        private void OnMessagesChanged(object sender)
        {
            UpdateGrid();
        }

        private void UpdateGrid()
        {
            // Guards calls that arrive before the base list view exists.
            if (this.ObjectListView is null)
                return;

            try
            {
                // Painting of this control is locked while rows are rebuilt, and the finally block
                // unlocks it with IntPtr.Zero even if the rebuild throws.
                Globals.LockWindowUpdate(this.Handle);

                // Rows are always cleared first, so null or empty Profiles leaves an empty grid.
                this.ClearRows();

                if (Profiles != null && Profiles.Count > 0)
                {
                    List<MessageItem> messageItems = new List<MessageItem>();

                    foreach (var profile in Profiles)
                    {
                        if (profile == null)
                            continue;

                        MillStrategy millStrategy = mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);

                        if (millStrategy == null)
                        {
                            continue;
                        }

                        ObjectMessages messages = millStrategy.Messages;

                        foreach (ObjectMessageItem message in messages)
                        {
                            if (message == null)
                                continue;

                            // Each row carries the message's severity, its text, the profile name
                            // and black colour; a profile "A" with two messages gives two rows
                            // both labelled "A".
                            messageItems.Add(new MessageItem(message.Severity, message.Message.GetString(),
                                profile.Name, System.Drawing.Color.Black));
                        }
                    }

                    if (messageItems != null && messageItems.Count > 0)
                    {
                        ObjectListView.AddObjects(messageItems);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user rather than propagated, since this also runs from
                // event handlers.
                MessageBox.Show(e.Message);
            }
            finally
            {
                Globals.LockWindowUpdate(IntPtr.Zero);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Finalizes this object.
        /// </summary>
        ~MillStrategyMessageDataGridView()
        {
            // The finalizer passes false, so only the base cleanup runs and no event handlers are
            // touched.
            Dispose(false);
        }

        /// <summary>
        /// Releases this object's resources.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            // Tell the CLR to not bother calling the Finilize method
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases this object's resources.
        /// </summary>
        /// <param name="disposing">true if the object is being disposed of.</param>
        protected override void Dispose(bool disposing)
        {
            // A repeated call returns at once, so handlers are not removed twice and base disposal
            // is not repeated.
            if (mHasBeenDisposed)
                return;

            if (disposing)
            {
                if (components != null) components.Dispose();

                if (mProfiles != null)
                {
                    // Strategies are looked up again from the buffer per profile instead of from
                    // the map, then their handlers are removed.
                    foreach (var profile in mProfiles)
                    {
                        // Try and find an existing milling strategy.
                        // This method avoids post-process tuning parameters being changed without notification.
                        MillStrategy millStrategy =
                            this.mMillStrategyObjBuffer.GetMillingStrategyForAssign(profile);

                        if (millStrategy == null)
                        {
                            continue;
                        }
                        millStrategy.Messages.MessagesChanged -= OnMessagesChanged;
                    }
                }
            }
            mHasBeenDisposed = true;
            // The flag is set before base disposal, so a re-entrant Dispose call from the base
            // returns early.
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        #endregion
    }


}
