// This command allows to display and manipulate the hole bar

using System;
using System.Collections.Generic;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.WinForms;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.UI;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Interactive command for selecting bars in the scene and changing or deleting them; it stays
    /// active until ExitCommand is called.
    /// </summary>
    public sealed class EditBars : Command
    {
        private BarProfileType mProfileType;
        private double mDiameter;
        private double mWidth;
        private double mHeight;
        private double mAngle;
        private BarEndsType mEndsType;
        private double mIntrusionDistance;
        private double mConeHeight;
        /// <summary>
        /// Each flag records whether its property was assigned, so ApplyChanges only overwrites the
        /// values that were set.
        /// </summary>
        private bool mSetProfileType;
        private bool mSetDiameter;
        private bool mSetWidth;
        private bool mSetHeight;
        private bool mSetAngle;
        private bool mSetEndsType;
        private bool mSetIntrusionDistance;
        private bool mSetConeHeight;
        private static LocString mLabel;

        public BarProfileType ProfileType
        {
            set { this.mProfileType = value; this.mSetProfileType = true; }
        }

        public double Diameter
        {
            set { this.mDiameter = value; this.mSetDiameter = true; }
        }

        public double Width
        {
            set { this.mWidth = value; this.mSetWidth = true; }
        }

        public double Height
        {
            set { this.mHeight = value; this.mSetHeight = true; }
        }

        public double Angle
        {
            set { this.mAngle = value; this.mSetAngle = true; }
        }

        public BarEndsType EndsType
        {
            set { this.mEndsType = value; this.mSetEndsType = true; }
        }

        public double IntrusionDistance
        {
            set { this.mIntrusionDistance = value; this.mSetIntrusionDistance = true; }
        }

        public double ConeHeight
        {
            set { this.mConeHeight = value; this.mSetConeHeight = true; }
        }

		public EditBars()
		{
			this.mSetProfileType = false;
			this.mSetDiameter = false;
            this.mSetWidth = false;
            this.mSetHeight = false;
            this.mSetAngle = false;
            this.mSetEndsType = false;
            this.mSetIntrusionDistance = false;
            this.mSetConeHeight = false;
            // The command can be interrupted by others without being cancelled, so MoveBar and
            // DeleteBar can run on top of it.
            this.mCanInterrupt = true;            
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
            this.mShowObjectToolTipInformation = true;
        }

	    /// <summary>
	    /// True while at least one bar has been selected by this command; enables multi-select,
	    /// double-click and Delete.
	    /// </summary>
	    private bool mConSelectMode = false;

	    private bool mSelectionChangesDisabled = false;

        private MouseEventHandler mMouseMoveHandler = null;
        private MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private MouseButtonEventHandler mMouseDblClickHandler = null;

        private KeyEventHandler mKeyDownHandler = null;

        //! /brief This function returns the label, i.e. name, of the command.
        public static LocString GetLabel(CommandContext cc)
        {
	        if (mLabel == null)
	        {
		        mLabel = new LocString("Form_Operation_EditBars", "Edit bars");
	        }
	        return mLabel;
        }

        //! /brief This function returns the commands that are compatible with this one.
        //! @param cc    The command context in which the command would be run.
        //! @return a list of command types that are allowed to run simultaneously with this command.
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> result = base.GetValidCommandsInContext(cc);
            result.Add(typeof(MoveBar));
            result.Add(typeof(DeleteBar));
            return (result);
        }

        //! /brief This function determines whether the command can be run.
        //! @param cc    The command context in which the command would be run.
        //! @return true if the command can be run.
        public override bool PreExecute(CommandContext cc)
        {
            // When resumed after an interrupting command while bars are selected, only the
            // selection is reset; the handlers are still on the stack.
            if (mConSelectMode)
            {
                ClearSelection();
                return true;
            }

            if (cc.Scene == null) { return false; }
            mCc = cc;
	        

	        // Establish command environment

            // Define the handlers
			// MouseMove
	        mMouseMoveHandler = this.MouseMove;
	        // push new handler on the stack
	        cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
	        
	        // MouseDown
	        mMouseLMouseDownHandler = this.LMouseDown;
	        // push new handler on the stack
	        cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

	        // KeyDown
	        mKeyDownHandler = this.KeyDown;
	        // push new handler on the stack
	        cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
	        
	        // The previous DisableChanges value is kept so PostExecute can restore it after this
	        // command forced it to false.
	        mSelectionChangesDisabled = this.mCc.Selection.DisableChanges;
	        mCc.Selection.DisableChanges = false;


            return true;
        }

        /// <summary>
        /// DisableChanges must be false before Clear, or the selection would not change.
        /// </summary>
        void ClearSelection()
        {
	        mCc.Selection.DisableChanges = false;
            mCc.Selection.Clear();
        }

        //! /brief This function cleans up the command
        //! @param cc    The command context in which the command would be run.
        //! @remarks It is expected that the ObjectContext in the command context will be set
        //!          correctly. I.e. it will be the selection status at the time the command
        //!          was executed.
        public override void PostExecute(CommandContext cc)
        {
            // The selection is cleared before the saved DisableChanges value is restored.
            ClearSelection();
            mCc.Selection.DisableChanges = mSelectionChangesDisabled;

	        // Each handler is popped only if it was pushed, keeping the navigation stack balanced;
	        // the double-click handler exists only after a double-click on a bar.
	        if( mMouseMoveHandler != null ) cc.NavigationStack.PopMouseMoveHandler();
			mMouseMoveHandler = null;

	        if( mMouseLMouseDownHandler != null ) cc.NavigationStack.PopMouseDownHandler();
			mMouseLMouseDownHandler = null;

	        if( mKeyDownHandler != null ) cc.NavigationStack.PopKeyDownHandler();
			mKeyDownHandler = null;

	        if (mMouseDblClickHandler != null) cc.NavigationStack.PopMouseDoubleClickHandler();
	        mMouseDblClickHandler = null;
        }
        //! /brief This function changes the properties of the selected bars.
        public void ApplyChanges()
        {
            // All property changes form one undo transaction; any exception rolls all of them
            // back.
            mCc.Model.GetUndoManager().StartTransaction();

            try
            {
                var objList = mCc.Selection.GetObjects();
                foreach (var obj in objList)
                {
                    // The exact type is compared, so subclasses of Bar are skipped.
                    if (obj.GetType() == typeof(Bar))
                    {
                        var bar = obj as Bar;
                        if (this.mSetProfileType) bar.ProfileType = this.mProfileType;
                        // The input is a diameter; the bar stores a radius, e.g. 3.0 becomes 1.5.
                        if (this.mSetDiameter) bar.Radius = this.mDiameter / 2.0;
                        if( this.mSetWidth ) bar.Width = this.mWidth;
                        if( this.mSetHeight ) bar.Height = this.mHeight;
                        if( this.mSetAngle ) bar.Angle = this.mAngle;
                        if( this.mSetEndsType ) bar.EndsType = this.mEndsType;
                        if (this.mSetIntrusionDistance) bar.IntrusionDistance = this.mIntrusionDistance;
                        if (this.mSetConeHeight) bar.ConeHeight = this.mConeHeight;
                    }
                }

                mCc.Model.GetUndoManager().CommitTransaction();
            }
            catch
            {
                mCc.Model.GetUndoManager().RollbackTransaction();
            }
            // The scene is regenerated even after a rollback.
            mCc.Scene.Regenerate();
        }

        public void ExitCommand()
        {
            FireCommandEnded();
        }

        /* override */
        public override bool Execute(CommandContext cc)
        {

            // Returns false: all work happens in the event handlers, and the command ends only
            // through ExitCommand.
            return (false);
        }

        //! brief This function is called when the mouse moves
        public void MouseMove(object sender, MouseEventArgs e)
        {
            // Structure images doesn't have a Controller (at least not for operations).
            if (mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);

            // The pick and cursor update are skipped while the right button is held.
            if (e.RightButton == MouseButtonStates.Up)
            {
                object obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2); // click on object

                //SetCursor labels etc
                if (obj == null)
                {
                    SetCursor(Cursors.Default, e);
                }
                else if (obj.GetType() == typeof(Bar))
                {
                    SetCursor(Cursors.Cross, e);
                }
                else
                    SetCursor(Cursors.Default, e);
            }
        }

        //! brief This function is called when the LMouse button is pressed
        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Buttons other than the left one go to the controller for navigation.
            if (e.ChangedButton != MouseButtons.Left)
            {
                // Structure images don't have a Controller (at least not for these operations)
                if (mCc.Controller != null)
                {
	                mCc.Controller?.MouseDown(sender, e);
                }
            }
            else
            {
                object obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2); // click on object

                if (obj == null)
                {
                    return;
                }
                else if (mConSelectMode && e.Clicks == 2)
                {
                    
                    // Bars of parts with UnreferencedPart status cannot be selected.
                    if (obj.GetType() == typeof(Bar) && (obj as Bar).NestedPart.ProcessStatus != PartProcessStatus.UnreferencedPart)
                    {
                        // The selection-changed event is suppressed while the selection is
                        // rebuilt, so listeners see only the final state.
                        mCc.Selection.EnableSelectionChangedEvent = false;
                        mCc.Selection.DisableChanges = false;
                        mCc.Selection.Clear();
                        mCc.Selection.Add(obj);
                        mCc.Selection.EnableSelectionChangedEvent = true;
                        mConSelectMode = true;
                        // Pushing the double-click handler here makes a later double-click on a
                        // bar start MoveBar.
                        mMouseDblClickHandler = MouseDblClick;
                        mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
                    }
                    else
                    {
                        // doubleclick on anything but a bar or part has no function...
                    }
                    
                }
                else
                {
                    if (obj.GetType() == typeof(Bar) && (obj as Bar).NestedPart.ProcessStatus != PartProcessStatus.UnreferencedPart)
                    {
                        mCc.Selection.EnableSelectionChangedEvent = false;
                        // Shift or Ctrl add to an existing bar selection; otherwise each click
                        // replaces it.
                        if (!mConSelectMode || (!WinFormsMouseKeyBinding.IsKeyDown_Static(Keys.ShiftKey) && !WinFormsMouseKeyBinding.IsKeyDown_Static(Keys.ControlKey)))
                        {
                            mCc.Selection.DisableChanges = false;
                            mCc.Selection.Clear();
                        }

                        mCc.Selection.Add(obj);
                        mCc.Selection.EnableSelectionChangedEvent = true;
                        mConSelectMode = true;
                    }
                    else if (mConSelectMode && obj.GetType() == typeof(NestedPart) && (obj as NestedPart).ProcessStatus != PartProcessStatus.UnreferencedPart)
                    {
                        ClearSelection();
                        mConSelectMode = false;
                    }
                }
            }
        }

        //! brief This function is called when the MouseButton is double clicked
        //! overwrite: Interrupt CommandEditBars when doubleclicking on a bar
        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            // left mouse button is double clicked
            if (e.ChangedButton == MouseButtons.Left)
            {
                if (mCc != null && mCc.NavigationStack != null)
                {
	                // The handler pops itself first so it is not left on the stack while MoveBar
	                // runs.
	                if (mMouseDblClickHandler != null) mCc.NavigationStack.PopMouseDoubleClickHandler();
					mMouseDblClickHandler = null;
                }

                var commandHandler = CommandHandler.GetInstance();
                commandHandler?.CommandExe(new MoveBar());
            }

        }
        //! /brief This function handles the key strokes, i.e. delete
        public void KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that KeyStroke does not consume are passed on to the controller.
            if (!KeyStroke(e.Key, e.Modifiers))
            {
                if (mCc != null && mCc.Controller != null)
	                mCc.Controller.KeyDown(sender, e);
            }
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Delete)
            {
                // Delete is consumed even when no bar is selected, so it never reaches the
                // controller while this command is active.
                if (mConSelectMode)
                {
                    if (CommandHandler.GetInstance() != null)
                    {
                        // Delete Bars
                        if (DeleteObject<Bar>.CanBeExecuted(mCc))
                        { 
	                        // The selection mode is reset only if DeleteBar actually ran.
	                        if (CommandHandler.GetInstance().CommandExe(new DeleteBar()))
	                        {
		                        mConSelectMode = false;
		                        ClearSelection();
	                        }
                        }
                    }
                }
                return true;
            }
            else
                return false;
        }

	}

}
