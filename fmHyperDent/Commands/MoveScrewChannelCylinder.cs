using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using System;
using System.Resources;

namespace fmHyperDent.Commands
{
	/// <summary>
	/// Moves a screw channel's cylinder (in 2D) 
	/// </summary>
	public sealed class MoveScrewChannelCylinder : Move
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
		private ScrewChannelEditControl? mScrewChannelEditControl  = null;

		/// <summary>
		/// Indicates if object has been dispose of.
		/// </summary>
		private bool mHasBeenDisposed = false;

		/// Events
		public event MoveScrewChannel.AngulationModifiedHandler? AngulationModified;

		#region Constructor(s)

		/// <summary>
		/// Create a new mode
		/// </summary>
		public MoveScrewChannelCylinder()
		{
			commandMessage.UpdateImmediately = true;
			commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_Move_ScrewChannelCylinder", "Click and move gripper element of cylinder.");
			commandMessage.MessageType = CommandMessage.MessageTypeEnum.Info;
		}
		#endregion


		#region PreExecute and PostExecute

		/// <summary>
		/// Returns our label
		/// </summary>
		public static new LocString GetLabel(CommandContext cc)
		{
			if (mLabel == null)
			{
				mLabel = new LocString("Menu_ScrewChannelCylinder_Edit", "Edit screw channel cylinder");
			}
			return mLabel;
		}

		/// <summary>
		/// Can we execute this command?
		/// </summary>
		public static new bool CanBeExecuted(CommandContext cc)
		{
			// The cylinder grip can only be edited when the channel has enough cylinders: at least
			// 3 for an angled channel and 2 for a straight one. An angled channel without a cavity
			// cylinder is always excluded.
			ScrewChannel? sc = cc?.ExactlyOneFreeObjectSelected<ScrewChannel>();
			if (sc == null)
				return false;

			if (sc.IsAngledScrewChannelWithoutCavityCylinder)
			{
				return false;
			}

			if (sc.IsAngledScrewChannel && sc.CountCylinders < 3)
			{
				return false;
			}
			else if (!sc.IsAngledScrewChannel && sc.CountCylinders < 2)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Pre-executing this command.
		/// </summary>
		public override bool PreExecute(CommandContext cc)
		{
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
						NestedPart?[]? parts = cc.BlankModel.GetParts();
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
			mScrewChannelEditControl.Init(SC_Mode.Cylinder);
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
			cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
			base.DisposeTmpEnts(cc);

			// Any cylinder drag still in progress when the command is interrupted is cancelled
			// before the edit control is released.
			if (mCancelOnInterrupt)
			{
				if (mScrewChannelEditControl != null)
				{
					this.CancelCommand();
				}
			}

			// Release edit control anyway
			ReleaseEditControl();

			if (mMouseMoveHandler != null)
			{
				cc.NavigationStack.PopMouseMoveHandler();
			}
			mMouseMoveHandler = null;

			if (mMouseLMouseDownHandler != null)
			{
				cc.NavigationStack.PopMouseDownHandler();
			}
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
		#endregion


		#region Mouse handling

		/// <summary>
		/// Mouse move handling
		/// </summary>
		public override void MouseMove(object sender, MouseEventArgs e)
		{
			if (mScrewChannelEditControl == null)
				return;

			if (e.LeftButton == MouseButtonStates.Released)
			{
				// Get spline
				mScrewChannelEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
			}
			else
			{
				mScrewChannelEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
				// Listeners get the new angle on every drag step, not only when the drag ends.
				AngulationModified?.Invoke(mScrewChannelEditControl!.Angulation);
			}
		}

		/// <summary>
		/// Mouse left button down handling
		/// </summary>
		public override void LMouseDown(object sender, MouseButtonEventArgs e)
		{
			// A middle click inside the 4-pixel tolerance deletes one point as its own undo
			// transaction; a miss rolls back and returns unless the click is a pan or rotate
			// gesture.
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
				mCc.Controller?.MouseDown(sender, e);
				return;
			}


			if (mMouseLMouseUpHandler != null)
				mCc.NavigationStack.PopMouseUpHandler();
			mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
			mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

			bool bCancelCmd = false;
			if (mScrewChannelEditControl != null)
			{
				// This transaction stays open for the whole drag and closes in LMouseUp.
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

			try
			{
				// Execute modify
				mScrewChannelEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
				// The final angle is reported before the commit; if the handler throws, the whole
				// drag is rolled back.
				AngulationModified?.Invoke(mScrewChannelEditControl!.Angulation);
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
			// still forwarded to the default controller.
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
		~MoveScrewChannelCylinder()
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
