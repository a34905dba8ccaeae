using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Resources;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Moves a screw channel boundary (in 2D) 
	/// </summary>
	public sealed class MoveScrewChannelBoundary : Move
	{
		/// <summary>
		/// The part which is edited
		/// </summary>
		private NestedPart mRelatedPart;

		/// <summary>
		/// The current screw channel we are editing
		/// </summary>
		private ScrewChannel mScrewChannel;

		/// <summary>
		/// Label given to this command. Need to make a local field
		/// No visibility issue due to multi-language specificity
		/// </summary>
		private static LocString mLabel;

		/// <summary>
		/// Edit control needed for the interactions.
		/// </summary>
		private ScrewChannelEditControl? mScrewChannelEditControl = null;

		/// <summary>
		/// Indicates if object has been dispose of.
		/// </summary>
		private bool mHasBeenDisposed = false;

		/// <summary>
		/// Create a new mode
		/// </summary>
		public MoveScrewChannelBoundary()
		{
			commandMessage.UpdateImmediately = true;
			commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_Move_ScrewChannel", "Click on point of boundary curve, hold and move for refinement - Click middle mouse button to delete point.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.Info;
		}

		/// <summary>
		/// Returns our label
		/// </summary>
		public static new LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_ScrewChannelBoundary_Edit", "Edit screw channel boundary");
			}
			return mLabel;
		}

		/// <summary>
		/// Returns the name of the icon used by this command.
		/// </summary>
		public static new string GetIconName(CommandContext cc)
		{
			return "MoveScrewChannel";
		}

		/// <summary>
		/// Can we execute this command?
		/// </summary>
		public static new bool CanBeExecuted(CommandContext cc)
			=> cc?.IsExactlyOneFreeObjectSelected<ScrewChannel>() == true;

		/// <summary>
		/// Pre-executing this command.
		/// </summary>
		public override bool PreExecute(CommandContext cc)
		{
			// The precondition is re-checked here because the selection can change between the
			// menu check and execution.
			if (!CanBeExecuted(cc))
				return false;

			if (cc.Scene == null)
				return false;

			mScrewChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
			mCc = cc;

			if (mScrewChannel != null)
			{
				// Check if we have a related part we can edit
				mRelatedPart = null;

				if (cc.Model != null)
				{
					mRelatedPart = cc.Model.FindPartOf(mScrewChannel);
				}
				else
				{
					// Without a full model, the blank model's parts are scanned for the one whose
					// screw channels include this exact instance; reference equality is used, so
					// an equal but distinct channel does not match.
					if (cc.BlankModel != null)
					{
						NestedPart[]? parts = cc.BlankModel.GetParts();
						if (parts != null && parts.Length > 0)
						{
							foreach (NestedPart? part in parts)
							{
								ScrewChannel?[]? screwChannels = part?.Part?.GetAllScrewChannels();
								if (screwChannels != null && screwChannels.Length > 0)
								{
									foreach (ScrewChannel? screwChannel in screwChannels)
									{
										if (screwChannel == null)
											continue;

										if (screwChannel == mScrewChannel)
										{
											mRelatedPart = part;
											break;
										}
									}
								}
								// The inner break leaves only the channel loop, so this second
								// check is what stops scanning the remaining parts once the owner
								// is found.
								if (mRelatedPart != null)
									break;
							}
						}
					}
				}
			}

			// Without an owning part there is nothing to autosave, and a part being sculpted must
			// not have its channel edited, so the command refuses to start.
			if (mRelatedPart == null || mRelatedPart.ProcessStatus == ProcessStatus.Sculpting)
				return false;

			mScrewChannelEditControl = new ScrewChannelEditControl(mRelatedPart, mScrewChannel!, cc.Scene);
			var eventArgs = cc.NavigationBinding.GetMouseMoveEventArgs(cc);
			mScrewChannelEditControl.Init(SC_Mode.Boundary);
			mScrewChannelEditControl.Size = 0.5;
			mScrewChannelEditControl.AttachToScene();

			// Every handler pushed here must be popped in PostExecute; the field being non-null is
			// what marks a handler as pushed.
			mMouseMoveHandler = new MouseEventHandler(MouseMove);
			cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

			mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
			cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

			mKeyDownHandler = new KeyEventHandler(KeyDown);
			cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

			mKeyUpHandler = new KeyEventHandler(KeyUp);
			cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

			cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
			return true;
		}

		/// <summary>
		/// Post-executing this command.
		/// </summary>
		public override void PostExecute(CommandContext cc)
		{
			// A new delegate over the same target and method compares equal, so this removes the
			// subscription made in PreExecute.
			cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
			base.DisposeTmpEnts(cc);

			// Any edit still in progress when the command is interrupted is cancelled before the
			// edit control is released.
			if (mCancelOnInterrupt)
			{
				if (mScrewChannelEditControl != null)
				{
					this.CancelCommand();
				}
			}

			// Release edit control anyway
			ReleaseEditControl();

			// Handlers are popped only when their field is set, so a stack entry that was never
			// pushed is not removed.
			if (mMouseMoveHandler != null)
			{
				cc.NavigationStack.PopMouseMoveHandler();
			}
			mMouseMoveHandler = null;

			if (mMouseLMouseDownHandler != null)
				cc.NavigationStack.PopMouseDownHandler();
			mMouseLMouseDownHandler = null;

			if (mMouseLMouseUpHandler != null)
			{
				cc.NavigationStack.PopMouseUpHandler();
			}
			mMouseLMouseUpHandler = null;

			if (mKeyDownHandler != null)
			{
				cc.NavigationStack.PopKeyDownHandler();
			}
			mKeyDownHandler = null;

			if (mKeyUpHandler != null)
			{
				cc.NavigationStack.PopKeyUpHandler();
			}
			mKeyUpHandler = null;

			// Launch destructor processes
			DoAutoSave(mRelatedPart);
		}

		/// <summary>
		/// Release the edit control
		/// </summary>
		private void ReleaseEditControl()
		{
			// Release edit control
			if (mScrewChannelEditControl != null)
			{
				mScrewChannelEditControl.DetachFromScene();
				mScrewChannelEditControl.Dispose();
			}
			mScrewChannelEditControl = null;
		}

		#region Mouse handling

		/// <summary>
		/// Mouse move handling
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (mScrewChannelEditControl == null)
				return;

			// With the button up the control only highlights what lies within 4 pixels of the
			// cursor; while the button is held, each move reshapes the curve.
			if (e.LeftButton == MouseButtonStates.Released)
			{
				// Get spline
				mScrewChannelEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
			}
			else
			{
				mScrewChannelEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
			}
		}

		/// <summary>
		/// Mouse left button down handling
		/// </summary>
		public override void LMouseDown(object sender, MouseButtonEventArgs e)
		{
			// A middle click inside the 4-pixel tolerance deletes one point as its own undo
			// transaction; a miss rolls back and returns unless the click is a pan or rotate
			// gesture, which then goes to the default controller.
			if (e.ChangedButton == MouseButtons.Middle && mScrewChannelEditControl != null)
			{
				// Remove a point of an outline
				mCc.Model?.GetUndoManager()?.StartTransaction();

				try
				{
					if (mScrewChannelEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y, 4u))
					{
						mCc.Model?.GetUndoManager()?.CommitTransaction();
						return;
					}
					else
					{
						mCc.Model?.GetUndoManager()?.RollbackTransaction();
						if (!mCc.NavigationBinding.Panning(e) && !mCc.NavigationBinding.Rotating(e))
							return;
					}

				}
				catch
				{
					mCc.Model?.GetUndoManager()?.RollbackTransaction();
				}
			}

			if (e.ChangedButton != MouseButtons.Left)
			{
				// No interception. Allow default treatment.
				mCc?.Controller?.MouseDown(sender, e);
				return;
			}


			// Any mouse-up handler left from an unfinished drag is popped first, so only one is
			// ever on the stack.
			if (mMouseLMouseUpHandler != null)
				mCc.NavigationStack.PopMouseUpHandler();
			mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
			mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

			bool bCancelCmd = false;
			if (mScrewChannelEditControl != null)
			{
				// This transaction stays open across the whole drag and is committed or rolled
				// back in LMouseUp.
				mCc.Model?.GetUndoManager()?.StartTransaction();

				try
				{
					if (mScrewChannelEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
					{

					}
					else
					{
						// Not in click mode (or no spline found). Nothing to do!
						mCc.Model?.GetUndoManager()?.RollbackTransaction();
						if (mMouseLMouseUpHandler != null)
						{
							mCc.NavigationStack.PopMouseUpHandler();
						}
						mMouseLMouseUpHandler = null;
						ReleaseEditControl();
						bCancelCmd = true;
					}
				}
				catch
				{
					mCc.Model?.GetUndoManager()?.RollbackTransaction();
				}
			}

			// Cannot edit. Exit command.
			if (bCancelCmd)
			{
				FireCommandEnded();
			}
		}

		/// <summary>
		/// Mouse left button up handling
		/// </summary>
		public override void LMouseUp(object sender, MouseButtonEventArgs e)
		{
			if (e.ChangedButton != MouseButtons.Left)
			{
				// No interception. Allow default treatment.
				mCc.Controller?.MouseUp(sender, e);
				return;
			}

			if (mMouseLMouseUpHandler != null)
				mCc.NavigationStack.PopMouseUpHandler();
			mMouseLMouseUpHandler = null;

			// EndModify and the commit share one try, so a failing drag end undoes the whole drag
			// instead of leaving a partial edit recorded.
			try
			{
				// Execute modify
				mScrewChannelEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
				mCc.Model?.GetUndoManager()?.CommitTransaction();
			}
			catch
			{
				mCc.Model?.GetUndoManager()?.RollbackTransaction();
			}
		}

		public override void KeyDown(object sender, KeyEventArgs e)
		{
			// Holding Ctrl makes the model see-through and releasing it restores it; every key is
			// still forwarded so the normal shortcuts keep working.
			if (e.Key == fmInterfaceBase.Interaction.Base.Keys.ControlKey)
			{
				mScrewChannelEditControl!.Transparency = true;
				mScrewChannelEditControl.SwitchTransparency();
			}

			// Let default controller take the other commands
			mCc.Controller?.KeyDown(sender, e);
		}

		public override void KeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key == fmInterfaceBase.Interaction.Base.Keys.ControlKey)
			{
				mScrewChannelEditControl!.Transparency = false;
				mScrewChannelEditControl.SwitchTransparency();
			}

			// Let default controller take the other commands
			mCc.Controller?.KeyUp(sender, e);
		}
		#endregion

		/// <summary>
		/// Helper method when loading / saving a case.
		/// </summary>
		private void DoAutoSave(NestedPart? nPart)
		{
			if (nPart == null || nPart.Part == null)
				return;

			// Save its mesh information..
			PartSaver saver = new PartSaver(nPart);
			saver.DoAutosave();
		}

		/// D-tor
		~MoveScrewChannelBoundary()
		{
			Dispose(false);
		}

		public new void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected override void Dispose(bool disposing)
		{
			// Finalizer and explicit disposal share this guard, so the edit control is disposed at
			// most once.
			if (mHasBeenDisposed)
				return;

			// Only on explicit disposal is the edit control touched; from the finalizer it may
			// already have been collected.
			if (disposing)
			{
				// get rid of managed resources
				if (mScrewChannelEditControl != null)
				{
					mScrewChannelEditControl.Dispose();
					mScrewChannelEditControl = null;
				}
			}
			mHasBeenDisposed = true;
			base.Dispose(disposing);
		}
	}
}
