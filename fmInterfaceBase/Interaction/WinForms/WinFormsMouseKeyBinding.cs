using System.Collections.Generic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.Navigation;

namespace fmInterfaceBase.Interaction.WinForms
{
    /// <summary>
    /// Implements <see cref="MouseKeyBinding"/> for WinForms Forms applications
    /// </summary>
    public sealed class WinFormsMouseKeyBinding : MouseKeyBinding
    {
        #region Construction

        /// <summary>
        /// Wraps a single button and key into one-element lists for the list-based base
        /// constructor.
        /// </summary>
        public WinFormsMouseKeyBinding( MouseButtons mouseButton, Keys key )
            : base( new List<MouseButtons>( new[] { mouseButton } ), new List<Keys>( new[] { key } ) )
        {
        }

        public WinFormsMouseKeyBinding( List< MouseButtons > mouseButtons, List< Keys > keys )
            : base( mouseButtons, keys )
        {
        }

        /// <summary>
        /// Construction by the <see cref="int.GetHashCode"/> value of this <see cref="WinFormsMouseKeyBinding"/>.
        /// </summary>
        /// <param name="enumVal"> The <see cref="int.GetHashCode"/> value.</param>
        public WinFormsMouseKeyBinding( int enumVal )
            : base( enumVal )
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Determines whether the specified mouse button is down.
        /// </summary>
        /// <param name="mouseButton">The mouse button.</param>
        /// <returns>
        ///   <c>true</c> if [the specified mouse button] is set as down, <c>false</c> otherwise.
        /// </returns>
        public override bool IsMouseButtonDown( MouseButtons mouseButton )
        {
            // Reads the global button state, not state stored in this binding.
            return IsMouseButtonDown_Static( mouseButton );
        }


        /// <summary>
        /// Determines whether the specified key is down.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if [the specified key] is set as down, <c>false</c> otherwise.
        /// </returns>
        public override bool IsKeyDown( Keys key )
        {
            return IsKeyDown_Static( key );
        }

        #endregion

        #region Helper

        /// <summary>
        /// Determines whether the specified mouse button is currently pressed.
        /// </summary>
        /// <param name="mouseButton">The mouse button.</param>
        /// <returns><c>true</c> if the button is pressed or no button is given, <c>false</c> otherwise.</returns>
        public static bool IsMouseButtonDown_Static( MouseButtons mouseButton )
        {
            // The framework-neutral button is mapped to its WinForms value first, so each case
            // tests one bit of the live Control.MouseButtons state rather than a value from an
            // event.
            switch( WinFormsConverters.ConvertMouseButtonValue( mouseButton ) )
            {
                case System.Windows.Forms.MouseButtons.Left:
                    return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left;
                case System.Windows.Forms.MouseButtons.Middle:
                    return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Middle ) == System.Windows.Forms.MouseButtons.Middle;
                case System.Windows.Forms.MouseButtons.Right:
                    return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Right ) == System.Windows.Forms.MouseButtons.Right;
                case System.Windows.Forms.MouseButtons.XButton1:
                    return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.XButton1 ) == System.Windows.Forms.MouseButtons.XButton1;
                case System.Windows.Forms.MouseButtons.XButton2:
                    return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.XButton2 ) == System.Windows.Forms.MouseButtons.XButton2;
            }
            // Any AND with MouseButtons.None is zero, so this is always true: a button that maps
            // to None or to no listed case counts as held, which lets a binding without a button
            // match.
            return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.None ) == System.Windows.Forms.MouseButtons.None; // if none, return true
        }


        /// <summary>
        /// Determines whether the specified modifier key is currently pressed.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the key is pressed or no key is given, <c>false</c> otherwise.</returns>
        public static bool IsKeyDown_Static( Keys key )
        {
            // Key checks read Control.ModifierKeys, so only Ctrl, Alt and Shift can be detected
            // here; every other mapped key returns false.
            var convertedKey = WinFormsConverters.ConvertKeyValue( key );

            // No key required means the binding matches regardless of which modifiers are held, so
            // Right with None also fires while Ctrl is down.
            if( convertedKey == System.Windows.Forms.Keys.None )
                return true; // Key ignored

            // Generic, left and right Ctrl keys all collapse to the single Control modifier flag,
            // so the two sides cannot be told apart.
            if( convertedKey == System.Windows.Forms.Keys.Control || convertedKey == System.Windows.Forms.Keys.ControlKey || convertedKey == System.Windows.Forms.Keys.LControlKey || convertedKey == System.Windows.Forms.Keys.RControlKey )
                return ( System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control ) != 0;

            if( convertedKey == System.Windows.Forms.Keys.Alt )
                return ( System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt ) != 0;

            // As with Ctrl, both Shift keys report through the one Shift modifier flag.
            if( convertedKey == System.Windows.Forms.Keys.Shift || convertedKey == System.Windows.Forms.Keys.ShiftKey || convertedKey == System.Windows.Forms.Keys.LShiftKey || convertedKey == System.Windows.Forms.Keys.RShiftKey )
                return ( System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift ) != 0;

            return false;
        }

        #endregion
    }
}
