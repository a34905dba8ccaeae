/*
 * A WPF user control that hosts an OpenGL 3D view over a domain model. The blank model at index 0
 * acts as the single slot for the part, blank and fixture that callers show, zoom to or capture as
 * offscreen thumbnails. InitializeView builds the model and view and subscribes to the view's
 * scene-ready event. That handler applies background, shader and compute settings, raises the
 * control's own SceneReady and attaches a draw control for the current part. Placing a part
 * deletes the previous nested part from slot 0, and SetScene then swaps the draw control bound to
 * the scene. Each screenshot method fills the model, sizes the offscreen buffer, sets a camera,
 * zooms, paints, reads the bytes back as a BGRA bitmap and flips it vertically.
 */
namespace alroTia.Controls
{
	using System;
	using System.CodeDom.Compiler;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Windows.Media.Imaging;
	using zalviNor.Interfaces;
	using zalviNor.Utilities;
	using fmInterfaceBase.Interaction.Graphics;
	using alroTia.Interaction.WPF;
	using fmInterfaceBase.Interaction;
	using Sylenix.Dental;
	using Sylenix.Geo;
	using Sylenix.Graphics;
	using Sylenix.Utils;
	using Sylenix.Compute;
	using InfoBox;
	using Size = fmInterfaceBase.Interaction.Size;


	/// <summary>
	/// Interaction logic for ModelViewControl.xaml
	/// </summary>
	public partial class ModelViewControl : UserControl, IDisposable, IDestroyable
	{
		#region Member Variables
		/// <summary>
		/// Created in InitializeView as a WPFOpenGLModelView. Methods cast it back to that type to
		/// reach Controller and openGLControl. Dispose sets it to null, which is why later calls
		/// test it for null.
		/// </summary>
		protected IModelView mGraphicsView3d;
		/// <summary>
		/// The view is built on this model. Blank model 0 inside it is the slot that every Set and
		/// screenshot method reads and writes.
		/// </summary>
		protected DomainModel mModel;
		/// <summary>
		/// The part currently shown. SetMesh and SetPart delete it from blank model 0 and mark it
		/// deleted before replacing it.
		/// </summary>
		protected NestedPart mNestedPart;
		/// <summary>
		/// Owned by this control and bound to the view's scene. It is detached and disposed before
		/// each replacement and on dispose.
		/// </summary>
		protected PartDrawControl mPartDrawControl;
		/// <summary>
		/// Becomes true once SetScene has attached a draw control. While it stays false,
		/// ModelView_SceneReady calls SetScene and applies the default camera.
		/// </summary>
		protected bool mSceneSet;

		private bool mUseTransparentBackground = false;

		private bool disposed = false;

		/// <summary>
		/// Set by the scene-ready handler after the view settings are applied.
		/// </summary>
		protected bool mSceneReady;

		/// <summary>
		/// Fraction of each box extent added on both sides when zooming. An X range of 0 to 10
		/// becomes -2 to 12.
		/// </summary>
		private static double enlargePercentage = 0.2;
		#endregion

		#region Enums
		/// <summary>
		/// Chooses which bounding-box dimension SetDrawModeBoundingBox asks the draw control to
		/// show. None returns the control to standard drawing.
		/// </summary>
		public enum MeasureDimension
		{
			None = -1,
			X = 0,
			Y = 1,
			Z = 2,
		}
		#endregion

		#region Properties
		public NestedPart NestedPart
		{
			get
			{
				return mNestedPart;
			}
		}

		/// <summary>
		/// Fixed by the constructor and applied only inside ModelView_SceneReady, when the view
		/// reports its scene ready.
		/// </summary>
		public bool UseTransparentBackground
		{
			get
			{
				return mUseTransparentBackground;
			}
		}
		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// The constructor.
		/// </summary>
		public ModelViewControl()
		{
			InitializeComponent();
			InitializeView();
		}

		public ModelViewControl(bool useTransparentBackground)
		{
			// Stored before InitializeView so the value is already in place when the scene-ready
			// handler reads it.
			mUseTransparentBackground = useTransparentBackground;
			InitializeComponent();
			InitializeView();
		}

		/// <summary>
		/// Creates the model and the view over it, then hooks the view's scene-ready event so scene
		/// setup runs once the view can draw. Placing the view in grid cell 0,0 with stretch
		/// alignment makes it fill the control.
		/// </summary>
		private void InitializeView()
		{
			mModel = new DomainModel(true);
			mGraphicsView3d = new WPFOpenGLModelView(mModel);

			mGraphicsView3d.SceneReady += ModelView_SceneReady;

			AddChild(mGraphicsView3d as WPFOpenGLModelView);

			Grid.SetColumn(mGraphicsView3d as WPFOpenGLModelView, 0);
			Grid.SetRow(mGraphicsView3d as WPFOpenGLModelView, 0);
			(mGraphicsView3d as WPFOpenGLModelView).HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
			(mGraphicsView3d as WPFOpenGLModelView).VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
		}

		// NOTE: Leave out the finalizer altogether if this class doesn't 
		// own unmanaged resources, but leave the other methods
		// exactly as they are. 
		~ModelViewControl()
		{
			// The finalizer passes false, so Dispose(bool) skips every managed release and only
			// sets the disposed flag.
			Dispose(false);
		}

