using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The button of the interface: flat, sized to its text and image.
    /// </summary>
    public class CustomButton : Button
    {
        public CustomButton()
        {
            UseVisualStyleBackColor = true;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }
}
