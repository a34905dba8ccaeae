/*
 * Builds the view toolbar: the main view items appear for every project type, and hybrid items are
 * added only for hybrid projects. The constructor captures items from two builder toolbars and
 * turns the hybrid buttons into check-on-click toggles. It also fetches the "hybridModes" group.
 * NewModel rebuilds the items, and for hybrid it also runs the laser sintering view command and
 * checks that button in the group. Hybrid_IsModeEnabled reads back the checked state of a hybrid
 * toggle by its command type name.
 */
#region Using directives

using System.Collections.Generic;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;

#endregion

namespace fmHyperDent.ToolBars
{
	/// <summary>
	/// HyperDentViewToolStrip
	/// </summary>
	public class HyperDentViewToolStrip : CustomToolStrip
	{
		#region Member variables
		/// <summary>
		/// Both lists stay null without a tool builder; NewModel then finds nothing to insert.
		/// </summary>
		private List<ToolStripItem> mViewMainList = null;
		private List<ToolStripItem> mViewHybridList = null;

		private IGroupItem mHybridRadioButtonGroup = null;
		#endregion

		#region Constructor
		public HyperDentViewToolStrip( UIToolBuilder uiToolBuilder, DomainModel model )
			: base()
		{
			// Main view
			if ( uiToolBuilder != null )
			{
				ToolStrip tmp = uiToolBuilder.GetToolStrip( "viewToolbar" );
				mViewMainList = new List<ToolStripItem>();
				// Unlike in the operation strip, the color and grip style are copied only when
				// this source toolbar has at least one item.
				if ( tmp != null && tmp.Items != null && tmp.Items.Count > 0 )
				{
					BackColor = tmp.BackColor;
					GripStyle = tmp.GripStyle;

					if ( tmp.Items != null && tmp.Items.Count > 0 )
					{
						foreach ( ToolStripItem tsi in tmp.Items )
						{
							if ( tsi == null )
								continue;

							mViewMainList.Add( tsi );
						}
					}
				}

				ToolStrip tmpHybrid = uiToolBuilder.GetToolStrip( "viewHybridToolbar" );
				mViewHybridList = new List<ToolStripItem>();
				if ( tmpHybrid != null && tmpHybrid.Items != null && tmpHybrid.Items.Count > 0 )
				{
					foreach ( ToolStripItem tsi in tmpHybrid.Items )
					{
						if ( tsi == null )
							continue;

						// Buttons are made to toggle their checked state on click, and
						// Hybrid_IsModeEnabled looks only at such buttons. Items of other kinds
						// are kept unchanged.
						ToolStripButton tsb = tsi as ToolStripButton;
						if ( tsb != null )
						{
							tsb.CheckOnClick = true;
							mViewHybridList.Add( tsb );
						}
						else
						{
							mViewHybridList.Add( tsi );
						}
					}
				}

				// The group may be null or of another type; NewModel checks both cases before
				// using it.
				mHybridRadioButtonGroup = uiToolBuilder.GetUIGroupObjectItem( "hybridModes" );

				// because the uiToolBuilder returns unexpected, undesired toolstrips, remove here
				uiToolBuilder.External_RemoveToolStrip( tmp );				
				uiToolBuilder.External_RemoveToolStrip( tmpHybrid );				
				uiToolBuilder.External_AddToolStrip( this );
			}

			// Init with type
			ProjectType type = model != null ? model.GetProjectType() : ProjectType.unknown;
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
		/// Main items are always inserted first. For a hybrid project, the hybrid items follow,
		/// then the laser sintering view command runs and its button is checked. Each switch to
		/// hybrid therefore starts in that view.
		/// </summary>
		public void NewModel( ProjectType type )
		{
			try
			{
				SuspendLayout();
				Items.Clear();
				this.InsertMainViewItems();

				if ( type == ProjectType.hybrid )
				{
					this.InsertHybridItems();

					CommandHandler.GetInstance().CommandExe( new fmHyperDent.Commands.SwitchToLaserSinteringView() );

					if ( mHybridRadioButtonGroup != null )
					{
						ToolStripRadioButtonGroup group = mHybridRadioButtonGroup as ToolStripRadioButtonGroup;
						if ( group != null )
						{
							group.CheckItem( "SwitchToLaserSinteringView" );
						}
					}
				}
			}
			finally
			{
				ResumeLayout();
			}
		}
		#endregion

		#region Private methods

		private void InsertMainViewItems()
		{
			if ( mViewMainList != null )
			{
				if ( mViewMainList.Count > 0 )
					Items.AddRange( mViewMainList.ToArray() );
			}
		}

		private void InsertHybridItems()
		{
			if ( mViewHybridList != null )
			{
				if ( mViewHybridList.Count > 0 )
					Items.AddRange( mViewHybridList.ToArray() );
			}
		}
		#endregion


		#region Public

		/// <summary>
		/// Returns the checked state of the first toggle button whose Tag is a CommandEntry whose
		/// CmdType.Name equals the argument, for example the class name SwitchToLaserSinteringView.
		/// It returns false when the list is null or empty or when no button matches.
		/// </summary>
		public bool Hybrid_IsModeEnabled( string cmdIdentfier )
		{
			if ( mViewHybridList != null && mViewHybridList.Count > 0 )
			{
				foreach ( var item in mViewHybridList )
				{
					if ( item == null )
					{
						continue;
					}

					var button = item as ToolStripButton;
					if ( button == null )
					{
						continue;
					}

					if ( button.CheckOnClick )
					{
						var entry = button.Tag as CommandEntry;
						if ( entry == null || entry.CmdType == null )
						{
							continue;
						}

						if ( entry.CmdType.Name == cmdIdentfier )
							return button.Checked;
					}
				}
			}
			return false;
		}

		#endregion

	}
}