		#region IDestroyable implementation
		/// <summary>
		/// IDestroyable entry point; it runs the same path as Dispose.
		/// </summary>
		public void Destroy()
		{
			Dispose();
		}
		#endregion

		#region Implement IDisposable.

		// If disposing equals true, the method has been called directly
		// or indirectly by a user's code. Managed and unmanaged resources
		// can be disposed.
		// If disposing equals false, the method has been called by the 
		// runtime from inside the finalizer and you should not reference 
		// other objects. Only unmanaged resources can be disposed.
		public void Dispose()
		{
			Dispose(true);

			// Take yourself off the Finalization queue. 
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases in dependency order: the draw control is detached while the scene still exists,
		/// the view gets OnClosing before Dispose, and the model the view was built on goes last.
		/// The disposed flag makes repeated calls do nothing.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!this.disposed)
			{
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (disposing)
				{
					if (mPartDrawControl != null)
					{
						mPartDrawControl.DetachFromScene();
						mPartDrawControl.Dispose();
						mPartDrawControl = null;
					}

					if (mGraphicsView3d != null)
					{
						mGraphicsView3d.SceneReady -= SceneReady;
						mGraphicsView3d.OnClosing();
						mGraphicsView3d.Dispose();
						mGraphicsView3d = null;
					}

					if (mModel != null)
					{
						mModel.Dispose();
						mModel = null;
					}
				}

				// Note disposing has been done.
				disposed = true;
			}
		}

		private void EnsureVisibility()
		{
		}


		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// The old draw control is removed even when no new one can be made, so a null part leaves
		/// the scene with nothing drawn. A new control is attached only when both the part and the
		/// scene exist. Otherwise mSceneSet stays false, and the scene-ready handler tries again
		/// later.
		/// </summary>
		protected void SetScene()
		{
			//disconnect old draw control from scene
			if (mPartDrawControl != null)
			{
				mPartDrawControl.DetachFromScene();
				mPartDrawControl.Dispose();
				mPartDrawControl = null;
			}

			if (mNestedPart != null && mGraphicsView3d.Controller.Scene != null)
			{
				mPartDrawControl = new PartDrawControl(mNestedPart, mGraphicsView3d.Controller.Scene);
				mPartDrawControl.AttachToScene();
				mSceneSet = true;
			}
		}

		/// <summary>
		/// Takes the part's bounding box, pads each axis by enlargePercentage of that axis's extent
		/// on both sides, and zooms without animation. For example, Z from 0 to 5 becomes -1 to 6.
		/// Nothing happens when the part, view, controller or scene is missing.
		/// </summary>
		protected virtual void ZoomToObject()
		{
			if (mNestedPart != null && mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				//enlarge the zoom scene with pure size
				BoundingBox3d bb = new BoundingBox3d(mNestedPart.BoundingBox.Minimum, mNestedPart.BoundingBox.Maximum);

				double width = bb.Width;
				double height = bb.Depth;
				double depth = bb.Height;

				bb.Minimum.X -= (width * enlargePercentage);
				bb.Maximum.X += (width * enlargePercentage);
				bb.Minimum.Y -= (height * enlargePercentage);
				bb.Maximum.Y += (height * enlargePercentage);
				bb.Minimum.Z -= (depth * enlargePercentage);
				bb.Maximum.Z += (depth * enlargePercentage);

				mGraphicsView3d.Controller.Scene.ZoomToImmediate(bb);
			}
		}

		/// <summary>
		/// Grows the part's box to include addBB, then pads each side by only 5 percent. For
		/// example, a combined X range of 0 to 20 becomes -1 to 21. The screenshot methods use this
		/// so a connector or pin that reaches outside the part stays in frame.
		/// </summary>
		protected virtual void ZoomToObjectAndBB(BoundingBox3d addBB)
		{
			if (mNestedPart != null && mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				BoundingBox3d bb = new BoundingBox3d(mNestedPart.BoundingBox.Minimum, mNestedPart.BoundingBox.Maximum);

				bb.Grow(addBB);

				//enlarge the zoom scene with pure size
				double width = bb.Width;
				double height = bb.Depth;
				double depth = bb.Height;

				double newSceneEnlargePercentage = 0.05;

				bb.Minimum.X -= (width * newSceneEnlargePercentage);
				bb.Maximum.X += (width * newSceneEnlargePercentage);
				bb.Minimum.Y -= (height * newSceneEnlargePercentage);
				bb.Maximum.Y += (height * newSceneEnlargePercentage);
				bb.Minimum.Z -= (depth * newSceneEnlargePercentage);
				bb.Maximum.Z += (depth * newSceneEnlargePercentage);

				mGraphicsView3d.Controller.Scene.ZoomToImmediate(bb);
			}
		}

		/// <summary>
		/// Frames the blank of blank model 0 with 20 percent padding. It returns silently when that
		/// blank model or its blank is absent.
		/// </summary>
		protected virtual void ZoomToBlank()
		{
			if (mModel != null && mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				BlankModel blankModel = mModel.GetBlankmodelAt(0);

				if (blankModel == null)
				{
					return;
				}

				Blank blank = blankModel.GetBlank();

				if (blank == null)
				{
					return;
				}

				//enlarge the zoom scene with pure size	  
				BoundingBox3d bb = new BoundingBox3d(blank.BoundingBox.Minimum, blank.BoundingBox.Maximum);

				double width = bb.Width;
				double height = bb.Depth;
				double depth = bb.Height;

				bb.Minimum.X -= (width * enlargePercentage);
				bb.Maximum.X += (width * enlargePercentage);
				bb.Minimum.Y -= (height * enlargePercentage);
				bb.Maximum.Y += (height * enlargePercentage);
				bb.Minimum.Z -= (depth * enlargePercentage);
				bb.Maximum.Z += (depth * enlargePercentage);

				mGraphicsView3d.Controller.Scene.ZoomToImmediate(bb);
			}
		}

