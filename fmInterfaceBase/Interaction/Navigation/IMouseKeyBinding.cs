/*
 * Describes a mouse-button and key combination that can be tested against mouse events or against
 * the current button and key states.
 */
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmInterfaceBase.Interaction.Navigation
{
	public interface IMouseKeyBinding
	{
		bool CheckMouseKey( MouseEventArgs e );

		bool CheckMouseKey( MouseButtonEventArgs e );

		bool IsMouseButtonDown( MouseButtons mouseButton );

		bool IsKeyDown( fmInterfaceBase.Interaction.Base.Keys key );
	}
}
