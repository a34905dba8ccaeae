/*
 * Builds the operation toolbar and shows only the buttons for the current project type. The
 * constructor takes the non-null items of three toolbars that the tool builder supplies and stores
 * them in three private lists. It then asks the builder to remove those source toolbars and
 * registers this strip in their place. NewModel clears the strip and refills it from the one list
 * that matches the type. The lists persist, so the same item objects are reinserted each time the
 * type changes, and a type with no matching branch leaves the strip empty.
 */
#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

#endregion

namespace fmHyperDent.ToolBars
{
	/// <summary>
	/// HyperDentOperationToolbar
	/// </summary>
	public class HyperDentOperationToolStrip : CustomToolStrip
	{
		#region Member variables
		/// <summary>
		/// Each list stays null when the constructor gets no tool builder; the insert methods then
		/// add nothing, so the strip stays empty for every project type.
		/// </summary>
		private List<ToolStripItem> mOperationMillingList = null;
		private List<ToolStripItem> mOperationLaserSinteringList = null;
		private List<ToolStripItem> mOperationHybridList = null;
		#endregion

		#region Constructor
		public HyperDentOperationToolStrip( UIToolBuilder uiToolBuilder, DomainModel model )
			: base()
		{


			// Milling
			if ( uiToolBuilder != null )
			{
				// Only this milling source toolbar supplies the strip's back color and grip style;
				// the laser sintering and hybrid toolbars are read for their items only.
				ToolStrip tmp = uiToolBuilder.GetToolStrip( "operationToolbar" );
				mOperationMillingList = new List<ToolStripItem>();
				if ( tmp != null )
				{
					BackColor = tmp.BackColor;
					GripStyle = tmp.GripStyle;

					if ( tmp.Items != null && tmp.Items.Count > 0 )
					{
						// Item references are collected here and added to this strip later, in
						// NewModel, so only the list for the active type appears.
						foreach ( ToolStripItem tsi in tmp.Items )
						{
							if ( tsi == null )
								continue;

							mOperationMillingList.Add( tsi );
						}
					}
				}

				// Laser Sintering
				ToolStrip tmpLaserSintering = uiToolBuilder.GetToolStrip( "operationLaserSinteringToolbar" );
				mOperationLaserSinteringList = new List<ToolStripItem>();
				if ( tmpLaserSintering != null )
				{
					if ( tmpLaserSintering.Items != null && tmpLaserSintering.Items.Count > 0 )
					{
						foreach ( ToolStripItem tsi in tmpLaserSintering.Items )
						{
							if ( tsi == null )
								continue;

							mOperationLaserSinteringList.Add( tsi );
						}
					}
				}

				// Hybrid
				ToolStrip tmpHybrid = uiToolBuilder.GetToolStrip( "operationHybridToolbar" );
				mOperationHybridList = new List<ToolStripItem>();
				if ( tmpHybrid != null )
				{
					if ( tmpHybrid.Items != null && tmpHybrid.Items.Count > 0 )
					{
						foreach ( ToolStripItem tsi in tmpHybrid.Items )
						{
							if ( tsi == null )
								continue;

							mOperationHybridList.Add( tsi );
						}
					}
				}


				// uiToolBuilder returns some unexpected/wrong toolstrips, so remove them after all 
				uiToolBuilder.External_RemoveToolStrip( tmp );  
				uiToolBuilder.External_RemoveToolStrip( tmpLaserSintering );  
				uiToolBuilder.External_RemoveToolStrip( tmpHybrid );  
				
				uiToolBuilder.External_AddToolStrip( this );
			}




			// Init with type
			ProjectType type = model != null ? model.GetProjectType() : ProjectType.unknown;
			// An unknown type, including the case of no model, falls back to the model in the
			// global command context. If that is missing too, milling is used: with model null and
			// no context model, the milling items are shown.
			if ( type == ProjectType.unknown )
			{
				type = fmInterfaceBase.Globals.GetCommandContext() != null && fmInterfaceBase.Globals.GetCommandContext().Model != null ? fmInterfaceBase.Globals.GetCommandContext().Model.GetProjectType() : ProjectType.milling;
			}
			NewModel( type );

			UIToolBuilder.SetImageScalingSize( this );
			RenderMode = ToolStripRenderMode.Professional;
			Renderer = new fmInterfaceBase.Toolbars.ToolStripRenderer();
		}
		#endregion

		#region Thread safe call

		/// <summary>
		/// Rebuilds the strip for a project type. Layout is suspended while clearing and refilling,
		/// and the finally block resumes it even if an insert throws. Unknown or any other
		/// unmatched type leaves the strip cleared with no items.
		/// </summary>
		public void NewModel( ProjectType type )
		{
			try
			{
				SuspendLayout();
				Items.Clear();

				if ( type == ProjectType.milling )
				{
					this.InsertMillingItems();
				}
				else if ( type == ProjectType.laserSintering )
				{
					this.InsertLaserSinteringItems();
				}
				else if ( type == ProjectType.hybrid )
				{
					this.InsertHybridItems();
				}
			}
			finally
			{
				ResumeLayout();
			}
		}
		#endregion

		#region Private methods

		/// <summary>
		/// Adds the stored milling items in their original toolbar order and does nothing when the
		/// list is null or empty; the other two insert methods follow the same rule.
		/// </summary>
		private void InsertMillingItems()
		{
			if ( mOperationMillingList != null )
			{
				if ( mOperationMillingList.Count > 0 )
					Items.AddRange( mOperationMillingList.ToArray() );
			}
		}

		private void InsertLaserSinteringItems()
		{
			if ( mOperationLaserSinteringList != null )
			{
				if ( mOperationLaserSinteringList.Count > 0 )
					Items.AddRange( mOperationLaserSinteringList.ToArray() );
			}
		}

		private void InsertHybridItems()
		{
			if ( mOperationHybridList != null )
			{
				if ( mOperationHybridList.Count > 0 )
					Items.AddRange( mOperationHybridList.ToArray() );
			}
		}

		#endregion

	}
}
