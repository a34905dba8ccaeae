/*
 * Detects screw channels by clicking on a part. PreExecute pushes the handlers and freezes the
 * selection. Execute attaches a ScrewChannelDrawControl. A left click goes through DetectAt, which
 * compares the part's channel list before and after the control's AddPoint call to find a new
 * channel. Found, stepped-to and filtered channels all pass through SetSelectedScrewChannels. It
 * lifts the selection freeze for a moment, writes the channels into the selection and raises
 * ScrewChannelSelectionChangedEvent. PostExecute pops the handlers and restores the selection
 * state saved in PreExecute.
 */
using System;
using System.Collections.Generic;

using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Finds the interface geometry (screw channel) of a part where the user clicks on the part,
    /// and steps through or selects the part's screw channels for the feature detection panel.
    /// </summary>
    public class FindInterfaceGeo : Move {
        public delegate void ScrewChannelSelectionChangedEventHandler(List<ScrewChannel> screwChannels);
        /// <summary>
        /// Raised on every selection change made through SetSelectedScrewChannels, also with an
        /// empty list.
        /// </summary>
        public event ScrewChannelSelectionChangedEventHandler ScrewChannelSelectionChangedEvent;

        protected const uint SelSize = 5;

        protected NestedPart mPart;
        /// <summary>
        /// Always the first entry of mSelectedScrewChannels, or null when that list is empty.
        /// Navigation steps from it.
        /// </summary>
        protected ScrewChannel mSelectedScrewChannel;
        protected List<ScrewChannel> mSelectedScrewChannels = new List<ScrewChannel>();
        /// <summary>
        /// The selection's DisableChanges value before PreExecute, restored in PostExecute.
        /// </summary>
        protected bool mSelectionChangesDisabled;
        protected ScrewChannelDrawControl mDrawControl;

        private static LocString mLabel;

        /// <summary>
        /// A given channel starts as the selected one. A null part gives empty channel lists, and
        /// every click then fails.
        /// </summary>
        public FindInterfaceGeo(NestedPart part, ScrewChannel screwChannel, ScrewChannelType channelType) {
            mPart = part;
            mSelectedScrewChannel = screwChannel;
            if(screwChannel != null)
                mSelectedScrewChannels.Add(screwChannel);
            ChannelType = channelType;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_FindInterfaceGeo_MainMessage", "Click into the interface geometry of the part.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_FindInterfaceGeo_Error", "No interface geometry found at this position.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_FindInterfaceGeo_Success", "Interface geometry found.");
        }

        public ScrewChannelType ChannelType { get; private set; }

        public ScrewChannel CurrentSelectedScrewChannel {
            get { return mSelectedScrewChannel; }
        }

        public static LocString GetLabel(CommandContext cc) {
            if(mLabel == null)
                mLabel = new LocString("Command_FindInterfaceGeo_Label", "Find interface geometry");
            return mLabel;
        }

        /// <summary>
        /// Always true, so PreExecute never fails on this check.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc) {
            return true;
        }

        public override bool PreExecute(CommandContext cc) {
            if(!CanBeExecuted(cc)) return false;
            mCc = cc;

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // The selection is frozen and its events muted while the command runs. Only this class
            // writes to it, by lifting the freeze briefly.
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            mCc.Selection.EnableSelectionChangedEvent = false;
            mCc.Selection.DisableChanges = true;
            return true;
        }

        public override bool Execute(CommandContext cc) {
            // A new draw control is made for each Execute. DetectAt makes one itself if Execute
            // did not run.
            mDrawControl = new ScrewChannelDrawControl();
            mDrawControl.AttachToScene();
            InsertInformation(commandMessage.UserInteractionMessage);
            return true;
        }

        public override void PostExecute(CommandContext cc) {
            ReleaseDrawControl();
            if(mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;
            if(mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;
            if(mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;
            // DisableChanges is restored to its saved value, but selection events are turned back
            // on regardless of their earlier state.
            if(mCc != null && mCc.Selection != null) {
                mCc.Selection.DisableChanges = mSelectionChangesDisabled;
                mCc.Selection.EnableSelectionChangedEvent = true;
            }
        }

        protected void ReleaseDrawControl() {
            if(mDrawControl != null) {
                mDrawControl.DetachFromScene();
                mDrawControl.Dispose();
            }
            mDrawControl = null;
        }

        /// <summary>
        /// The screw channels of the part that this command finds: the implant interfaces, else all.
        /// </summary>
        protected ScrewChannel[] GetPartScrewChannels() {
            // Never returns null. Example: a part with no implant interfaces and two screw
            // channels returns those two channels.
            if(mPart == null || mPart.Part == null)
                return new ScrewChannel[0];
            ScrewChannel[] channels = mPart.Part.GetImplantInterfaces();
            if(channels == null || channels.Length == 0)
                channels = mPart.Part.GetAllScrewChannels();
            return channels ?? new ScrewChannel[0];
        }

        #region Mouse & Key handling
        public override void MouseMove(object sender, MouseEventArgs e) {
            if(mCc != null && mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);
        }

        /// <summary>
        /// A left click hands the position to the kernel's detection (DetectAt); the message tells
        /// whether something was found there.
        /// </summary>
        public override void LMouseDown(object sender, MouseButtonEventArgs e) {
            // Only the left button detects; other buttons go to the controller.
            if(e.ChangedButton != MouseButtons.Left) {
                if(mCc.Controller != null) mCc.Controller.MouseDown(sender, e);
                return;
            }
            // Without a part the kernel is not called and the error message is shown.
            bool found = mPart != null && mPart.Part != null && DetectAt((uint)e.Position.X, (uint)e.Position.Y);
            commandMessage.MessageType = found ? CommandMessage.MessageTypeEnum.Success : CommandMessage.MessageTypeEnum.Error;
            InsertInformation(found ? commandMessage.SuccessMessage : commandMessage.ErrorMessage);
        }

        /// <summary>
        /// Screw channel detection at the window position: a channel the part did not hold before
        /// the kernel call becomes the selected one.
        /// </summary>
        protected virtual bool DetectAt(uint x, uint y) {
            if(mDrawControl == null) {
                mDrawControl = new ScrewChannelDrawControl();
                mDrawControl.AttachToScene();
            }
            // Snapshot of the channels before the kernel call; a channel counts as new if the
            // snapshot does not contain it.
            List<ScrewChannel> before = new List<ScrewChannel>(GetPartScrewChannels());
            mDrawControl.AddPoint(x, y, SelSize);
            ScrewChannel found = null;
            foreach(ScrewChannel sc in GetPartScrewChannels()) {
                // If several channels appear at once, the last one in the part's order wins.
                if(sc != null && !before.Contains(sc))
                    found = sc;
            }
            // Nothing new at that spot: the control is reinitialised and the click reports
            // failure.
            if(found == null) {
                mDrawControl.ReInit();
                return false;
            }
            // The settings hook runs before selecting, so listeners of the selection event already
            // see the configured channel.
            OnScrewChannelFound(found);
            SelectScrewChannel(found);
            return true;
        }

        /// <summary>
        /// Gives a newly found channel the command's detection settings.
        /// </summary>
        protected virtual void OnScrewChannelFound(ScrewChannel screwChannel) {
        }
        #endregion

        #region Screw channel selection
        /// <summary>
        /// Makes the channels the selected ones, shows them in the selection and tells the panel.
        /// </summary>
        protected void SetSelectedScrewChannels(List<ScrewChannel> channels) {
            // The list itself is kept, not copied. The callers in this class always pass a newly
            // built list.
            mSelectedScrewChannels = channels;
            mSelectedScrewChannel = channels.Count > 0 ? channels[0] : null;
            if(mCc != null && mCc.Selection != null) {
                // PreExecute froze the selection, so changes are allowed only for this update and
                // the previous state is put back.
                bool disabled = mCc.Selection.DisableChanges;
                mCc.Selection.DisableChanges = false;
                mCc.Selection.Clear();
                foreach(ScrewChannel sc in channels)
                    mCc.Selection.Add(sc);
                mCc.Selection.DisableChanges = disabled;
            }
            ScrewChannelSelectionChangedEvent?.Invoke(channels);
        }

        public virtual void SelectScrewChannel(ScrewChannel screwChannel) {
            List<ScrewChannel> channels = new List<ScrewChannel>();
            if(screwChannel != null)
                channels.Add(screwChannel);
            SetSelectedScrewChannels(channels);
        }

        /// <summary>
        /// Steps to the next (or previous) screw channel of the part, wrapping around at the ends.
        /// </summary>
        public void NavigateScrewChannelSelection(bool forward) {
            ScrewChannel[] channels = GetPartScrewChannels();
            if(channels.Length == 0)
                return;
            // Adding Length - 1 instead of subtracting 1 keeps the index non-negative. With 3
            // channels, forward from index 2 gives (2 + 1) % 3 = 0, and backward from 0 gives (0 +
            // 2) % 3 = 2. A selected channel that is not in the list starts at the first or the
            // last one.
            int index = mSelectedScrewChannel != null ? Array.IndexOf(channels, mSelectedScrewChannel) : -1;
            if(index < 0)
                index = forward ? 0 : channels.Length - 1;
            else
                index = (index + (forward ? 1 : channels.Length - 1)) % channels.Length;
            SelectScrewChannel(channels[index]);
        }

        public void SelectAllScrewChannels() {
            SetSelectedScrewChannels(new List<ScrewChannel>(GetPartScrewChannels()));
        }

        /// <summary>
        /// Selects the channels whose name (NameHint and the additional hints, one a line) is the
        /// identifier.
        /// </summary>
        public void SelectAllScrewChannels(string identifier) {
            List<ScrewChannel> channels = new List<ScrewChannel>();
            foreach(ScrewChannel sc in GetPartScrewChannels()) {
                if(sc == null) continue;
                List<string> names = new List<string>();
                if(!string.IsNullOrEmpty(sc.NameHint)) names.Add(sc.NameHint);
                if(sc.AdditionalNameHints != null)
                    foreach(string name in sc.AdditionalNameHints)
                        if(!string.IsNullOrEmpty(name)) names.Add(name);
                // An exact match of the whole joined string: NameHint "A" with the additional hint
                // "B" matches only "A\nB". A channel without hints joins to "", so it matches only
                // an empty identifier.
                if(string.Join("\n", names) == identifier)
                    channels.Add(sc);
            }
            SetSelectedScrewChannels(channels);
        }

        /// <summary>
        /// Forgets the channels found so far, so the next click detects afresh.
        /// </summary>
        public void ClearCache() {
            // Resets the draw control's state; it does nothing before a control exists.
            if(mDrawControl != null)
                mDrawControl.ReInit();
        }

        /// <summary>
        /// Puts the part back as the only selected object (forced, or while channels are selected).
        /// </summary>
        public bool ResetPartSelection(bool force) {
            if(mCc == null || mCc.Selection == null)
                return false;
            // Without force it acts only while a screw channel is selected.
            if(!force && !mCc.IsAtLeastOneObjectSelected<ScrewChannel>())
                return false;
            bool disabled = mCc.Selection.DisableChanges;
            mCc.Selection.DisableChanges = false;
            mCc.Selection.Clear();
            // With no part the selection is left empty, and true is still returned.
            if(mPart != null)
                mCc.Selection.Add(mPart);
            mCc.Selection.DisableChanges = disabled;
            return true;
        }
        #endregion

        protected override void Dispose(bool disposing) {
            // Releases the draw control also when the command is disposed without PostExecute.
            if(disposing)
                ReleaseDrawControl();
            base.Dispose(disposing);
        }
    }
}
