using System;
using System.Text;
using Sylenix.Xml;
using Sylenix.Files;
using Sylenix.Geo;
using Sylenix.Geo.Topology;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.IO;
using Sylenix.Math;
using Sylenix.Dental;
using Sylenix.Tesselation;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using InfoBox;


namespace fmHyperDent.AppLogic
{
	/// <summary>
	/// Summary description for EventResponses.
	/// </summary>
	public sealed class EventResponses
	{
		/// <summary>
		/// The last set projecttypeview.
		/// </summary>
		private static ProjectTypeView mLastProjectTypeView = ProjectTypeView.None;

		/// <summary>
		/// Gets the last set projecttypeview.
		/// </summary>
		public static ProjectTypeView LastProjectTypeView
		{
			get
			{
				return mLastProjectTypeView;
			}
		}// end property LastProjectTypeView


		/// <summary>
		/// The fixture needs to be refreshed.
		/// </summary>
		/// <param name="fixture">The fixture.</param>
		public static void FixtureChanged( Sylenix.Dental.Fixture fixture )
		{
				// Both pre and target rotations default to zero about +Z, so with no scene nothing
				// is rotated.
				double preAngle = 0;
				double angle = 0;
				Vector3d		preAxis = new Vector3d(0,0,1);
				Vector3d		axis = new Vector3d(0,0,1);
                
				if( Globals.GetCommandContext() != null && Globals.GetCommandContext().Scene != null )
				{
					// Get current rotation pre angle and axis
					preAngle = Globals.GetCommandContext().Scene.GetViewPreAngle();
					preAxis = Globals.GetCommandContext().Scene.GetViewPreAxis();
				
					// Read from the app properties, defaulting to true when the key or the
					// instance is missing; the value is not used further here.
					bool	revaluate = Sylenix.Dental.AppGlobals.Instance() != null && 
									((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("usedevview") != null ? 
									(bool) ((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("usedevview") : true;
				
					// Reset the view preangle and axis
					Globals.GetCommandContext().Scene.SetViewPreRotation(0, new Vector3d(0,0,1));
				
					// Reset the view
					angle = 0;
					axis = new Vector3d(0,0,1);
					// Exact comparison; the camera is only turned when the stored pre rotation
					// differs from zero about +Z, so an unrotated view is not refreshed.
					if(!(preAngle == angle && preAxis.X == axis.X && preAxis.Y == axis.Y && preAxis.Z == axis.Z ) )
					{
						// The old pre rotation is undone first by rotating back by its negative
						// angle about the origin, then the new one is applied.
						if(preAngle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(preAxis, -preAngle, new Point3d(0,0,0), false);
						if(angle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(axis, angle, new Point3d(0,0,0), false);

						// Refresh the scene
						Globals.GetCommandContext().Scene.raise_SceneInvalid();

						if (Globals.GetApplicationForm() != null)
							Globals.GetApplicationForm().UpdateViewVectorInfo();
					}// end if(preAngle != angle...)
				}// end if(... && Globals.GetCommandContext().Scene != null)
		}// end method FixtureChanged


		/// <summary>
		/// Reupdates the stored view to all stored blanks
		/// </summary>
		public static void ReupdateCurrentProjectTypeView()
		{
			// Any stored view other than laser sintering, including None, is replayed as dental;
			// newModel false keeps the stored view.
			HandleProjectTypeView((mLastProjectTypeView == ProjectTypeView.LaserSintering ? Sylenix.Dental.ProjectType.LaserSintering: Sylenix.Dental.ProjectType.Dental), false);
		}// end method ReupdateCurrentProjectTypeView



		/// <summary>
		/// Rotates the whole scene for the requisted projecttype.
		/// </summary>
		/// <param name="projectType">The projecttype</param>
		/// <param name="newModel">True if got called by new Model.</param>
		public static void HandleProjectTypeView( Sylenix.Dental.ProjectType projectType, bool newModel )
		{
			// Every project type other than laser sintering maps to the milling view.
			ProjectTypeView		projView = projectType == Sylenix.Dental.ProjectType.LaserSintering ? ProjectTypeView.LaserSintering : ProjectTypeView.Milling;

			// on open asume dental
			if( newModel == true )
			{
				// A new model clears the stored view; a Model project type then forces the laser
				// sintering view.
				mLastProjectTypeView = ProjectTypeView.None;
				if( projectType == Sylenix.Dental.ProjectType.Model )
				{
					mLastProjectTypeView = ProjectTypeView.LaserSintering;
					projView = ProjectTypeView.LaserSintering;
				}
			}

			// handle the projecttypeorientation
			HandleProjectTypeOrientation(projView);
			// handle the projekttypeblank representatin
			HandleProjectTypeBlankRepresentation(projView);

			// Stored only after both handlers ran, so they see the previous view through
			// mLastProjectTypeView if needed.
			mLastProjectTypeView = projView;
		}// end method HandleProjectTypeView

		/// <summary>
		/// Reapplies the stored view as is; if it is still None, orientation resets to zero and
		/// blanks and fixture are shown as in the dental view.
		/// </summary>
		public static void UpdateProjectTypeView()
		{
			// handle the projecttypeorientation
			HandleProjectTypeOrientation(mLastProjectTypeView);
			// handle the projekttypeblank representatin
			HandleProjectTypeBlankRepresentation(mLastProjectTypeView);
		}// end method UpdateProjectTypeView



		/// <summary>
		/// Handles the scene orientation matrix.
		/// </summary>
		/// <param name="prTypeOrientation">The project type view.</param>
		public static void HandleProjectTypeOrientation( ProjectTypeView	prTypeOrientation )
		{
			Vector3d		preAxis = new Vector3d(0,0,1);
			double			preAngle = 0;
			Vector3d		axis = new Vector3d(0,0,1);
			double			angle = 0;

			if( Globals.GetCommandContext() != null && Globals.GetCommandContext().Scene != null )
			{
				// Get current rotation pre angle and axis
				preAngle = Globals.GetCommandContext().Scene.GetViewOrientationAngle();
				preAxis = Globals.GetCommandContext().Scene.GetViewOrientationAxis();
					
				// Laser sintering turns the view 180 degrees about X; every other view, including
				// None, resets the angle to zero.
				if( prTypeOrientation == ProjectTypeView.LaserSintering )
				{
					// rotate evtl by 180° around the x axis
					angle = 180;
					axis = new Vector3d(1,0,0);

					// Reset the view pre rotation for laser sintering
					Globals.GetCommandContext().Scene.SetViewOrientationRotation(angle, axis);
					// Skipped when the stored orientation already equals the target, so repeated
					// calls do not flip the view again.
					if(!(preAngle == angle && preAxis.X == axis.X && preAxis.Y == axis.Y && preAxis.Z == axis.Z ) )
					{
						if(preAngle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(preAxis, -preAngle, new Point3d(0,0,0), false);
						if(angle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(axis, angle, new Point3d(0,0,0), false);
					}// end if(preAngle != angle...)
				}
				else
				{
					// reset the orientation angle to 0
					angle = 0;
					axis = new Vector3d(1,0,0);
					// Reset the view pre rotation
					Globals.GetCommandContext().Scene.SetViewOrientationRotation(angle, axis);
					if(!(preAngle == angle && preAxis.X == axis.X && preAxis.Y == axis.Y && preAxis.Z == axis.Z ) )
					{
						if(preAngle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(preAxis, -preAngle, new Point3d(0,0,0), false);
						if(angle != 0)
							Globals.GetCommandContext().Scene.RotateCamera(axis, angle, new Point3d(0,0,0), false);
					}// end if(preAngle != angle...)
				}// end if(prTypeOrientation == ProjectTypeView.LaserSintering)

				// Refresh the scene
				Globals.GetCommandContext().Scene.raise_SceneInvalid();

				if (Globals.GetApplicationForm() != null)
					Globals.GetApplicationForm().UpdateViewVectorInfo();

			}// end if(... && Globals.GetCommandContext().Scene != null)
		}// end method HandleProjectTypeOrientation


		/// <summary>
		/// Handles the representation of blank and fixture.
		/// </summary>
		/// <param name="prTypeOrientation">The project type view.</param>
		public static void HandleProjectTypeBlankRepresentation( ProjectTypeView	prTypeOrientation )
		{
			fmInterfaceBase.Commands.CommandContext		commandCtx = Globals.GetCommandContext();

			// Blanks and fixture are only toggled for projects of type Model; all others leave
			// visibility untouched.
			if( commandCtx == null || commandCtx.Model == null || commandCtx.Model.GetProjectType() != Sylenix.Dental.ProjectType.Model )
				return;

			Sylenix.Dental.Fixture				fixture = commandCtx.Model.GetFixture();

			// iterate through all blanks
			System.Collections.Generic.List<Sylenix.Dental.BlankModel> stlModelBlanks = new System.Collections.Generic.List<Sylenix.Dental.BlankModel>();
			// Null blank models are dropped while collecting, so the loops below only meet blanks
			// that may lack geometry.
			for( uint i = 0; i < commandCtx.Model.CountBlankmodels(); i++ )
			{
				Sylenix.Dental.BlankModel	blModel = commandCtx.Model.GetBlankmodelAt(i);

				if( blModel == null )
					continue;

				stlModelBlanks.Add(blModel);
			}// end for(... all blankmodel

			// Laser sintering shows the blanks and hides the fixture; every other view does the
			// opposite.
			if( prTypeOrientation == ProjectTypeView.LaserSintering )
			{
				foreach( Sylenix.Dental.BlankModel blModel in stlModelBlanks )
				{
					if( blModel == null || blModel.GetBlank() == null )
						continue;

					commandCtx.Scene.Show(blModel.GetBlank(), false);
				}
				// blank should be visible, fixture invisible
				if( fixture != null )
					commandCtx.Scene.Hide(fixture, false);
			}
			else
			{
				foreach( Sylenix.Dental.BlankModel blModel in stlModelBlanks )
				{
					if( blModel == null || blModel.GetBlank() == null )
						continue;

					commandCtx.Scene.Hide(blModel.GetBlank(), false);
				}
				// blank should be invisible, fixture visible
				if( fixture != null )
					commandCtx.Scene.Show(fixture, false);
			}// end if(prTypeOrientation == ProjectTypeView.LaserSintering)

		}// end, HandleProjectTypeBlankRepresentation

		/// <summary>
		/// Inits Form with the selected SlmMachine
		/// </summary>
		/// <param name="curMach">The selected machine.</param>
		public static void InitializeSLM(Sylenix.Dental.LSMachine	curMach)
		{
			if (Globals.GetApplicationForm() != null )
			{
				Globals.GetApplicationForm().UpdateBackgroundText();
			}
			// Zooming to fit is only done while the laser sintering view is active.
			if( mLastProjectTypeView == ProjectTypeView.LaserSintering )
			{
				((Sylenix.Graphics.Scene)Globals.GetCommandContext().Scene).ZoomAll();
			}
		}// end, InitializeSLM


		/// <summary>
		/// Gets or sets the currently selected lsmachine.
		/// </summary>
		public static Sylenix.Dental.LSMachine		CurrentLSMachine
		{
			get
			{
				// return the machine of current commandcontext model
				if( Globals.GetCommandContext() == null )
					return null;

				Sylenix.Dental.DomainModel	dentalModel = Globals.GetCommandContext().Model;
			
				if( dentalModel != null )
					return dentalModel.GetLSMachine();
				else
					return null;

			}
			set
			{
				// set the machine of current commandcontext model
				if( Globals.GetCommandContext() == null )
					return;

				Sylenix.Dental.LSMachine	lsSystem = value;
				Sylenix.Dental.DomainModel	dentalModel = Globals.GetCommandContext().Model;
			
				if( dentalModel != null )
				{
					// A failing machine assignment is reported in a message box and the view is
					// still rebuilt afterwards.
					try
					{
						dentalModel.SetLSMachine(lsSystem);
					}
					catch(Exception ex)
					{
						LocString	valTitle = new LocString("Msg_Title_Error","Error");
						Globals.ShowMessageBox(ex.Message, valTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error );
					}// end catch
				}

				// rebuild the view stuff
				fmHyperDentForm		form = Globals.GetApplicationForm();

				if( form != null )
				{
					form.UpdateBackgroundText();
				}
				Sylenix.Dental.ModelScene	scene = Globals.GetCommandContext().Scene;
				// The scene is null-checked here, unlike in InitializeSLM, before zooming to fit.
				if( scene != null && mLastProjectTypeView == ProjectTypeView.LaserSintering )
				{
					((Sylenix.Graphics.Scene)scene).ZoomAll();
				}
			}
		}// end property CurrentLSMachine

	}// end class EventResponses
}// end namespace
