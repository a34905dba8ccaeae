/*
 * Produces project preview bitmaps from model database files and reports the preview size
 * configured in the application settings. Both GetProjectImage overloads open a ModelDatabaseInfo
 * for the file and hand it to GetProjectThumbnail, which extracts the stored thumbnail and makes
 * its magenta pixels transparent.
 */
using System.Drawing;

using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    public sealed class ProjectImageUtil
    {
        public static Bitmap GetProjectImage(string databaseFile)
        {
            if (databaseFile == null)
            {
                return null;
            }
            ModelDatabaseInfo mdbInfo = new ModelDatabaseInfo(databaseFile);
            if (mdbInfo == null)
            {
                return null;
            }
            return GetProjectThumbnail(mdbInfo);
        }

        public static Bitmap GetProjectImage(ModelDatabaseManagerItem item)
        {
            // An item without a database file is treated like a missing item and gives null.
            if (item == null || item.DatabaseFile == null)
            {
                return null;
            }
            ModelDatabaseInfo info = new ModelDatabaseInfo(item.DatabaseFile);
            if (info == null)
            {
                return null;
            }
            return GetProjectThumbnail(info);
        }
        
        public static Bitmap GetProjectThumbnail(ModelDatabaseInfo item)
        {
            if (item == null)
            {
                return null;
            }
            Bitmap projectImage = item.ExtractThumbnail();
            // Magenta pixels become transparent only when a thumbnail was actually extracted; a
            // project without one yields null.
            if( projectImage!=null)
                projectImage.MakeTransparent(System.Drawing.Color.Magenta);
            return projectImage;
        }

        public static int PreviewSize
        {
            get
            {
                try
                {
                    AppGlobals ag = AppGlobals.Instance();
                    if (ag != null)
                        return (int)ag.GetValue("savedBlanks_DisplayedData_PreviewImageSize");
                }
                catch
                {

                }
                // Any exception, or a missing AppGlobals instance, falls through to a default
                // preview size of 150.
                return 150;
            }
        }

    }
}