		/// <summary>
		/// Uses the animated ZoomTo instead of ZoomToImmediate. Padding is added only for blanks
		/// whose geometry type is SUBSTRATE; any other blank is framed to its exact box.
		/// </summary>
		protected virtual void ZoomToBlankSmooth(Blank blank)
		{
			if (blank == null)
			{
				return;
			}

			if (mModel != null && mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				BoundingBox3d bb = new BoundingBox3d(blank.BoundingBox.Minimum, blank.BoundingBox.Maximum);

				if (blank != null && blank.Type != null && blank.Type.Geom != null && blank.Type.Geom.Type == EBlankType.SUBSTRATE)
				{
					//enlarge the zoom scene with pure size	  
					double width = bb.Width;
					double height = bb.Depth;
					double depth = bb.Height;

					bb.Minimum.X -= (width * enlargePercentage);
					bb.Maximum.X += (width * enlargePercentage);
					bb.Minimum.Y -= (height * enlargePercentage);
					bb.Maximum.Y += (height * enlargePercentage);
					bb.Minimum.Z -= (depth * enlargePercentage);
					bb.Maximum.Z += (depth * enlargePercentage);
				}

				mGraphicsView3d.Controller.Scene.ZoomTo(bb);
			}
		}

		/// <summary>
		/// ZoomAllImmediate frames everything in the scene, not only the fixture.
		/// </summary>
		protected virtual void ZoomToFixture()
		{
			if (mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				mGraphicsView3d.Controller.Scene.ZoomAllImmediate();
			}
		}

		/// <summary>
		/// Animated counterpart of ZoomToFixture.
		/// </summary>
		protected virtual void ZoomToFixtureSmooth()
		{
			if (mGraphicsView3d != null && mGraphicsView3d.Controller != null && mGraphicsView3d.Controller.Scene != null)
			{
				mGraphicsView3d.Controller.Scene.ZoomAll();
			}
		}
		#endregion

		#region Events

