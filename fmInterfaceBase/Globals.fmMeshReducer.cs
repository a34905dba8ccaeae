using System.Collections.Generic;

namespace fmInterfaceBase
{
    public partial class Globals
    {
        /// <summary>
        /// The overlay's variant of an image file name ("name_overlay.ext") when one of the image
        /// folders (relative to the program) holds one, else the name itself.
        /// </summary>
        public static string GetOverlayIconName(List<string> folders, string fileName)
        {
            string overlay = OverlayId;
            if (!string.IsNullOrEmpty(overlay) && !string.IsNullOrEmpty(fileName))
            {
                string name = System.IO.Path.GetFileNameWithoutExtension(fileName) + "_" + overlay + System.IO.Path.GetExtension(fileName);
                if (landaRex.PathUtil.GetAbsolutePath(folders, name) != string.Empty)
                    return name;
            }
            return fileName;
        }
    }
}
