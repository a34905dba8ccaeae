/*
 * Sets the shared fields that InstallComponentsDoWork reads, runs that work in a modal progress
 * dialog owned by the main window, and sorts any exception by the hot-phase flag. While that flag
 * is set, the database is being changed, so InitiateDatabaseRollback relaunches with the backup
 * paths and shuts down. Before that point only an error message is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InfoBox;
using Sylenix.Utils;
using melreLor.Controls;
using zalviNor.Process;

namespace melreLor
{
	public partial class App
	{
		/// <summary>
		/// Downloads, extracts and imports the components (removing the installed versions first
		/// when isUpdate). A failure once the database is being changed rolls it back; false when
		/// the installation did not complete.
		/// </summary>
		public bool InstallComponents ( IEnumerable<ComponentTreeItem> componentsToInstall, bool isUpdate )
		{
			var logger = new Logger ( GetType ( ) );
			logger.Log_Debug ( "entered" );

			// A null list becomes empty, so the check below returns false before any dialog opens.
			mComponentsToInstall  = componentsToInstall?.ToList ( ) ?? new List<ComponentTreeItem> ( );
			mIsUpdate             = isUpdate;
			mIsHotPhase           = false;
			mCurrentComponentName = null;
			if ( !mComponentsToInstall.Any ( ) )
			{
				return false;
			}
			try
			{
				var caption = mComponentsToInstall.Skip ( 1 ).Any ( ) ? new LocString ( "UpdateCenter_Caption_Installing", "Installing components" ) : new LocString ( "UpdateCenter_Caption_Installing1", "Installing component" );
				var waitDialog = new WaitForProcessModal ( InstallComponentsDoWork, MainWindow )
				{
					CaptionText             = caption,
					IsCancelButtonDisplayed = false,
					IsElapsedTimeDisplayed  = false,
					PreparingStatusMessage  = new LocString ( "UpdateCenter_Status_Preparing", "Preparing..." )
				};
				waitDialog.Run ( );
			}
			catch ( Exception ex )
			{
				logger.Log_Debug ( ex.Message );
				if ( mIsHotPhase )
				{
					InitiateDatabaseRollback ( mCurrentComponentName, true );
				}
				else
				{
					ShowCustomMessageBox ( ex.Message, InformationBoxIcon.Error );
				}
				return false;
			}
			finally
			{
				mIsHotPhase = false;
			}

			logger.Log_Debug ( "passed" );
			return true;
		}
	}
}
