/*
 * Runs interactive bar editing on a nested part for an owning command. onPreExecute picks the
 * part, pushes mouse and key handlers onto the context's navigation stack, and creates a
 * BarSetControl attached to the scene with the stored geometry settings. Hover, drag and click
 * positions then flow to that control. Input it does not claim is forwarded to the context's
 * controller. Mouse-up handlers are pushed only when a press starts a gesture and are popped on
 * release. onPostExecute restores the selection settings, disposes the control and pops every
 * handler still recorded. The command can end itself through the supplied callback.
 */
using System;
using Sylenix;
using Sylenix.Utils;
using fmInterfaceBase.Managed;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Commands;
using Sylenix.Geometry;
using Sylenix.Dental;
using Sylenix.Scene;
using fmGraphics;


namespace fmHyperDent.Commands {

    internal class BarProcessing {
        /// <summary>
        /// A non-null handler field means that handler is currently on the navigation stack;
        /// onPostExecute pops one entry for each non-null field.
        /// </summary>
        public KeyEventHandler  mKeyDownHandler=null;
        public KeyEventHandler  mKeyUpHandler=null;

        public MouseEventHandler mMouseMoveHandler=null;
        public MouseButtonEventHandler mMouseLMouseDownHandler=null;
        public MouseButtonEventHandler mMouseLMouseUpHandler=null;
        public MouseButtonEventHandler mMouseMMouseUpHandler=null;
        public MouseButtonEventHandler mMouseRMouseUpHandler=null;

        public MouseButtonEventHandler mMouseDblClickHandler=null;

        public BarSetControl mBarSetControl=null;
        public PartDrawControl mPartDrawControl=null;
        public NestedPart mPart = null;
        /// <summary>
        /// Holds the selection's DisableChanges value from before editing so onPostExecute can
        /// restore it.
        /// </summary>
        protected bool mSelectionChangesDisabled = false;
        /// <summary>
        /// Set only at the end of a successful onPreExecute; every input handler dereferences it.
        /// </summary>
        protected CommandContext mCc=null;
        protected FireCommandEndedHandler fireCommandEnded_ = null;
        protected GetNestedPartHandler getNestedPart_=null;
        protected bool mHasBeenDisposed = false;
        /// <summary>
        /// When mEndCommandItself is also set, a mouse release that changed nothing ends the
        /// command.
        /// </summary>
        protected bool mEndCommandIfNotUpdated = false;
        /// <summary>
        /// Allows this object to call fireCommandEnded_ on a no-change release or on Escape/Enter.
        /// </summary>
        protected bool mEndCommandItself = false;
        /// <summary>
        /// Gates both hover feedback for adding and the AddPoint call on left release.
        /// </summary>
        private bool mAddBarAllowed = false;
        /// <summary>
        /// Geometry defaults (mm, angle in rad) are kept here so values set before the control
        /// exists are copied into it by onPreExecute.
        /// </summary>
        private double radius_ = 1.0;  //mm
        private double width_ = 1.5;   //mm
        private double height_ = 0.5;  //mm
        private double angle_ = 0.2;  //rad
        private double coneHeight_ = 0.4;  //mm
        private double intrusionDistance_ = 0.6;  //mm
        private BarProfileType profileType_ = BarProfileType.OMEGA;
        private BarEndsType endsType_ = BarEndsType.INTERSECTION_SCREW_CHANNEL;

        /// <summary>
        /// A null getter falls back to NestedPartDefaultGetter, which takes the first selected
        /// NestedPart.
        /// </summary>
        public BarProcessing(FireCommandEndedHandler fireCommandEnded
                            ,GetNestedPartHandler getNestedPart
                            ,bool endIfNotUpdated
                            , bool endItself) {

            mEndCommandIfNotUpdated = endIfNotUpdated;
            mEndCommandItself = endItself;
            fireCommandEnded_ = fireCommandEnded;

            if (null != getNestedPart) {
                getNestedPart_ = getNestedPart;
            } else {
                getNestedPart_ = new GetNestedPartHandler(NestedPartDefaultGetter);
            }
        }


        public bool AddBarAllowed {
            get => mAddBarAllowed;
            set => mAddBarAllowed = value;
        }

        public void doDetachFromScene() {
            if (null != mBarSetControl) mBarSetControl.DetachFromScene();
        }

        /// <summary>
        /// Detaches and disposes the control, then clears the field, so a second call does nothing.
        /// </summary>
        public void doSwitchControl() {
            if (null != mBarSetControl) {
                mBarSetControl.DetachFromScene();
                mBarSetControl.Dispose();
                mBarSetControl = null;
            }
        }

