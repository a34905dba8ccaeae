/*
 * Supplies WinForms navigation input: the constructor binds rotation to the right mouse button
 * alone and panning to right button plus Control, and GetMouseMoveEventArgs builds a mouse event
 * by polling the live cursor position and button state.
 */
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Navigation;

namespace fmInterfaceBase.Interaction.WinForms
{
    /// <summary>
    /// Implements <see cref="NavigationBinding"/> for WinForms.
    /// </summary>
    public sealed class WinFormsNavigationBinding : NavigationBinding
    {
        public WinFormsNavigationBinding()
        {
            // Keys.None makes the key check in IsKeyDown_Static return true, so only the right
            // button is tested.
            mRotateMouseKeyBinding = new WinFormsMouseKeyBinding( MouseButtons.Right, Keys.None );
            mPanMouseKeyBinding = new WinFormsMouseKeyBinding( MouseButtons.Right, Keys.Control );
        }

        #region NavigationModeBinding

        public override MouseEventArgs GetMouseMoveEventArgs( CommandContext cc )
        {
            if( cc == null )
                return null;

            // Converts screen coordinates to the view's client area, e.g. cursor at screen
            // (500,300) with client origin at (400,200) gives (100,100).
            System.Drawing.Point pos = ( cc.ModelView as WinFormsOpenGLModelView ).PointToClient( System.Windows.Forms.Cursor.Position );
            // Each button's state is polled at call time.
            return new MouseEventArgs( new Point( pos.X, pos.Y ),
                                        WinFormsMouseKeyBinding.IsMouseButtonDown_Static( MouseButtons.Left ) ? MouseButtonStates.Down : MouseButtonStates.Up,
                                        WinFormsMouseKeyBinding.IsMouseButtonDown_Static( MouseButtons.Right ) ? MouseButtonStates.Down : MouseButtonStates.Up,
                                        WinFormsMouseKeyBinding.IsMouseButtonDown_Static( MouseButtons.Middle ) ? MouseButtonStates.Down : MouseButtonStates.Up );
        }

        #endregion
    }
}
