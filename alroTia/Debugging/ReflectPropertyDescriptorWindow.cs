using System.Linq;
using Xceed.Wpf.Toolkit.PropertyGrid;

namespace alroTia.Debugging
{
    /// <summary>
    /// Shows the public properties of the first selected object, as reflection finds them.
    /// </summary>
    public class ReflectPropertyDescriptorWindow : System.Windows.Window
    {
        public ReflectPropertyDescriptorWindow()
        {
            Title = "Reflection properties";
            Width = 500;
            Height = 600;
            Owner = Globals.GetInstance()?.GetMainAppWindow();
            Content = new PropertyGrid { SelectedObject = Globals.GetInstance()?.ObjectSelection?.GetObjects()?.FirstOrDefault() };
        }
    }
}