        /// <summary>
        /// Disposes the previously held draw control before taking the new one.
        /// </summary>
        public void doSetPartDrawControl(PartDrawControl partDrawControl) {
            if (null != mPartDrawControl) {
                mPartDrawControl.Dispose();
            }
            mPartDrawControl = partDrawControl;
        }

        /// <summary>
        /// Returns false before pushing any handler when the context, the scene or the part is
        /// missing, so onPostExecute then has nothing to pop.
        /// </summary>
        public bool onPreExecute(CommandContext cc) {
            if ((null == cc) || (null == cc.Scene)) {
                return false;
            }

            mPart = getNestedPart_(cc);
            if (null == mPart) {
                return false;
            }

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            mKeyUpHandler = new KeyEventHandler(KeyUp);
            cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

            // enter bar building mode

            mBarSetControl = new BarSetControl(mPart, cc.Scene);
            mBarSetControl.AttachToScene();

            // Copies the stored settings so changes made through the accessors before this call
            // take effect.
            mBarSetControl.Radius = radius_;
            mBarSetControl.Width = width_;
            mBarSetControl.Height = height_;
            mBarSetControl.Angle = angle_;
            mBarSetControl.ConeHeight = coneHeight_;
            mBarSetControl.IntrusionDistance = intrusionDistance_;
            mBarSetControl.ProfileType = profileType_;
            mBarSetControl.EndsType = endsType_;

            // During editing, selection-changed events are suppressed and changes are allowed;
            // onPostExecute reverses both.
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            cc.Selection.EnableSelectionChangedEvent = false;
            cc.Selection.DisableChanges=false;

            this.mCc=cc;

            return true;
        }

        public void onPostExecute(CommandContext cc) {

            // Restores the saved DisableChanges value and turns selection-changed events back on.
            cc.Selection.DisableChanges = mSelectionChangesDisabled;
            cc.Selection.EnableSelectionChangedEvent = true;

            doSwitchControl();

            // Each pop removes the top handler of its kind, so a pop happens only for a handler
            // this object pushed and still records.
            if (null != mMouseMoveHandler) {
                cc.NavigationStack.PopMouseMoveHandler();
                mMouseMoveHandler = null;
            }

            if (null != mMouseLMouseDownHandler) {
                cc.NavigationStack.PopMouseDownHandler();
                mMouseLMouseDownHandler = null;
            }

            // The three mouse-up fields share the mouse-up stack, so each one still set costs one
            // pop.
            if (null != mMouseLMouseUpHandler) {
                cc.NavigationStack.PopMouseUpHandler();
                mMouseLMouseUpHandler = null;
            }

            if (null != mMouseMMouseUpHandler) {
                cc.NavigationStack.PopMouseUpHandler();
                mMouseMMouseUpHandler = null;
            }

            if (null != mMouseRMouseUpHandler) {
                cc.NavigationStack.PopMouseUpHandler();
                mMouseRMouseUpHandler = null;
            }

            if (null != mKeyDownHandler) {
                cc.NavigationStack.PopKeyDownHandler();
                mKeyDownHandler = null;
            }

            if (null != mKeyUpHandler) {
                cc.NavigationStack.PopKeyUpHandler();
                mKeyUpHandler = null;
            }

            if (null != mMouseDblClickHandler) {
                cc.NavigationStack.PopMouseDoubleClickHandler();
                mMouseDblClickHandler = null;
            }
        }

        /// <summary>
        /// With no button pressed, the control gets a hover update that respects AddBarAllowed.
        /// With only the left button pressed, it drags. Other button states are ignored.
        /// </summary>
        public void MouseMove(object sender, MouseEventArgs e) {
            if (null != mBarSetControl) {
                if (e.CheckAllButtonStates(fmInterfaceBase.Interaction.Base.MouseButtonStates.Released)) {
                    mBarSetControl.Hover((uint)(e.Position.X),
                                         (uint)(e.Position.Y), mAddBarAllowed);
                } else if (e.LeftButton == fmInterfaceBase.Interaction.Base.MouseButtonStates.Pressed) {
                    mBarSetControl.OnMouseMove((uint)(e.Position.X), (uint)(e.Position.Y));

                }
            }
        }

