using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Interaction.Base;
using System;

namespace fmInterfaceBase.Interaction.Graphics
{
	/// <summary>
	/// This interface specifies the methods of a GraphicsView
	/// </summary>
	public interface IModelView : IDisposable
	{
		/// <summary>
		/// Explicit teardown, declared separately from Dispose.
		/// </summary>
		void Destroy();

		void OnClosing();

		IController Controller { get; }

		ObjectSelection Selection { get; }

		DomainModel Model { get; }

		BlankModel BlankModel { get; }

		/// Scene (the content of the GraphicView) is updated and redrawn
		event SceneReadyHandler SceneReady;

		/// GraphicsView opens a contect menu
		event OpenContextMenuHandler OpenContextMenu;

		/// Gets a value indicating whether the context menu is opened.
		event IsContextMenuOpenedHandler IsContextMenuOpened;

		/// Objects are dropped on the GraphicsView (from GridView e.q.)
		event ObjectDroppedHandler ObjectDropped;

		/// <summary>
		/// When true, rolling the wheel forward zooms out instead of in.
		/// </summary>
		bool MouseWheelForwardZoomOut { get; set; }

		/// <summary>
		/// Binding tested to decide whether a mouse drag rotates the scene.
		/// </summary>
		Navigation.IMouseKeyBinding RotateMouseKeyBinding { get; set; }

		/// <summary>
		/// Binding tested to decide whether a mouse drag pans the scene.
		/// </summary>
		Navigation.IMouseKeyBinding PanMouseKeyBinding { get; set; }

		void SetBackgroundColors( RgbColor llcol, RgbColor lrcol, RgbColor ulcol, RgbColor urcol );

		void SetHighlightColors( RgbColor selectedCol, RgbColor editCol );

		/// <summary>
		/// The image buffer is passed by ref; width and height describe the pixel layout of that
		/// buffer.
		/// </summary>
		void SetBackgroundImageData( bool useBackgroundImage, double backgroundImageTrans, int backgroundImageSizing, int backgroundImageAlignment, ref byte[] backgroundImageBuffer, int backgroundImageWidth, int backgroundImageHeight );

		void SetUseTransparentBackground( bool useTB );

		void Clear();

		/// <summary>
		/// Declared next to Clear as a wider reset; the difference is up to the implementation.
		/// </summary>
		void ClearAll();

		/// <summary>
		/// Reads an object and adds it to the this view's scene
		/// <param name="fileName"> File to read </param>
		/// <param name="partName"> It's part name </param>
		/// <returns> The NestedPart pointing to the object </returns>
		/// </summary>
		NestedPart LoadObject( string fileName, string partName );

		/// <summary>
		/// Same as the two-argument overload, with an explicit slot position for the loaded part.
		/// </summary>
		NestedPart LoadObject( string fileName, string partName, uint slotPosition );

		/// <summary>Transforms a 3D world position to 3D screen postions.</summary>
		Point3d WorldToWinCoordInView( Point3d ptWorld );


		void SetCursor( Base.Cursors cur );

	}


}
