/*
 * Runs the application's bottom status strip and its save-and-close and close-without-save
 * buttons. The constructor creates both buttons and sets them up from application settings. It
 * then fills the inherited inner strip with the progress bar, a spacer and the optional items, and
 * sizes its image scaling from the button images. Assigning Model subscribes to the model's add
 * and remove events and to field changes on each part. Those handlers rerun SetRestrictions, which
 * enables save-and-close only when blanks exist and no part is system locked. Dispose removes
 * these subscriptions again.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Toolbars;
using fmInterfaceBase.Forms;

#endregion

namespace fmHyperDent.ToolBars
{
	/// <summary>
	/// HyperDentStatusStrip
	/// </summary>
	public class HyperDentStatusStrip : InterfaceBaseStatusStrip
	{	
		#region Member variables
		/// <summary>
		/// Both buttons are created in the constructor before InitializeToolStripButtons runs,
		/// because that method sets their properties directly.
		/// </summary>
		protected ToolStripButton mToolStripButtonAppSaveAndClose;
		protected ToolStripButton mToolStripButtonAppCloseWithoutSave;
		#endregion
		
		#region Root model access
		/// <summary>
		/// The setter unsubscribes from the previous model first, so a replaced model no longer
		/// changes the button state.
		/// </summary>
		public DomainModel Model
        {
            get { return mModel; }
            set
            {
                if ( mModel != null )
                {
                    mModel.ObjectAdded -= new ObjectAddedHandler( mModel_ObjectAdded );
                    mModel.ObjectRemoved -= new ObjectRemovedHandler( mModel_ObjectRemoved );
                    mModel = null;
                }

                mModel = value;

                mModel.ObjectAdded += new ObjectAddedHandler( mModel_ObjectAdded );
                mModel.ObjectRemoved += new ObjectRemovedHandler( mModel_ObjectRemoved );

				// Parts that exist now are subscribed here; parts added later are subscribed in
				// mModel_ObjectAdded and released in mModel_ObjectRemoved.
				NestedPart[] parts = mModel.GetParts();
				if ( parts != null && parts.Length > 0 )
				{
					foreach ( NestedPart part in parts )
					{
						part.FieldChanged += new FieldChangedHandler( nestedPart_FieldChanged );
					}
				}
				// Button state is updated at once, so it matches the new model before any model
				// event fires.
				SetRestrictions();
            }
        }
		private DomainModel mModel = null;
		#endregion

		private System.ComponentModel.IContainer components = null;

		#region Constructor
		public HyperDentStatusStrip()
			: base()
		{
			//
			// The Windows Form Designer requires the following call.
			//
			InitializeComponent();

			mToolStripButtonAppSaveAndClose = new ToolStripButton();
			mToolStripButtonAppCloseWithoutSave = new ToolStripButton();

			InitializeToolStripButtons();
			BuildToolStrip();
			SetImageScalingSize();
		}
		#endregion

		#region Init ToolStrip

		private void InitializeToolStripButtons()
		{
			// A size of 44 is used when "uiIconRes_main" is not set; the value goes to
			// GetImageWithBackground for both buttons. A stored value that is not a boxed int
			// makes the cast throw.
			int iconRes = 44;
			AppGlobals glob = AppGlobals.Instance();
			if ( glob != null )
			{
				object obj = null;
				obj = glob.GetValue( "uiIconRes_main" );
				if ( obj != null )
					iconRes = ( int )obj;
			}

			mToolStripButtonAppSaveAndClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			mToolStripButtonAppSaveAndClose.Image = fmInterfaceBase.Globals.GetImageWithBackground( fmHyperDent.Globals.imageButtonAppSaveAndClose, iconRes );
			mToolStripButtonAppSaveAndClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			mToolStripButtonAppSaveAndClose.Text = "Save and close hyperDENT";
			mToolStripButtonAppSaveAndClose.Tag = "Form_HyperDent_SaveAndClose";
			mToolStripButtonAppSaveAndClose.Click += new System.EventHandler( mToolStripButtonAppSaveAndClose_Click );

			// The button is hidden only when the setting exists and is false, so a missing setting
			// leaves it visible here. BuildToolStrip, however, adds the button only when the same
			// setting exists and is true.
			if ( AppGlobals.Instance().GetValue( "statusSaveAndCloseButtonVisible" ) != null && !(bool)AppGlobals.Instance().GetValue( "statusSaveAndCloseButtonVisible" ) )
				mToolStripButtonAppSaveAndClose.Visible = false;

			mToolStripButtonAppCloseWithoutSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			mToolStripButtonAppCloseWithoutSave.Image = fmInterfaceBase.Globals.GetImageWithBackground( fmHyperDent.Globals.imageButtonAppCloseWithoutSave, iconRes );
			mToolStripButtonAppCloseWithoutSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			mToolStripButtonAppCloseWithoutSave.Text = "Close hyperDENT without saving";
			mToolStripButtonAppCloseWithoutSave.Tag = "Form_HyperDent_CloseWithoutSave";
			mToolStripButtonAppCloseWithoutSave.Click += new System.EventHandler( mToolStripButtonAppCloseWithoutSave_Click );

			if ( AppGlobals.Instance().GetValue( "statusCloseWithoutSaveButtonVisible" ) != null && !(bool)AppGlobals.Instance().GetValue( "statusCloseWithoutSaveButtonVisible" ) )
				mToolStripButtonAppCloseWithoutSave.Visible = false;
		}

		/// <summary>
		/// Rebuilds the inner strip in a fixed order: progress bar and spacer first, then
		/// information, view vector, close-without-save and save-and-close. Each of the last four
		/// is added only when its setting is present and true.
		/// </summary>
		private void BuildToolStrip()
		{
			mStatusStrip.Items.Clear();

			mStatusStrip.Items.Add( this.mToolStripProgressBar );
			mStatusStrip.Items.Add( this.mLabelEmptySpace );

			if ( AppGlobals.Instance().GetValue( "showInfoBottomStatusBar" ) != null && (bool)AppGlobals.Instance().GetValue( "showInfoBottomStatusBar" ) )
				mStatusStrip.Items.Add( this.mToolStripInformation );

			if ( AppGlobals.Instance().GetValue( "showViewVectorBottomStatusBar" ) != null && (bool)AppGlobals.Instance().GetValue( "showViewVectorBottomStatusBar" ) )
				mStatusStrip.Items.Add( this.mToolStripViewVector );

			if ( AppGlobals.Instance().GetValue( "statusCloseWithoutSaveButtonVisible" ) != null && (bool)AppGlobals.Instance().GetValue( "statusCloseWithoutSaveButtonVisible" ) )
				mStatusStrip.Items.Add( this.mToolStripButtonAppCloseWithoutSave );

			if ( AppGlobals.Instance().GetValue( "statusSaveAndCloseButtonVisible" ) != null && (bool)AppGlobals.Instance().GetValue( "statusSaveAndCloseButtonVisible" ) )
				mStatusStrip.Items.Add( this.mToolStripButtonAppSaveAndClose );
		}

		/// <summary>
		/// Only items whose exact runtime type is ToolStripButton are measured, so subclasses are
		/// skipped, and width and height are maximized separately. Images of 32x24 and 24x32 give a
		/// 32x32 scaling size. When no button was added, the result is 0x0.
		/// </summary>
		private void SetImageScalingSize()
		{
			int width = 0, height = 0;

			ToolStripButton btn = null;
			foreach ( object obj in this.mStatusStrip.Items )
			{
				if ( obj.GetType() == typeof( ToolStripButton ) )
				{
					btn = (ToolStripButton)obj;
					if ( btn.Image.Size.Width > width )
						width = btn.Image.Size.Width;
					if ( btn.Image.Size.Height > height )
						height = btn.Image.Size.Height;
				}
			}
			this.mStatusStrip.ImageScalingSize = new Size( width, height );
		}
		#endregion		

		#region Form events

		/// <summary>
		/// Saves the model and then calls CancelCalcAndExit on the application form; nothing
		/// happens when no application form is available.
		/// </summary>
		protected virtual void mToolStripButtonAppSaveAndClose_Click( object sender, System.EventArgs e )
		{
			fmHyperDentForm form = Globals.GetApplicationForm();
			if ( form == null )
				return;

			form.DoSaveModel();
			form.CancelCalcAndExit();
		
		}

		/// <summary>
		/// Closes the application form without calling any save first.
		/// </summary>
		protected virtual void mToolStripButtonAppCloseWithoutSave_Click( object sender, System.EventArgs e )
		{
			fmHyperDentForm form = Globals.GetApplicationForm();
			if ( form == null )
				return;

			form.Close();
		
		}
		#endregion

		#region Private methods

		/// <summary>
		/// A newly added part is subscribed so its later field changes update the restrictions;
		/// added objects that are not NestedPart are ignored.
		/// </summary>
		private void mModel_ObjectAdded( object sender, object obj )
		{
			NestedPart part = obj as NestedPart;
			if ( part == null )
				return;

			part.FieldChanged += new FieldChangedHandler( nestedPart_FieldChanged );
			this.SetRestrictions();
		}

		/// <summary>
		/// Mirrors the add handler, so a removed part no longer triggers SetRestrictions.
		/// </summary>
		private void mModel_ObjectRemoved( object sender, object obj )
		{
			NestedPart part = obj as NestedPart;
			if ( part == null )
				return;

			part.FieldChanged -= new FieldChangedHandler( nestedPart_FieldChanged );
			this.SetRestrictions();
		}

		private void nestedPart_FieldChanged( object sender, string fieldname )
		{
			// Only these four field names affect the restrictions; any other field change causes
			// no recomputation.
			if ( fieldname == "processstatus" ||
					fieldname == "toolpathsexist" ||
					fieldname == "userlocked" ||
					fieldname == "systemlocked" )
			{
				this.SetRestrictions();
			}
		}
		/// <summary>
		/// Reads Model, so it must run only after a model has been assigned; SetEnabled(true) also
		/// calls it. The save-and-close button is the only one it changes.
		/// </summary>
		private void SetRestrictions()
		{
			bool systemLocked = false;
			NestedPart[] parts = Model.GetParts();
			if ( parts != null)
			{
				foreach(NestedPart part in parts)
				{
					if ( part.GetSystemLocked() )
					{
						systemLocked = true;
						break;
					}
				}
			}
			// Either condition disables save-and-close on its own. With two blanks and parts
			// [unlocked, system locked], the loop finds the lock and the button ends disabled.
			// With zero blanks, the button is disabled whatever the lock state.
			if (fmInterfaceBase.Globals.GetCommandContext().GetAllBlanks().Count == 0)
			{
				mToolStripButtonAppSaveAndClose.Enabled = false;
			}
			else
			{
				if ( systemLocked )
				{
					mToolStripButtonAppSaveAndClose.Enabled = false;
				}
				else
				{
					mToolStripButtonAppSaveAndClose.Enabled = true;
				}
			}

			Invalidate();
		}
		#endregion	

		#region Public methods
		/// <summary>
		/// Shows the view direction text in the view vector field.
		/// </summary>
		public void SetViewVectorText( string text )
		{
			mToolStripViewVector.Text = text;
		}

		/// <summary>
		/// Sets both buttons to the given state. When enabling, save-and-close is checked again by
		/// SetRestrictions and can still end disabled, while close-without-save stays enabled.
		/// </summary>
		public void SetEnabled( bool enabled )
		{
			mToolStripButtonAppSaveAndClose.Enabled = enabled;
			mToolStripButtonAppCloseWithoutSave.Enabled = enabled;

			if ( enabled )
				SetRestrictions();
        }
		#endregion
		
		#region IDisposable
        /// <summary>
        /// mHasBeenDisposed makes repeated calls return early. Managed cleanup removes every
        /// handler this class added to the model and its parts, so their event lists no longer hold
        /// delegates to this strip.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if ( mHasBeenDisposed )
				return;

            if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}

				if ( mModel != null )
				{
					NestedPart[] parts = mModel.GetParts();
					if ( parts != null && parts.Length > 0 )
					{
						foreach ( NestedPart part in parts )
						{
							if ( part == null )
								continue;

							// Removing a newly created delegate works because delegate equality
							// compares the target object and the method.
							part.FieldChanged -= new FieldChangedHandler( nestedPart_FieldChanged );
						}
					}
					mModel.ObjectAdded -= new ObjectAddedHandler( mModel_ObjectAdded );
					mModel.ObjectRemoved -= new ObjectRemovedHandler( mModel_ObjectRemoved );
					mModel = null;
				}
			}

			base.Dispose( disposing );
			mHasBeenDisposed = true;
		}
		#endregion
		
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
		
		#endregion
	}
}
