/*
 * Lets the user place connectors on nested parts by clicking in the scene, select existing
 * connectors by clicking them, and hand off to moving or deleting them. PreExecute records the
 * selected parts, pushes mouse-move, mouse-down and key-down handlers onto the navigation stack,
 * builds a ConnectorSetManualControl from the stored shape settings and subscribes to selection
 * changes. A left press on an eligible part pushes a one-shot mouse-up handler, and the release
 * creates the connector inside an undo transaction. Selection changes switch a connector-select
 * mode, which decides how double click, Delete and the next part click behave. PostExecute
 * restores the part selection and the saved selection lock, then pops each handler this command
 * still has pushed.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmHyperDentAppBase;
using fmInterfaceBase.Dialogs;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.WinForms;

using Sylenix.Dental;
using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// This is the class to perform the set connector command
    /// </summary>
    public sealed class SetConnectorManual:Command
    {
        /// <summary>
        /// Holds the selection's DisableChanges value as found in PreExecute, so that PostExecute
        /// can put it back after this command has toggled the flag many times.
        /// </summary>
        private bool mSelectionChangesDisabled = false;
        // Models basis of all connectors

        private int mShapeType;
        /// <summary>
        /// These fields and mShapeType hold the connector settings. The setters below write them,
        /// and PreExecute copies them into the control when it is created.
        /// </summary>
        private double mDiameter;
        private double mWidth;
        private double mAngle;
        private double mDistToPrep;
        private double mMillingCutPercentage;
        private double mMillingCutObjectDist;
        private bool mIgnoreEquator;
        /// <summary>
        /// Built on first use by GetLabel and then shared by every instance, because the field is
        /// static.
        /// </summary>
        private static LocString mLabel;

        /// <summary>
        /// GetName-method for command to avoid creating object on a nonvalid context
        /// note: <c>GetName</c> should be used instead of this in all cases, made public so that <c>CommandRegistry</c> works
        /// </summary>
        /// <param name="cc">The context for the command</param>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetConnectors", "Set connectors");
            }

            return mLabel;
        }

        /// <summary>
        /// Additional Commands for toolbar
        /// Pass command types of toolbutton commands valid in context cc
        /// </summary>
        /// <param name="cc">Context in which command should be executed</param>
        /// <returns></returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            // Starts from the base class list so its entries stay, then appends the connector
            // commands that belong on the toolbar while this command runs.
            List<Type> additionalCommands = base.GetValidCommandsInContext(cc);

            additionalCommands.Add(typeof(MoveConnector));
            additionalCommands.Add(typeof(DeleteConnector));
            additionalCommands.Add(typeof(ShowBuildingElementSettingsDialog));
            additionalCommands.Add(typeof(SetAllConnectorsForBlank));
            additionalCommands.Add(typeof(DeleteAllConnectorsForBlank));
            additionalCommands.Add(typeof(SelectConnectors));
            additionalCommands.Add(typeof(SelectAllConnectors));

            return additionalCommands;
        }

        // Is the command executable
        public static Boolean CanBeExecuted(CommandContext cc)
        {
            // Only a null context is rejected here; a missing scene is caught later, when
            // PreExecute returns false.
            return (cc != null);
        }

        /// <summary>
        /// When false, ResetPartSelection does nothing, so the original part selection is not
        /// restored after connector clicks, after Delete or in PostExecute.
        /// </summary>
        public bool ForceResetPartSelection 
        { 
            get; 
            set; }=true;

        /// <summary>
        /// Parts that were selected when the command started. ResetPartSelection selects them again
        /// whenever it leaves connector mode.
        /// </summary>
        private List<NestedPart> mParts = new List<NestedPart>();
        /// <summary>
        /// True while the selection holds at least one Connector. OnSelectionChanged sets it and
        /// ResetPartSelection clears it. It routes double clicks, the Delete key and part clicks.
        /// </summary>
        private bool mConSelectMode = false;

        //Selection handler
        private KeyEventHandler mKeyDownHandler = null;
        private KeyEventHandler mKeyUpHandler= null;
        private MouseEventHandler mMouseMoveHandler= null;
        /// <summary>
        /// The mouse-up and double-click handlers are pushed and popped during clicks. A non-null
        /// field means this command still owes a pop for that handler.
        /// </summary>
        private MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private MouseButtonEventHandler mMouseLMouseUpHandler = null;
        private MouseButtonEventHandler mMouseDblClickHandler = null;
        /// <summary>
        /// Stays null until PreExecute, so the setters only store their field values until the
        /// command starts.
        /// </summary>
        private ConnectorSetManualControl mConnectorSetControl = null;
        /// <summary>
        /// Makes a second Dispose call a no-op.
        /// </summary>
        private bool mHasBeenDisposed = false;


        /// <summary>
        /// Write-only setters. Each stores the value and, once the control exists, forwards it, so
        /// the settings of a running command change at once.
        /// </summary>
        public int ShapeType 
        {
            set
            {
                mShapeType = value;

                if (mConnectorSetControl != null)
                {
                    mConnectorSetControl.ShapeType = mShapeType;
                }
            }
        }
        public double Width 
        {
            set
            {
                mWidth = value;

                if (mConnectorSetControl != null)
                {
                    mConnectorSetControl.Width = mWidth;
                }
            }
        }
        public double Angle 
        {
            set
            {
                mAngle = value;
                if (mConnectorSetControl != null)
                {
                    mConnectorSetControl.Angle = mAngle;
                }
            }
        }
        public double Diameter 
        {
            set
            {
                mDiameter = value;
                if (mConnectorSetControl != null)
                {
                    mConnectorSetControl.Diameter = mDiameter;
                }
            }
        }

		public double MillingCutPercentage 
		{
			set
			{
				mMillingCutPercentage = value;
				if (mConnectorSetControl != null)
				{
					mConnectorSetControl.MillingCutPercentage = mMillingCutPercentage;
				}
			}
		}

		public double MillingCutObjectDist 
		{
			set
			{
				mMillingCutObjectDist = value;
				if (mConnectorSetControl != null)
				{
					mConnectorSetControl.MillingCutObjectDist = mMillingCutObjectDist;
				}
			}
		}

		public bool IgnoreEquator 
		{
			set
			{
				mIgnoreEquator = value;
				if (mConnectorSetControl != null)
				{
					mConnectorSetControl.IgnoreEquator = mIgnoreEquator;
				}
			}
		}

		public double DistToPrep 
		{
			set
			{
				mDistToPrep = value;
				if (mConnectorSetControl != null)
				{
					mConnectorSetControl.DistToPrep = mDistToPrep;
				}
			}
		}
		#region Constructors

		// eigene Konstruktoren
		public SetConnectorManual(bool commandEndOnReturn, 
            int shapeType, 
            double width, 
            double diameter, 
            double angle, 
            double distToPrep, 
            double millingCutPercentage,
            double millingCutObjectDist,
            bool ignoreEquator)
        {
            // Stores the flag in the field inherited from Command.
            mCommandEndOnReturn = commandEndOnReturn;
            // The control is still null here, so these setters only fill the fields. PreExecute
            // passes them on to the control.
            this.ShapeType = shapeType;
            this.Width = width;
            this.Diameter = diameter;
            this.Angle = angle;
            this.DistToPrep = distToPrep;
            this.MillingCutPercentage = millingCutPercentage;
            this.MillingCutObjectDist = millingCutObjectDist;
            this.IgnoreEquator = ignoreEquator;

            mCanBeInterrupted = true;
			mCancelOnInterrupt = false;
			mCanSelectionBeChanged = true;
			mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }
        public SetConnectorManual()
        {
            // Defaults used by the parameterless constructor. Width and diameter are 1.5, angle is
            // 2.0, the distance to the preparation is 1, and both milling cut values are 0.
            ShapeType = 0;
            Width = 1.5;
            Diameter = 1.5;
            Angle = 2.0;
            DistToPrep = 1;
            MillingCutPercentage = 0;
            MillingCutObjectDist = 0;
            IgnoreEquator = false;

            mCanBeInterrupted = true;
			mCancelOnInterrupt = false;
			mCanSelectionBeChanged = true;
			mShowObjectToolTipInformation = true;

            SetInformationMessages();

        }

        #endregion

        private void SetInformationMessages()
        {
            commandMessage.UpdateImmediately = true;

            // Looked up by string ID, with the English text passed as the default.
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetConnector_MainMessage",
                "Click on parts to create connector at this position. Double click on connector to activate moving mode."); ;
        }

        // Execute routines
        public override bool PreExecute(CommandContext cc)

        {
            // This branch runs only on a later PreExecute. mConSelectMode can turn true only
            // through the Changed subscription made at the end of a full first run. So the
            // handlers and control are already in place, and the method just restores the part
            // selection and turns the changed event off again.
            if (mConSelectMode)
            {
                ResetPartSelection(true);
                cc.Selection.EnableSelectionChangedEvent = false;
                return true;
            }
            // Returns before any handler is pushed or mCc is set.
            if (cc.Scene == null)
                return false;

            // These parts become the selection that ResetPartSelection restores.
            mParts = cc.AtLeastOneFreeObjectSelected<NestedPart>();

            // Kept because the event handlers and ResetPartSelection need the context after
            // PreExecute returns.
            mCc = cc;
            // Each push here is matched by a pop in PostExecute, which pops only if the field is
            // non-null.
            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // The control receives every stored setting before it is attached to the scene.
            mConnectorSetControl = new ConnectorSetManualControl(cc.Scene);
            mConnectorSetControl.ShapeType = mShapeType;
            mConnectorSetControl.Width = mWidth;
            mConnectorSetControl.Angle = mAngle;
            mConnectorSetControl.Diameter = mDiameter;
            mConnectorSetControl.MillingCutPercentage = mMillingCutPercentage;
            mConnectorSetControl.MillingCutObjectDist = mMillingCutObjectDist;
            mConnectorSetControl.DistToPrep = mDistToPrep;
            mConnectorSetControl.IgnoreEquator = mIgnoreEquator;
            mConnectorSetControl.AttachToScene();
            // Saves the caller's lock state, then unlocks the selection so clicks on connectors
            // can change it. The Changed subscription is what drives mConSelectMode.
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            mCc.Selection.EnableSelectionChangedEvent = false;
            mCc.Selection.DisableChanges = false;
            mCc.Selection.Changed += OnSelectionChanged;
            return true;
        }
        /// <summary>
        /// Recomputes connector mode on every change: true if any selected object is a Connector,
        /// otherwise false. For example, a selection of part and connector gives true, and the part
        /// alone gives false. A null object array also gives false. A sender that is not an
        /// ObjectSelection leaves the mode unchanged.
        /// </summary>
        private void OnSelectionChanged(object pSender)
        {
            ObjectSelection objsel;
            if ((objsel = pSender as ObjectSelection) != null)
            {
                mConSelectMode = false;
                object[] objects = objsel.GetObjects();
                if (objects != null)
                {
                    foreach (object o in objects)
                    {
                        if (o is Connector)
                        {
                            mConSelectMode = true;
                            break;
                        }
                    }

                }
            }
        }
        /// <summary>
        /// Rebuilds the selection from mParts and leaves it locked, with DisableChanges true and
        /// the changed event on. It returns false without touching anything when
        /// ForceResetPartSelection is off, or when force is false and no connector is selected.
        /// Every call in this class passes true.
        /// </summary>
        private bool ResetPartSelection(bool force)
        {
            if (!ForceResetPartSelection)
                return false;
            if(!mCc.IsAtLeastOneFreeObjectSelected<Connector>()&&!force)
                return false;
            mCc.Selection.DisableChanges = false;
            mCc.Selection.EnableSelectionChangedEvent = false;
            mCc.Selection.Clear();
            if (mParts != null && mParts.Count > 0)
            {
                foreach (NestedPart part in mParts)
                {
                    mCc.Selection.Add(part);

                }
            }
            mCc.Selection.DisableChanges = true;
            mCc.Selection.EnableSelectionChangedEvent = true;

            mConSelectMode = false;
            return true;

        }

        /// <summary>
        /// Needs mCc from a completed PreExecute. ResetPartSelection locks the selection, and the
        /// line after it then replaces that with the lock state saved at start. The handler fields
        /// are nulled after popping, so a repeated PostExecute pops nothing further.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            ResetPartSelection(true);
            mCc.Selection.Changed -= OnSelectionChanged;
            mCc.Selection.DisableChanges = mSelectionChangesDisabled;
            mCc.Selection.EnableSelectionChangedEvent = true;

            if (mConnectorSetControl != null)
                mConnectorSetControl.DetachFromScene();

            if (mMouseMoveHandler != null)
                cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;

            if (mMouseLMouseDownHandler != null)
                cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;

            if (mMouseLMouseUpHandler != null)
                cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;

            if (mKeyDownHandler != null)
                cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;

            if (mKeyUpHandler != null)
                cc.NavigationStack.PopKeyUpHandler();
            mKeyUpHandler = null;

            if (mMouseDblClickHandler != null)
                cc.NavigationStack.PopMouseDoubleClickHandler();
            mMouseDblClickHandler = null;
        }

        /// <summary>
        /// Returns false and does no work; the command acts only through the handlers between
        /// PreExecute and PostExecute.
        /// </summary>
        public override bool Execute(CommandContext cc)
        {
            return false;
        }

        /// <summary>
        /// Always forwards the move to the controller. Hover preview and cursor updates happen only
        /// when no mouse button is held.
        /// </summary>
        public void MouseMove(object sender, fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {
            if (mCc.Controller != null)
            {
                mCc.Controller.MouseMoveInfo(sender, e);
            }

            if (mConnectorSetControl != null && e.CheckAllButtonStates(MouseButtonStates.ButtonNone))
            {
                mConnectorSetControl.Hover((UInt32)e.Position.X, (UInt32)e.Position.Y, 4u);

                object pickedObject = mCc.Scene.PickSelect((UInt32)e.Position.X, (UInt32)e.Position.Y, 4u);

                if (pickedObject == null)
                {
                    SetCursor(Cursors.Default, e);
                }
                else
                {
                    NestedPart part;

                    // A part qualifies when it allows connectors, is not locked by user or system,
                    // has a non-zero ProcessStatus and is not deleted. LMouseDown and LMouseUp
                    // repeat this test, so all copies must change together.
                    if ((part = pickedObject as NestedPart) != null && part.SetConnectorsAllowed &&
							!part.GetUserLocked() && !part.GetSystemLocked() && part.ProcessStatus != 0 && !part.IsDeleted())
                    {
                        SetCursor(Cursors.Cross, e);
                    }
                    else if (pickedObject.GetType() == typeof(Sylenix.Dental.Connector))
                    {
                        SetCursor(Cursors.Default, e);
                    }
                    else
                        SetCursor(Cursors.Default, e);
                }
            }
        }

        /// <summary>
        /// Non-left buttons go to the controller. A left double click in connector mode pushes the
        /// handler that starts MoveConnector. Any other left press picks an object. A connector on
        /// an editable part gets selected. A control element or an eligible part arms creation of a
        /// connector on release.
        /// </summary>
        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                if (mCc.Controller != null)
                    mCc.Controller.MouseDown(sender, e);

                return;
            }

            else if (mConSelectMode && e.Clicks == 2)
            {
                // get ready to catch second mouse click
                mMouseDblClickHandler = new MouseButtonEventHandler(MouseDblClick);
                mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
            }
            else
            {

                object pickedObject = mCc.Scene.PickSelect((UInt32)e.Position.X, (UInt32)e.Position.Y, 2u);
                if (pickedObject == null)
                    return;


                // Checks whether the pick hit the control's own scene geometry. Such hits count
                // like an eligible part below.
                bool bConnectorSetControlPicked = mConnectorSetControl != null ? mConnectorSetControl.BelongsToControl(pickedObject as WrappedUnmanaged) : false;
                Connector connector;
                // The selection lock is lifted only around this change. With Ctrl held the
                // connector is toggled in or out of the selection; without Ctrl it replaces the
                // selection.
                if ((connector = pickedObject as Connector) != null && !connector.NestedPart.GetUserLocked() && !connector.NestedPart.GetSystemLocked() && connector.NestedPart.ProcessStatus != 0 && !connector.NestedPart.IsDeleted())
                {
                    mCc.Selection.DisableChanges = false;
                    mCc.Selection.EnableSelectionChangedEvent = false;
                    if (WinFormsMouseKeyBinding.IsKeyDown_Static(Keys.ControlKey))
                    {
                        if (mCc.Selection.IsSelected(pickedObject))
                            mCc.Selection.Remove(pickedObject);
                        else
                            mCc.Selection.Add(pickedObject);
                    }
                    else
                    {
                        mCc.Selection.Clear();
                        mCc.Selection.Add(pickedObject);
                    }
                    mCc.Selection.DisableChanges = true;
                    mCc.Selection.EnableSelectionChangedEvent = true;
                }
                else
                {//Create new connectors only on nested parts
                    // Leaves connector mode before a new connector is placed. Unlike the test
                    // below, this one does not require SetConnectorsAllowed.
                    if (mConSelectMode && (bConnectorSetControlPicked || (pickedObject is NestedPart && !((NestedPart)pickedObject).GetUserLocked() && !((NestedPart)pickedObject).GetSystemLocked() && ((NestedPart)pickedObject).ProcessStatus != 0 && !((NestedPart)pickedObject).IsDeleted())))
                    {
                        ResetPartSelection(true);
                    }

                    if (bConnectorSetControlPicked ||(pickedObject is NestedPart && ((NestedPart)pickedObject).SetConnectorsAllowed && !((NestedPart)pickedObject).GetUserLocked() && !((NestedPart)pickedObject).GetSystemLocked() && ((NestedPart)pickedObject).ProcessStatus != 0 && !((NestedPart)pickedObject).IsDeleted()))
                    {
                        // If a mouse-up handler from an earlier press is still pushed, it is
                        // popped first, so the stack holds at most one.
                        if (mMouseLMouseUpHandler != null)
                        {
                            mCc.NavigationStack.PopMouseUpHandler();
                        }
                        mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                        mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                    }
                }
            }
        }

        /// <summary>
        /// A non-left release goes to the controller and leaves this handler pushed. A left release
        /// pops the handler, so each armed press creates at most one connector. The object is
        /// picked again at the release point, so releasing off an eligible part creates nothing.
        /// </summary>
        public void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
                return;
            }

            // clear Mousebutton for PostExecute
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;

            UInt32 xpos = (UInt32)e.Position.X;
            UInt32 ypos = (UInt32)e.Position.Y;

            object pickedObject = mCc.Scene.PickSelect(xpos, ypos, 2u);
            if (pickedObject == null)
                return;

            bool bConnectorSetControlPicked = mConnectorSetControl != null ? mConnectorSetControl.BelongsToControl(pickedObject as WrappedUnmanaged) : false;

            if (bConnectorSetControlPicked|| pickedObject is NestedPart && ((NestedPart)pickedObject).SetConnectorsAllowed && !((NestedPart)pickedObject).GetUserLocked() && !((NestedPart)pickedObject).GetSystemLocked() && ((NestedPart)pickedObject).ProcessStatus != 0 && !((NestedPart)pickedObject).IsDeleted())
            {
                if (mConnectorSetControl != null)
                {
                    // Wraps the placement in an undo transaction. Any exception rolls it back and
                    // is swallowed, so a failed placement leaves the model unchanged and the
                    // command running.
                    mCc.Model.GetUndoManager().StartTransaction();
                    try
                    {

                        mConnectorSetControl.SetConnectorManual((UInt32)e.Position.X, (UInt32)e.Position.Y, 4u);
                        mCc.Model.GetUndoManager().CommitTransaction();
                    }
                    catch
                    {
                        mCc.Model.GetUndoManager().RollbackTransaction();
                    }
                }
            }
        }

        /// <summary>
        /// Pushed after a double click in place of LMouseUp, so the release that ends the double
        /// click pops this handler instead of creating a connector.
        /// </summary>
        public void LMouseUpDummy(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
                return;
            }

            // clear Mousebutton for PostExecute
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;

        }

        /// <summary>
        /// Pops itself and swaps any pending mouse-up handler for the dummy, then starts
        /// MoveConnector through the command handler. A non-left button returns and leaves this
        /// handler pushed.
        /// </summary>
        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                return;
            }

            if (mCc != null && mCc.NavigationStack != null)
            {
                if (mMouseDblClickHandler != null)
                {
                    mCc.NavigationStack.PopMouseDoubleClickHandler();
                }
                mMouseDblClickHandler = null;
            }

            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUpDummy);
            mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

            if (CommandHandler.GetInstance() != null)
            {
                CommandHandler.GetInstance().CommandExe(new MoveConnector());
            }

        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that KeyStroke does not take are passed on to the controller.
            if (!KeyStroke(e.Key, e.Modifiers))
            {
                // send key event to current module
                if (mCc.Controller != null)
                {
                    mCc.Controller.KeyDown(sender, e);
                }
            }
        }

        /// <summary>
        /// Delete always returns true, even outside connector mode, so it never reaches the
        /// controller. In connector mode it runs DeleteConnector and restores the part selection
        /// only when that command reports success.
        /// </summary>
        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Delete)
            {
                if (mConSelectMode)
                {
                    if (CommandHandler.GetInstance() != null && DeleteObject<Connector>.CanBeExecuted(mCc) && CommandHandler.GetInstance().CommandExe(new DeleteConnector()))
                    {
                        ResetPartSelection(true);
                    }
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Dispose(false) skips disposing the control and only marks the object and calls the base
        /// class.
        /// </summary>
        ~SetConnectorManual()
        {
            Dispose(false);

        }
        /// <summary>
        /// Declared with new, so this method is reached only through a SetConnectorManual
        /// reference; a call through a Command reference runs the base method.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The control is released only on the explicit path where disposing is true. Later calls
        /// return at once because of mHasBeenDisposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;
            if (disposing)
            {
                if (mConnectorSetControl != null)
                {
                    mConnectorSetControl.Dispose();
                    mConnectorSetControl = null;
                }
            }
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }


    }
}