        /// <summary>
        /// Middle press: resets a started bar, or claims the press when over a point or
        /// manipulator. Right press: pushes a mouse-up handler but still forwards to the
        /// controller. Left press: starts a point move only on a single click; double clicks do
        /// nothing.
        /// </summary>
        public void LMouseDown(object sender, MouseButtonEventArgs e) {
            if (e.ChangedButton != fmInterfaceBase.Interaction.Base.MouseButtons.Left) {
                bool bRet = false;
                if (null != mBarSetControl) {
                    if (e.ChangedButton == fmInterfaceBase.Interaction.Base.MouseButtons.Middle) {
                        if (mBarSetControl.IsStarted()) {
                            mBarSetControl.Reset();
                            bRet = true;
                        } else {
                            if (mBarSetControl.IsOverPoint() || mBarSetControl.IsOverManipulator()) {
                                bRet = true;
                            }
                        }
                        if (bRet) {
                            // Pushed only when the press was claimed, so LMouseUp pops only what
                            // was pushed here.
                            mMouseMMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                            mCc.NavigationStack.PushMouseUpHandler(mMouseMMouseUpHandler);
                        }
                    } else {
                        mMouseRMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                        mCc.NavigationStack.PushMouseUpHandler(mMouseRMouseUpHandler);
                    }
                }
                // Unclaimed presses, including every right press and any press with no control, go
                // to the controller.
                if (!bRet) {
                    if (null != mCc.Controller) {
                        mCc.Controller.MouseDown(sender, e);
                    }
                }

            } else {

                if (e.Clicks == 1) {
                    if (null != mBarSetControl) {
                        uint x = (uint)(e.Position.X);
                        uint y = (uint)(e.Position.Y);
                        mBarSetControl.StartMovePoint(x, y);
                    }
                    mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                    mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                }
            }
        }

        /// <summary>
        /// The release result decides whether the command ends. Middle release removes a point or
        /// finishes a move. Right release is always treated as a change and is forwarded. Left
        /// release adds a point when allowed, or else finishes a move.
        /// </summary>
        public void LMouseUp(object sender, MouseButtonEventArgs e) {
            bool bChanged = false;

            if (e.ChangedButton != fmInterfaceBase.Interaction.Base.MouseButtons.Left) {
                if (e.ChangedButton == fmInterfaceBase.Interaction.Base.MouseButtons.Middle) {
                    if (null != mMouseMMouseUpHandler) {
                        this.mCc.NavigationStack.PopMouseUpHandler();
                        mMouseMMouseUpHandler = null;
                    }
                    try {
                        uint x = (uint)(e.Position.X);
                        uint y = (uint)(e.Position.Y);

                        // Short-circuit: ReleaseMovePoint runs only when RemovePoint removed
                        // nothing. An exception is swallowed and leaves bChanged false.
                        bChanged = mBarSetControl.RemovePoint(x, y) || mBarSetControl.ReleaseMovePoint();

                    } catch (Exception) {
                    }

                } else {
                    if (e.ChangedButton == fmInterfaceBase.Interaction.Base.MouseButtons.Right) {
                        if (null != mMouseRMouseUpHandler) {
                            this.mCc.NavigationStack.PopMouseUpHandler();
                            mMouseRMouseUpHandler = null;
                        }
                        // A right release counts as a change, so it never ends the command.
                        bChanged = true;
                    }

                    if (null != mCc.Controller) {
                        mCc.Controller.MouseUp(sender, e);
                    }
                }
            } else {
                if (null != mMouseLMouseUpHandler) {
                    this.mCc.NavigationStack.PopMouseUpHandler();
                    mMouseLMouseUpHandler = null;
                }

                uint x = (uint)(e.Position.X);
                uint y = (uint)(e.Position.Y);

                if (null != mBarSetControl) {
                    // bChanged is still false here, so AddPoint runs whenever adding is allowed;
                    // if no point was added, ReleaseMovePoint then finishes a drag.
                    if ((!bChanged) && AddBarAllowed) {
                        bChanged = mBarSetControl.AddPoint(x, y);
                    }

                    if (!bChanged) {
                        bChanged = mBarSetControl.ReleaseMovePoint();
                    }
                }
            }
            // Example: adding disabled and no drag in progress, so a left click changes nothing;
            // the control is removed and the end callback fires.
            if (mEndCommandItself) {
                if (mEndCommandIfNotUpdated && (!bChanged)) {
                    doSwitchControl();
                    fireCommandEnded_();
                }
            }
        }

