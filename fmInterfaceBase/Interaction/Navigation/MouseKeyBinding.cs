using System.Collections.Generic;
using fmDesign;
using nsDesign;
using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.Navigation
{
    /// <summary>Class for combinations of MouseKeys and corresponding react-code.
    /// All relevant informations could be organized as elements of lists.</summary>
    public abstract class MouseKeyBinding : IMouseKeyBinding
    {
        private List<MouseButtons> mMouseButtons;
        private List<Keys> mKeys;

        /// <summary>
        /// Wraps the single button and key into one-element lists so the list-based checks apply.
        /// </summary>
        public MouseKeyBinding(MouseButtons mouseButton, Keys key) : this(
            new List<MouseButtons>(new MouseButtons[] { mouseButton }), 
            new List<Keys>(new Keys[] { key })) { }
        
        public MouseKeyBinding(List<MouseButtons> mouseButtons, List<Keys> keys)
        {
            // The lists are stored as given, so later changes by the caller alter this binding.
            mMouseButtons = mouseButtons;
            mKeys = keys;
        }

        /// <summary>Create binding using certain enum</summary>
        /// <param name="enumVal">e.g. CameraType.TurnTableType</param>
        public MouseKeyBinding(int enumVal)
        {
            // Any value other than 0 to 3, including negatives, falls through to the Middle plus
            // Control binding.
            if (enumVal == 0)      //RotationCamera
            {
                mMouseButtons = new List<MouseButtons>(new MouseButtons[] { MouseButtons.Right });
                mKeys = new List<Keys>(new Keys[] { Keys.None });
            }
            else if (enumVal == 1) //TurnTableCamera
            {
                mMouseButtons = new List<MouseButtons>(new MouseButtons[] { MouseButtons.Right });
                mKeys = new List<Keys>(new Keys[] { Keys.Control });
            }
            else if (enumVal == 2) //RollFlyCamera
            {
                // Both buttons must be held for the move check.
                mMouseButtons = new List<MouseButtons>(new MouseButtons[] { MouseButtons.Left, MouseButtons.Right });
                mKeys = new List<Keys>(new Keys[] { Keys.None });
            }
            else if (enumVal == 3) //PanCamera
            {
                mMouseButtons = new List<MouseButtons>(new MouseButtons[] { MouseButtons.Middle });
                mKeys = new List<Keys>(new Keys[] { Keys.None });
            }
            else                   //ZoomInOutCamera
            {
                mMouseButtons = new List<MouseButtons>(new MouseButtons[] { MouseButtons.Middle });
                mKeys = new List<Keys>(new Keys[] { Keys.Control });
            }
        }
        /// <summary>Checks if all bound mouse buttons and keys are pressed.</summary>
        public bool CheckMouseKey(fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {
            //CHECK All mouse buttons must be pressed
            bool flagMouseButtons = true;
            // A null list, like an empty one, imposes no condition and passes.
            if (mMouseButtons != null)
            {
                foreach (var mouseButton in mMouseButtons)
                {
                    bool check = IsMouseButtonDown(mouseButton);
                    flagMouseButtons &= check;
                }
            }
            //CHECK All keys must be pressed
            bool flagKeys = true;
            if (mKeys != null)
            {
                foreach (var key in mKeys)
                {
                    // Keys.None counts as always satisfied, so a binding with no modifier still
                    // passes whatever keys are held.
                    bool check = key == Keys.None || IsKeyDown(key);
                    flagKeys &= check;
                }
            }
            //BACK All mouseButtons and keys must be true
            return flagMouseButtons && flagKeys;
        }
        /// <summary>Checks if the changed button matches all bound mouse buttons and all bound keys are pressed.</summary>
        public bool CheckMouseKey(fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            //CHECK All mouse buttons must be pressed
            bool flagMouseButtons = true;
            if (mMouseButtons != null)
            {
                foreach (var mouseButton in mMouseButtons)
                {
                    // With more than one bound button, for example Left plus Right, this never
                    // matches, since a single event changes only one button.
                    bool check = e.ChangedButton == mouseButton;
                    flagMouseButtons &= check;
                }
            }
            //CHECK All keys must be pressed
            bool flagKeys = true;
            if (mKeys != null)
            {
                foreach (var key in mKeys)
                {
                    bool check = key == Keys.None || IsKeyDown(key);
                    flagKeys &= check;
                }
            }
            //BACK All mouseButtons and keys must be true
            return flagMouseButtons && flagKeys;
        }

        /// <summary>
        /// Base returns false, so any binding with a mouse button never matches in CheckMouseKey
        /// for mouse moves unless a subclass overrides this.
        /// </summary>
        public virtual bool IsMouseButtonDown(MouseButtons mouseButton)
        {
            return false;
        }

        /// <summary>
        /// Base returns false, so only bindings whose keys are all Keys.None can match unless a
        /// subclass overrides this.
        /// </summary>
        public virtual bool IsKeyDown(Keys key)
        {
            return false;
        }
    }
}
