using System;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Graphics;

namespace fmInterfaceBase.Interaction.Navigation
{
	/// <summary>
	/// Defines the interface of the navigation stack
	/// </summary>
	public interface INavigationStack : IDisposable
	{
		void Destroy();

		/// <summary>
		/// Method when a new command is run
		/// </summary>
		void CommandStart( Command cmd );

		/// <summary>
		/// Method when a new command has been executed and closed.
		/// </summary>
		void CommandEnd( Command cmd );

		/// <summary>
		/// Handlers form a stack; each Push should be matched by the Pop of the same kind, and
		/// pushes and pops of different kinds are independent.
		/// </summary>
		void PushKeyDownHandler( KeyEventHandler handler );

		/// <summary>
		/// Removes the handler pushed last for key down.
		/// </summary>
		void PopKeyDownHandler();

		void PushKeyUpHandler( KeyEventHandler handler );

		void PopKeyUpHandler();

		/// <summary>
		/// Method when a mouse button is pressed (MouseButtonEventArgs).
		/// </summary>
		void PushMouseDownHandler( MouseButtonEventHandler handler );

		/// <summary>
		/// Removes the most recently pushed mouse-down handler.
		/// </summary>
		void PopMouseDownHandler();

		void PushMouseUpHandler( MouseButtonEventHandler handler );

		void PopMouseUpHandler();

		void PushMouseDoubleClickHandler( MouseButtonEventHandler handler );

		void PopMouseDoubleClickHandler();

		/// <summary>
		/// Mouse move uses the plain mouse args, unlike the button handlers, which carry button
		/// details.
		/// </summary>
		void PushMouseMoveHandler( MouseEventHandler handler );

		void PopMouseMoveHandler();

		void PushMouseWheelHandler( MouseWheelEventHandler handler );

		void PopMouseWheelHandler();


	}


}
