/*
 * Declares delegate types for graphics view events and callbacks: scene ready, context menu,
 * dropped parts, mouse movement, selection and cursor changes.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Sylenix.Dental;
using Sylenix.Dental.Numerics;
using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.Graphics
{
	// The events for IModelView class
	public delegate void SceneReadyHandler();
	public delegate void OpenContextMenuHandler( Events.MouseEventArgs e );
	/// <summary>
	/// Returns a bool, so it works as a query; with several subscribers, the caller gets only the
	/// last one's result.
	/// </summary>
	public delegate bool IsContextMenuOpenedHandler();
	public delegate void ObjectDroppedHandler( NestedPart npart );
	public delegate void MouseMoveInfoHandler( object sender, Events.MouseEventArgs e );
	public delegate void ObjectSelectedHandler( object sender, List<object> selObjs );
	public delegate void SetCursorHandler( Base.Cursors cursor );
}