		public event SceneReadyHandler SceneReady;
		/// <summary>
		/// Runs when the view reports its scene ready. It sets a white background in all four color
		/// slots and turns on transparency if requested. It reads "useoglshader" (default true) and
		/// "computeapiselection" (default 1) from the global settings; the casts throw if a stored
		/// value has another type. It then marks the scene ready and raises SceneReady. If no part
		/// was attached earlier, it attaches the part and applies the front-left view and zoom.
		/// </summary>
		protected void ModelView_SceneReady()
		{
			mGraphicsView3d.SceneReady -= SceneReady;

			RgbColor bg = new RgbColor(255, 255, 255);
			mGraphicsView3d.SetBackgroundColors(bg, bg, bg, bg);

			if (UseTransparentBackground)
			{
				mGraphicsView3d.SetUseTransparentBackground(true);
			}

			bool useOglShader = true;
			if (AppGlobals.Instance().GetValue("useoglshader") != null)
			{
				useOglShader = (bool)AppGlobals.Instance().GetValue("useoglshader");
			}

			Sylenix.Graphics.Globals.EnableOGLShader(useOglShader);

			var computeSetting = AppGlobals.Instance()?.GetValue("computeapiselection");

			Sylenix.Compute.Globals.ComputeApiSelection(computeSetting != null ? (int)computeSetting : 1);

			mSceneReady = true;

			// Subscribers are notified before SetScene runs, so at that moment the part may not
			// yet be attached to the scene.
			if (SceneReady != null)
			{
				SceneReady();
			}

			// A part set before the scene existed was never attached, because SetScene needs a
			// scene. It is attached here.
			if (!mSceneSet)
			{
				SetScene();
				// 无论是否处于 DesignMode，都使用统一的前左视图设置
				if (this.mGraphicsView3d != null &&
					this.mGraphicsView3d.Controller != null &&
					this.mGraphicsView3d.Controller.Scene != null)
				{
					this.mGraphicsView3d.Controller.Scene.SetFrontLeftViewImmediate(new Matrix3d(), new Point3d(0, 0, 0));
				}
				ZoomToObject();
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Removes the current part from blank model 0 and marks it deleted, then wraps the new
		/// mesh in a Part added to that blank model. A null mesh clears mNestedPart, so SetScene
		/// leaves no draw control. The screenshot methods pass false for zoomToObject so they can
		/// set their own camera first.
		/// </summary>
		public void SetMesh(Mesh3d mesh, bool zoomToObject)
		{
			EnsureVisibility();

			if (mModel != null && mNestedPart != null)
			{
				BlankModel blankModel = mModel.GetBlankmodelAt(0);

				if (blankModel != null)
				{
					blankModel.DeleteNestedPart(mNestedPart);
				}

				mNestedPart.SetDeleted();
			}

			if (mesh != null)
			{
				BlankModel blankModel = mModel.GetBlankmodelAt(0);
				if (blankModel != null)
				{
					Part newPart = new Part(mesh);
					mNestedPart = blankModel.AddPart(newPart);
				}
			}
			else
			{
				mNestedPart = null;
			}

			SetScene();

			if (zoomToObject)
			{
				//preview screen shot doesn't want to zoom to object
				ZoomToObject();
			}
		}

		/// <summary>
		/// Same as the two-argument overload with zoom turned on.
		/// </summary>
		public void SetFixture(Fixture fixture)
		{
			SetFixture(fixture, true);
		}

		/// <summary>
		/// Any exception from setting the fixture or from zooming is swallowed, so the fixture may
		/// be set without any zoom having happened.
		/// </summary>
		public void SetFixture(Fixture fixture, bool zoom)
		{
			EnsureVisibility();

			try
			{
				if (mModel != null)
				{
					mModel.SetFixture(fixture);
				}

				if (zoom)
				{
					ZoomToFixtureSmooth();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same as the two-argument overload with zoom turned on.
		/// </summary>
		public void SetBlank(Blank blank)
		{
			SetBlank(blank, true);
		}

		/// <summary>
		/// Puts the blank into blank model 0 and then zooms smoothly to the blank that was passed
		/// in. Exceptions are swallowed.
		/// </summary>
		public void SetBlank(Blank blank, bool zoom)
		{
			EnsureVisibility();

			try
			{
				if (mModel != null)
				{
					BlankModel blankModel = mModel.GetBlankmodelAt(0);
					if (blankModel != null)
					{
						blankModel.SetBlank(blank);
					}
				}

				if (zoom)
				{
					ZoomToBlankSmooth(blank);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same as the two-argument overload with zoom turned on.
		/// </summary>
		public void SetPart(string fileName)
		{
			SetPart(fileName, true);
		}

		/// <summary>
		/// Returns without changes when the view or controller is missing. Everything else runs
		/// only when the scene exists: the old part is deleted, the file is loaded through the
		/// view's LoadObject, and a null or empty name just clears the part. Exceptions are
		/// swallowed, so if loading fails the previous part may already be deleted.
		/// </summary>
		public void SetPart(string fileName, bool zoom)
		{
			EnsureVisibility();

			WPFOpenGLModelView modelView = mGraphicsView3d as WPFOpenGLModelView;
			if (modelView == null || modelView.Controller == null)
			{
				return;
			}

			// Applying the template by hand creates the scene that the code below requires.
			if (modelView.Controller.Scene == null && modelView.openGLControl != null)
			{
				// Fluent.Theme会延迟模板生成
				modelView.openGLControl.OnApplyTemplate();
			}

			try
			{
				if (mGraphicsView3d.Controller.Scene != null)
				{
					if (mModel != null && mNestedPart != null)
					{
						BlankModel blankModel = mModel.GetBlankmodelAt(0);

						if (blankModel != null)
						{
							blankModel.DeleteNestedPart(mNestedPart);
						}

						mNestedPart.SetDeleted();
					}
					if (!string.IsNullOrEmpty(fileName))
					{
						mNestedPart = mGraphicsView3d.LoadObject(fileName, null);
					}
					else
					{
						mNestedPart = null;
					}

					SetScene();

					if (zoom)
					{
						//preview screen shot doesn't want to zoom to object
						ZoomToObject();
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing when no draw control is attached. An enum value outside the four named
		/// members also does nothing.
		/// </summary>
		public void SetDrawModeBoundingBox(MeasureDimension dim)
		{
			if (mPartDrawControl == null)
			{
				return;
			}

			EnsureVisibility();

			switch (dim)
			{
				case MeasureDimension.None:
					mPartDrawControl.SetDrawModeStandard();
					break;
				case MeasureDimension.X:
					mPartDrawControl.SetDrawModeBoundingBoxDimX();
					break;
				case MeasureDimension.Y:
					mPartDrawControl.SetDrawModeBoundingBoxDimY();
					break;
				case MeasureDimension.Z:
					mPartDrawControl.SetDrawModeBoundingBoxDimZ();
					break;
			}
		}

		private bool mIsFirstCreateScreenshot = true;
		/// <summary>
		/// While mIsFirstCreateScreenshot is true, paints the controller offscreen at the requested
		/// size before the caller creates its frame buffer.
		/// </summary>
		private void CheckFirstCreateScreenshot(IController controller, Size screenSize)
		{
			if (!mIsFirstCreateScreenshot)
			{
				return;
			}
			mIsFirstCreateScreenshot = true;
			if (controller != null)
			{
				controller.PaintOffscreen(screenSize);
			}
		}
		/// <summary>
		/// Loads the file as a mesh, shows it without zooming and renders a 200 by 200 front-left
		/// image. It returns null when the view or controller is missing or the buffer comes back
		/// empty. The finally block removes the temporary part from blank model 0 and clears the
		/// mesh, whether rendering succeeded or threw.
		/// </summary>
		public ImageSource CreateScreenshotFromPartFile(string partFile)
		{
			if (mGraphicsView3d == null)
			{
				return null;
			}

			WPFOpenGLModelView modelView = mGraphicsView3d as WPFOpenGLModelView;
			if (modelView == null)
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();
			Mesh3d mesh = null;

			try
			{
				if (modelView.Controller.Scene == null)
				{
					// Fluent.Theme会延迟模板生成
					modelView.openGLControl?.OnApplyTemplate();
				}

				mesh = MeshLoader.Load(partFile, 0.01);
				if (mesh != null)
				{
					SetMesh(mesh, false);
				}

				Size screenSize = new Size(200, 200);
				CheckFirstCreateScreenshot(modelView.Controller, screenSize);
				// A new frame buffer is created and disposed on each call. The camera direction is
				// set before zooming, and painting comes last so the buffer holds the framed view.
				using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
				{

					modelView.Controller.ResizeOffscreen(screenSize);
					modelView.Controller.Scene.SetFrontLeftViewImmediate(new Matrix3d(), new Point3d());
					ZoomToObject();
					modelView.Controller.PaintOffscreen(screenSize);
					byte[] buffer;
					frameBuffer.WriteToBuffer(out buffer);

					if (buffer != null)
					{
						BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
						// A frozen WPF bitmap is immutable and can be read from threads other than
						// the one that created it.
						resultFrame.Freeze();

						// The frame is flipped along the X-axis - flipping back here.
						TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
						flippedImage.Freeze();

						return flippedImage;
					}
				}
			}
			finally
			{
				if (mModel != null && mNestedPart != null)
				{
					mModel.GetBlankmodelAt(0)?.DeleteNestedPart(mNestedPart);
					mNestedPart.SetDeleted();
				}
				if(mesh != null)
				{
					mesh.Clear();
					mesh = null;
				}
			}

			return null;
		}

		/// <summary>
		/// Builds a blank from the type with an empty name and places it without zooming.
		/// ZoomToBlank then frames it with 20 percent padding. The finally block empties slot 0's
		/// blank again.
		/// </summary>
		public ImageSource CreateScreenshotFromBlankType(BlankType blankType)
		{
			if (mGraphicsView3d == null)
			{
				return null;
			}

			WPFOpenGLModelView modelView = mGraphicsView3d as WPFOpenGLModelView;
			if (modelView == null)
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();

			try
			{
				if (modelView.Controller.Scene == null)
				{
					// Fluent.Theme会延迟模板生成
					modelView.openGLControl?.OnApplyTemplate();
				}

				Blank blank = new Blank(blankType, string.Empty);

				SetBlank(blank, false);
				Size screenSize = new Size(200, 200);
				CheckFirstCreateScreenshot(modelView.Controller, screenSize);
				using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
				{

					modelView.Controller.ResizeOffscreen(screenSize);
					modelView.Controller.Scene.SetFrontLeftViewImmediate(new Matrix3d(), new Point3d());
					ZoomToBlank();
					modelView.Controller.PaintOffscreen(screenSize);
					byte[] buffer;
					frameBuffer.WriteToBuffer(out buffer);

					if (buffer != null)
					{
						BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
						resultFrame.Freeze();

						// The frame is flipped along the X-axis - flipping back here.
						TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
						flippedImage.Freeze();

						return flippedImage;
					}
				}
			}
			finally
			{
				if (mModel != null)
				{
					BlankModel blankModel = mModel.GetBlankmodelAt(0);
					if (blankModel != null)
					{
						blankModel.SetBlank(null);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Renders a 200 by 200 connector preview. If slot 0 already has a part, the first
		/// connector of that part is reused and its parameters overwritten; the method returns null
		/// if that part has none. Otherwise it loads the default crown mesh and creates a fixed
		/// connector on it. Nothing is cleaned up afterwards, so a later call finds the same part
		/// and reuses its connector.
		/// </summary>
		public ImageSource CreateScreenshotFromConnector(ConnectorProfileParams conParams, Material material)
		{
			if (conParams == null)
			{
				return null;
			}

			if (!(mGraphicsView3d is WPFOpenGLModelView modelView))
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();
			if (modelView.Controller.Scene == null)
			{
				modelView.openGLControl?.OnApplyTemplate();  // Fluent.Theme会延迟模板生成
			}

			// 使用材质的DefaultScaleX来调整连接尺寸
			double materialScale = material?.DefaultScaleX ?? 1.0;
			// Sizes are divided by the material scale. A DefaultScaleX of 1.25 gives a multiplier
			// of 0.8, turning a diameter of 3.0 into 2.4. Without a material the multiplier is 1.
			double sizeMultiplier = 1.0 / materialScale;  // 原来是存储时业务尺寸=实际尺寸×缩放因子,截取缩略图就反过来

			BlankModel blankModel = mModel?.GetBlankmodelAt(0);

			NestedPart[] prevParts = blankModel?.GetParts();
			// Only the first part of blank model 0 is used.
			NestedPart workingPart = (prevParts != null && prevParts.Length > 0) ? prevParts[0] : null;
			Connector workingConnector = null;

			if (workingPart != null)
			{
				Connector[] prevConnectors = workingPart?.GetConnectors();
				workingConnector = (prevConnectors != null && prevConnectors.Length > 0) ? prevConnectors[0] : null;
				if (workingConnector == null)
				{
					return null;  // 没有旧的连接器，返回空
				}

				//将 ConnParams 中的属性设置给 workingConnector
				workingConnector.Diameter = conParams.Diameter * sizeMultiplier;
				workingConnector.Angle = conParams.Angle;
				workingConnector.MillingCutPercentage = conParams.CutDepthPercentage;
				workingConnector.MillingCutObjectDist = conParams.CutSafetyDistToPart * sizeMultiplier;
				workingConnector.ShapeType = conParams.ShapeType;
				workingConnector.Width = conParams.Width * sizeMultiplier;
			}
			else
			{
				// 没有哑模对象，设置为实体表壳。
				Mesh3d defaultModel = DefaultModel;
				if (defaultModel != null)
				{
					SetMesh(defaultModel, false);
				}

				// The connector is created on mNestedPart, which SetMesh has just filled with the
				// default mesh. If that mesh could not be loaded, the part is missing and the
				// method returns null.
				workingConnector = mNestedPart?.CreateFixedConnector(
					blankModel,
					new Point3d(-5.86342827, 1.76850802, -0.0966066),
					new Point3d(-10.69926645, 3.05424032, -0.01974318),
					conParams.Diameter * sizeMultiplier,
					conParams.Angle,
					conParams.CutDepthPercentage,
					conParams.CutSafetyDistToPart * sizeMultiplier);

				if (workingConnector == null)
				{
					return null;
				}

				workingConnector.ShapeType = conParams.ShapeType;
				workingConnector.Width = conParams.Width * sizeMultiplier;
			}

			Size screenSize = new Size(200, 200);
			CheckFirstCreateScreenshot(modelView.Controller, screenSize);
			using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
			{
				modelView.Controller.ResizeOffscreen(screenSize);
				modelView.Controller.Scene.SetFrontLeftViewImmediate(new Matrix3d(), new Point3d());
				// Including the connector's box keeps the whole connector in frame even where it
				// reaches outside the part.
				ZoomToObjectAndBB(workingConnector.BoundingBox);

				modelView.Controller.PaintOffscreen(screenSize);
				byte[] buffer;
				frameBuffer.WriteToBuffer(out buffer);
				if (buffer != null)
				{
					BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
					resultFrame.Freeze();

					// The frame is flipped along the X-axis - flipping back here.
					TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
					flippedImage.Freeze();

					return flippedImage;
				}
			}

			return null;
		}

		/// <summary>
		/// Renders a screw-channel connector preview. Every existing connector on the first part of
		/// slot 0 is marked deleted; when there is no part, the default abutment mesh is loaded
		/// instead. A dummy screw-channel connector is then created on mNestedPart, with sizes
		/// scaled by 1 / DefaultScaleX. The camera uses a custom view direction about the origin
		/// instead of the front-left view.
		/// </summary>
		public ImageSource CreateScreenshotFromScrewChannelConnector(ConnectorProfileParams conParams, Material material)
		{
			if (conParams == null)
			{
				return null;
			}

			if (!(mGraphicsView3d is WPFOpenGLModelView modelView))
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();
			if (modelView.Controller.Scene == null)
			{
				modelView.openGLControl?.OnApplyTemplate();  // Fluent.Theme会延迟模板生成
			}

			// 使用材质的DefaultScaleX来调整连接尺寸
			double materialScale = material?.DefaultScaleX ?? 1.0;
			double sizeMultiplier = 1.0 / materialScale;  // 原来是存储时业务尺寸=实际尺寸×缩放因子,截取缩略图就反过来

			BlankModel blankModel = mModel?.GetBlankmodelAt(0);
			NestedPart[] prevParts = blankModel?.GetParts();
			NestedPart workingPart = (prevParts != null && prevParts.Length > 0) ? prevParts[0] : null;

			if (workingPart != null)
			{
				Connector[] prevConnectors = workingPart?.GetConnectors();
				if (prevConnectors != null)
				{
					foreach (Connector connector in prevConnectors)
					{
						if (connector != null)
						{
							connector.SetDeleted();
						}
					}
				}
			}
			else
			{
				// 没有哑模对象，设置为实体表壳。
				Mesh3d defaultModel = DefaultScrewChannelModel;
				if (defaultModel != null)
				{
					SetMesh(defaultModel, false);
				}
			}
			mNestedPart?.CreateDummyScrewchannelConnector(conParams.Diameter * sizeMultiplier, conParams.Angle, conParams.CutDepthPercentage, conParams.CutSafetyDistToPart * sizeMultiplier);

			Connector[] prevPartConnectors = mNestedPart?.GetConnectors();
			// The first connector that mNestedPart reports afterwards is the one framed. If there
			// is none, the method returns null before any rendering.
			Connector workingConnector = (prevPartConnectors != null && prevPartConnectors.Length > 0) ? prevPartConnectors[0] : null;

			if (workingConnector == null)
			{
				return null;  // 没有旧的连接器，返回空
			}

			Size screenSize = new Size(200, 200);
			CheckFirstCreateScreenshot(modelView.Controller, screenSize);
			using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
			{
				modelView.Controller.ResizeOffscreen(screenSize);

				modelView.Controller.Scene.SetCustomViewDirectionImmediate(-0.5, 0, -0.33, new Point3d(0, 0, 0));
				ZoomToObjectAndBB(workingConnector.BoundingBox);

				modelView.Controller.PaintOffscreen(screenSize);
				byte[] buffer;
				frameBuffer.WriteToBuffer(out buffer);
				if (buffer != null)
				{
					BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
					resultFrame.Freeze();

					// The frame is flipped along the X-axis - flipping back here.
					TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
					flippedImage.Freeze();

					return flippedImage;
				}
			}

			return null;
		}

		/// <summary>
		/// Renders a sinter-pin preview in the same way as the connector preview. The first pin of
		/// an existing part is reused with a new diameter and angle. Without a part, the default
		/// crown is loaded and a pin is created at the origin. The method returns null when no pin
		/// can be found or made.
		/// </summary>
		public ImageSource CreateScreenshotFromSinterPin(SinterPinProfileParams pinParams, Material material)
		{
			if (pinParams == null)
			{
				return null;
			}

			if (!(mGraphicsView3d is WPFOpenGLModelView modelView))
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();
			if (modelView.Controller.Scene == null)
			{
				modelView.openGLControl?.OnApplyTemplate();  // Fluent.Theme会延迟模板生成
			}

			// 使用材质的DefaultScaleX来调整连接尺寸
			double materialScale = material?.DefaultScaleX ?? 1.0;
			double sizeMultiplier = 1.0 / materialScale;  // 原来是存储时业务尺寸=实际尺寸×缩放因子,截取缩略图就反过来

			BlankModel blankModel = mModel?.GetBlankmodelAt(0);

			NestedPart[] prevParts = blankModel?.GetParts();
			NestedPart workingPart = (prevParts != null && prevParts.Length > 0) ? prevParts[0] : null;

			SinterPin workingPin = null;

			if (workingPart != null)
			{
				SinterPin[] prevSinterPins = workingPart?.GetSinterPins();
				workingPin = (prevSinterPins != null && prevSinterPins.Length > 0) ? prevSinterPins[0] : null;
				if (workingPin == null)
				{
					return null;  // 没有旧的Sintere-Pin，返回空
				}

				//将 ConnParams 中的属性设置给 workingPin
				workingPin.Diameter = pinParams.Diameter * sizeMultiplier;
				workingPin.Angle = pinParams.Angle;
			}
			else
			{
				// 没有哑模对象，设置为实体表壳。
				Mesh3d defaultModel = DefaultModel;
				if (defaultModel != null)
				{
					SetMesh(defaultModel, false);
				}

				workingPin = mNestedPart?.CreateSinterPin(new Point3d(0, 0, 0), pinParams.Diameter * sizeMultiplier, pinParams.Angle);
				if (workingPin == null)
				{
					return null;  // 没有旧的Sintere-Pin，返回空
				}
			}

			Size screenSize = new Size(200, 200);
			CheckFirstCreateScreenshot(modelView.Controller, screenSize);
			using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
			{
				modelView.Controller.ResizeOffscreen(screenSize);
				modelView.Controller.Scene.SetFrontLeftViewImmediate(new Matrix3d(), new Point3d());
				ZoomToObjectAndBB(workingPin.BoundingBox);

				modelView.Controller.PaintOffscreen(screenSize);
				byte[] buffer;
				frameBuffer.WriteToBuffer(out buffer);
				if (buffer != null)
				{
					BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
					resultFrame.Freeze();

					// The frame is flipped along the X-axis - flipping back here.
					TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
					flippedImage.Freeze();

					return flippedImage;
				}
			}
			return null;
		}

		/// <summary>
		/// Builds a text-outline mesh from the fixed sample text with the tag's font, height and
		/// closed flag. Any exception from that step shows an empty mesh instead. The render zooms
		/// first, then switches to a top view and tilts it about the centre of the part's bounding
		/// box.
		/// </summary>
		public ImageSource CreateScreenshotFromPartTag(TagParams tagParams)
		{
			if (tagParams == null)
			{
				return null;
			}

			if (!(mGraphicsView3d is WPFOpenGLModelView modelView))
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}

			EnsureVisibility();
			if (modelView.Controller.Scene == null)
			{
				modelView.openGLControl?.OnApplyTemplate();  // Fluent.Theme会延迟模板生成
			}

			try
			{
				string text = "ABCD1234";
				double buttlineDistance = 2.0;
				Mesh3d newMesh = GeoAlgoWrapper.GenerateTextOutlines(
					tagParams.FontType,
					text,
					tagParams.TextHeight,
					buttlineDistance,
					tagParams.OutlineClosed);
				// Passing zoomToObject: true frames the new mesh right away. The render block
				// below zooms again at the offscreen size.
				SetMesh(newMesh, zoomToObject: true);
			}
			catch (Exception)
			{
				SetMesh(new Mesh3d(), zoomToObject: true);
			}

			Size screenSize = new Size(200, 200);
			CheckFirstCreateScreenshot(modelView.Controller, screenSize);
			using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
			{
				modelView.Controller.ResizeOffscreen(screenSize);
				ZoomToObject();
				modelView.Controller.Scene.SetTopViewImmediate(new Matrix3d(), new Point3d());
				// Looks mostly down the negative Z axis, with a small tilt in X and Y.
				Vector3d viewDir = new Vector3d(0.1, 0.1, -1);
				BoundingBox3d bb = this.mNestedPart.BoundingBox;
				// Midpoint of each axis. A box from (0,0,0) to (40,10,2) gives a centre of
				// (20,5,1).
				Point3d rotateCenter = new Point3d((bb.Maximum.X + bb.Minimum.X) / 2, (bb.Maximum.Y + bb.Minimum.Y) / 2, (bb.Maximum.Z + bb.Minimum.Z) / 2);
				modelView.Controller.Scene.SetCustomViewDirectionImmediate(viewDir.X, viewDir.Y, viewDir.Z, rotateCenter);
				modelView.Controller.PaintOffscreen(screenSize);
				byte[] buffer;
				frameBuffer.WriteToBuffer(out buffer);
				if (buffer != null)
				{
					BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
					resultFrame.Freeze();

					// The frame is flipped along the X-axis - flipping back here.
					TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
					flippedImage.Freeze();

					return flippedImage;
				}
			}

			return null;
		}

		/// <summary>
		/// Each read loads a fresh mesh from the config folder one level above the entry assembly's
		/// directory. It returns null if the file is missing. On an exception it shows a localized
		/// error box and returns null.
		/// </summary>
		private Mesh3d DefaultModel
		{
			get
			{
				try
				{
					string solutionDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
					string filename = Path.Combine(solutionDir, "..\\config\\Objects\\default_crown.stl");
					if (File.Exists(filename))
					{
						return MeshLoader.Load(filename, 0.01);
					}
				}
				catch (Exception e)
				{
					CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Ok, InformationBoxIcon.Error);
				}
				return null;
			}
		}

		/// <summary>
		/// Same as DefaultModel, but reads the abutment mesh file.
		/// </summary>
		private Mesh3d DefaultScrewChannelModel
		{
			get
			{
				try
				{
					string solutionDir = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
					string filename = Path.Combine(solutionDir, "..\\config\\Objects\\default_abutment.stl");
					if (File.Exists(filename))
					{
						return MeshLoader.Load(filename, 0.01);
					}
				}
				catch (Exception e)
				{
					CustomMessageBox.ShowMessageBox(e.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.Ok, InformationBoxIcon.Error);
				}
				return null;
			}
		}

		/// <summary>
		/// Marks every part in the model deleted. It neither removes them from blank model 0 nor
		/// resets mNestedPart.
		/// </summary>
		public void ReleaseParts()
		{
			//删除 mModel 中存在的部件对象
			NestedPart[] parts = this.mModel?.GetParts();
			if (parts != null)
			{
				foreach (NestedPart part in parts)
				{
					part?.SetDeleted();
				}
			}
		}

		/// <summary>
		/// Renders a 400 by 400 top-view image of a fixture built from the type, framing the whole
		/// scene. The "fixturetransparency" setting is forced to 0 while rendering and restored in
		/// the finally block. When the setting was absent, 0.5 is written back. The finally block
		/// also empties slot 0's blank; the fixture stays set on the model.
		/// </summary>
		public ImageSource CreateScreenshotFromFixtureType(FixtureType fixtureType)
		{
			if (mGraphicsView3d == null)
			{
				return null;
			}

			WPFOpenGLModelView modelView = mGraphicsView3d as WPFOpenGLModelView;
			if (modelView == null)
			{
				return null;
			}

			if (modelView.Controller == null)
			{
				return null;
			}
			EnsureVisibility();
			var appsettings = Sylenix.AppBase.Application.Instance?.AppSettings;
			var fixtureTrans = appsettings?.GetValue("fixturetransparency");
			double originalTransparency = fixtureTrans != null ? (double)fixtureTrans : 0.5;
			try
			{
				appsettings?.SetValue("fixturetransparency", 0D);
				if (modelView.Controller.Scene == null)
				{
					// Fluent.Theme会延迟模板生成
					modelView.openGLControl?.OnApplyTemplate();
				}
				Fixture fixture = new Fixture(fixtureType);
				SetFixture(fixture, zoom: false);

				int scrSize = 400;
				Size screenSize = new Size(scrSize, scrSize);

				CheckFirstCreateScreenshot(modelView.Controller, screenSize);
				using (FrameBuffer frameBuffer = modelView.Controller.CreateFrameBuffer(screenSize))
				{
					modelView.Controller.ResizeOffscreen(screenSize);
					modelView.Controller.Scene.SetTopViewImmediate(new Matrix3d(), new Point3d());
					ZoomToFixture();
					modelView.Controller.PaintOffscreen(screenSize);
					byte[] buffer;
					frameBuffer.WriteToBuffer(out buffer);
					if (buffer != null)
					{
						BitmapSource resultFrame = GetImageFromBytes(buffer, screenSize.Width, screenSize.Height);
						resultFrame.Freeze();
						// The frame is flipped along the X-axis - flipping back here.
						TransformedBitmap flippedImage = new TransformedBitmap(resultFrame, new ScaleTransform(1, -1));
						flippedImage.Freeze();
						return flippedImage;
					}
				}
			}
			finally
			{
				appsettings?.SetValue("fixturetransparency", originalTransparency);
				mModel?.GetBlankmodelAt(0)?.SetBlank(null);
			}

			return null;
		}

		/// <summary>
		/// Wraps the raw bytes as a 96-dpi Bgra32 bitmap. The stride is width × 4, so 200 pixels
		/// give 800 bytes per row, and the buffer needs at least stride × height bytes (160000 for
		/// 200 by 200).
		/// </summary>
		private BitmapSource GetImageFromBytes(byte[] bytes, int width, int height)
		{
			double dpiX = 96;
			double dpiY = 96;
			PixelFormat format = PixelFormats.Bgra32;
			int bytesPerPixel = 4;
			WriteableBitmap result = new WriteableBitmap(width, height, dpiX, dpiY, format, null);
			Int32Rect rect = new Int32Rect(0, 0, width, height);
			int stride = width * bytesPerPixel;
			result.WritePixels(rect, bytes, stride, 0);
			return result;
		}

		#endregion


	}
}
