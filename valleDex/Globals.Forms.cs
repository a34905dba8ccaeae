using System.Drawing;
using InfoBox;

namespace valleDex
{
  public sealed partial class Globals
  {
    /// <summary>
    /// An image of the image folders for the tray menu.
    /// </summary>
    public static Bitmap GetImage(string name)
    {
      return fmInterfaceBase.Globals.GetImage(name);
    }

    public static InformationBoxResult ShowMessageBox(string message, params object[] parameters)
    {
      return fmInterfaceBase.Globals.ShowMessageBox(message, parameters);
    }
  }
}