        /// <summary>
        /// Holding Ctrl makes the part transparent until KeyUp. Keys that onKeyStroke does not
        /// consume go on to the controller.
        /// </summary>
        public void KeyDown(object sender, KeyEventArgs e) {
            if (null != mBarSetControl) {
                if (e.Key == fmInterfaceBase.Interaction.Base.Keys.ControlKey) {
                    mBarSetControl.EnablePartTransparency(true);
                }
            }

            if (!onKeyStroke(e.Key, e.Modifiers)) {
                if (null != mCc.Controller) {
                    mCc.Controller.KeyDown(sender, e);
                }
            }
        }

        public void KeyUp(object sender, KeyEventArgs e) {
            if (null != mBarSetControl) {
                if (e.Key == fmInterfaceBase.Interaction.Base.Keys.ControlKey) {
                    mBarSetControl.EnablePartTransparency(false);
                }
            }

            // Key releases are always forwarded, whether or not the key was handled.
            if (null != mCc.Controller) {
                mCc.Controller.KeyUp(sender, e);
            }
        }


        /// <summary>
        /// Returns true when the key is consumed. Backspace resets the current bar. Delete runs
        /// DeleteBar when a bar can be deleted, and both keys are consumed even if nothing
        /// happened.
        /// </summary>
        public bool onKeyStroke(fmInterfaceBase.Interaction.Base.Keys key, ModifierKeys modifiers) {
            if (key == fmInterfaceBase.Interaction.Base.Keys.Back) {
                if (null != mBarSetControl) {
                    mBarSetControl.Reset();
                }

                return true;
            }

            if (key == fmInterfaceBase.Interaction.Base.Keys.Delete) {
                if (null != CommandHandler.GetInstance()) {
                    if (DeleteObject<Bar>.CanBeExecuted(mCc)) {
                        if (CommandHandler.GetInstance().CommandExe(new DeleteBar())) {

                        }
                    }
                }

                return true;
            }

            if ((key == fmInterfaceBase.Interaction.Base.Keys.Escape) || (key == fmInterfaceBase.Interaction.Base.Keys.Enter)) {
                if (mEndCommandItself) {

                    // The callback fires first; Reset runs afterwards only if the control still
                    // exists and a bar was started.
                    fireCommandEnded_();

                    if ((null != mBarSetControl ) && mBarSetControl.IsStarted()) {
                        mBarSetControl.Reset();
                        return true;
                    }

                }
            }
            // Escape or Enter with no bar in progress, or when the command does not end itself,
            // falls through to the controller.
            return false;
        }

        /// <summary>
        /// Runs once; the control is disposed only on the disposing path, but the flag is set
        /// either way.
        /// </summary>
        public void doDispose(bool disposing) {
            if (mHasBeenDisposed)
                return;

            if (disposing) {
                if (null != mBarSetControl) {
                    mBarSetControl.Dispose();
                    mBarSetControl = null;
                }
            }

            mHasBeenDisposed = true;
        }

        protected NestedPart NestedPartDefaultGetter(CommandContext cc) {
            if (null == cc) {
                return null;
            }

            if (cc.Selection.Size >= 1) {
                object[] objects = cc.Selection.GetObjects();
                foreach (object obj in objects) {
                    // Matches the exact runtime type, so objects of types derived from NestedPart
                    // are skipped; an empty selection yields null.
                    if (obj.GetType() == typeof(NestedPart)) {
                        return obj as NestedPart;
                    }
                }
            }
            return null;
        }

        #region accessors
        /// <summary>
        /// Each setter stores the value and, if a control is live, pushes it there immediately.
        /// Values set earlier are applied when onPreExecute creates the control.
        /// </summary>
        public double Radius {
            get => radius_;
            set {
                radius_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.Radius = radius_;
                }
            }
        }

        public double Width {
            get => width_;
            set {
                width_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.Width = width_;
                }
            }
        }

        public double Height {
            get => height_;
            set {
                height_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.Height = height_;
                }
            }
        }

        public double Angle {
            get => angle_;
            set {
                angle_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.Angle = angle_;
                }
            }
        }

        public double ConeHeight {
            get => coneHeight_;
            set {
                coneHeight_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.ConeHeight = coneHeight_;
                }
            }
        }

        public double IntrusionDistance {
            get => intrusionDistance_;
            set {
                intrusionDistance_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.IntrusionDistance = intrusionDistance_;
                }
            }
        }

        public BarProfileType ProfileType {
            get => profileType_;
            set {
                profileType_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.ProfileType = profileType_;
                }
            }
        }

        public BarEndsType EndsType {
            get => endsType_;
            set {
                endsType_ = value;
                if (null != mBarSetControl) {
                    mBarSetControl.EndsType = endsType_;
                }
            }
        }
        #endregion
    }

}
