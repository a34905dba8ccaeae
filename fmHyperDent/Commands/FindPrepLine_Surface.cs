/*
 * A FindPrepLine command variant that prompts the user to start a drawing mode and offers a lazily
 * built, shared label. While it runs, EditWorkingSurface is added to the base set of allowed
 * commands, and mouse moves go to the mCc controller rather than to the base handler.
 */
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using System.Collections.Generic;

namespace fmHyperDent.Commands
{
	public sealed class FindPrepLine_Surface : FindPrepLine
	{
		/// <summary>
		/// Shared by all instances and built on the first GetLabel call; the context argument is
		/// not used.
		/// </summary>
		private static Sylenix.Utils.LocString mLabel;

		public FindPrepLine_Surface() : base()
		{
			commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_FindPrepLine_Surface_MainMessage","Click on button to start drawing mode.");
		}

		public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
		{
			if( mLabel == null )
			{
				mLabel = new Sylenix.Utils.LocString( "Command_FindPrepLine_Surface_Label", "Draw user-defined area" );
			}
			return mLabel;				
		}


		public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
		{
			List<System.Type> validCommands = base.GetValidCommandsInContext(cc);

			// Appended after the base list, so every base entry stays allowed; no duplicate check
			// is made.
			validCommands.Add(typeof( EditWorkingSurface ));

			return validCommands;
		}

		public override bool PreExecute( CommandContext cc )
		{
			return base.PreExecute(cc);
		}

		public override void PostExecute( CommandContext cc )
		{
			base.PostExecute(cc);
		}

		#region Mouse, Key & Menu Handling

		public override void MouseMove( object sender, fmInterfaceBase.Interaction.Events.MouseEventArgs e )
		{
			// Moves are dropped while no controller is set, and base MouseMove is never called
			// here, unlike MouseDown and MouseUp.
			if( mCc.Controller != null )
				mCc.Controller.MouseMoveInfo( sender, e );			
		}

		public override void MouseDown( object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e ) 
		{
			base.MouseDown(sender, e);
		}

		public override void MouseUp( object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e ) 
		{
			base.MouseUp(sender, e);
		}

		#endregion
	}
}
