using System.Windows;
using System.Windows.Automation.Peers;

namespace talneZo.Controls
{
    /// <summary>
    /// Presents an element to UI automation as a control of the given type.
    /// </summary>
    public class MockAutomationPeer : FrameworkElementAutomationPeer
    {
        private readonly AutomationControlType mControlType;

        public MockAutomationPeer(FrameworkElement owner, AutomationControlType controlType) : base(owner)
        {
            mControlType = controlType;
        }

        protected override AutomationControlType GetAutomationControlTypeCore()
        {
            return mControlType;
        }
    }
}
