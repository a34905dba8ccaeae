using System.Windows.Forms;
using fmInterfaceBase.Interaction.Base;

namespace fmInterfaceBase.Interaction.Events
{
    /// <summary>
    /// Beschreibt ein Ereignis, dass z.B. von einer Maus (Mouse) oder einem 3D-Maus
    /// (SpaceMouse) ausgelöst wird.
    /// </summary>
    public class MouseEventArgs 
    {
        //
        // Member variables
        //
        private Point mPosition;
        /// <summary>
        /// Only left, right and middle buttons are carried; further buttons of a mouse or 3D mouse
        /// are not represented here.
        /// </summary>
        private MouseButtonStates mLeftButton;
        private MouseButtonStates mRightButton;
        private MouseButtonStates mMiddleButton;
   
        //
        // Public properties
        //
        
        /// <summary>
        /// Liefert die Position der (3D-) Maus
        /// </summary>
        public Point Position
        {
            // Point resolves through the usings in this file, so Windows Forms and the Base
            // namespace must not both declare it.
            get { return mPosition; }
        }

        /// <summary>
        /// Liefert den Status des linken Maustasters
        /// </summary>
        public MouseButtonStates LeftButton
        {
            get { return mLeftButton; }
        }

        /// <summary>
        /// Liefert den Status des rechten Maustasters
        /// </summary>
        public MouseButtonStates RightButton
        {
            get { return mRightButton; }
        }

        /// <summary>
        /// Liefert den Status des mittleren Maustasters
        /// </summary>
        public MouseButtonStates MiddleButton
        {
            get { return mMiddleButton; }
        }

        /// <summary>
        /// Prüft, ob ALLE Maustaster den in state uebergebenen Status haben
        /// </summary>
        /// <param name="state">Zu prüfender Zustand</param>
        /// <returns><c>true</c>, wenn ALLE Maustaster den
        /// uebergebenen Status haben</returns>
        public bool CheckAllButtonStates(MouseButtonStates state)
        {
            // All three buttons must match; a single differing button yields false, so checking
            // for "all released" fails while any one button is still held.
            return (LeftButton == state &&
                    RightButton == state &&
                    MiddleButton == state);
        }

        //
        // Constructors
        //
        
        /// <summary>
        /// Erzeugt die Stellung der (3D-) Maus aus der uebergebenen Position und
        /// den Maustasterstellungen
        /// </summary>
        /// <param name="pos">Position</param>
        /// <param name="left">Status des linken Maustasters</param>
        /// <param name="right">Status des rechten Maustasters</param>
        /// <param name="middle">Status des mittleren Maustasters</param>
        public MouseEventArgs(Point pos,
            MouseButtonStates left, MouseButtonStates right, MouseButtonStates middle)
        {
            // The state is fixed here; the properties only read the fields, so an instance never
            // changes after construction and can be passed on to several handlers as it is.
            mPosition = pos;
            mLeftButton = left;
            mRightButton = right;
            mMiddleButton = middle;
        }
    }
}
