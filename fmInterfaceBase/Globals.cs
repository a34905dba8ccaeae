using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using InfoBox;
using landaRex;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Operation;
using fmInterfaceBase.Windows.Dialogs;

namespace fmInterfaceBase
{
    /// <summary>
    /// Application-wide services of the interface base: the main window and its command context,
    /// message boxes, images from the image folders, and the layout constants of panels and dialogs.
    /// Hosts that are not an fmInterfaceBaseForm hand their context, window, name and operation in
    /// through the events. A program derives its own Globals from this class for its own images
    /// and settings.
    /// </summary>
    public partial class Globals
    {
        protected Globals()
        {
        }

        public delegate CommandContext GetCommandContextHandler();
        public delegate IWin32Window GetApplicationHWNDHandler();
        public delegate string GetTranslatedAppNameHandler();
        public delegate IOperationInfo GetOperationInfoHandler();
        public delegate List<string> GetImageFoldersHandler();

        public static event GetCommandContextHandler GetCommandContextEvent;
        public static event GetApplicationHWNDHandler GetApplicationHWNDEvent;
        public static event GetTranslatedAppNameHandler GetTranslatedAppNameEvent;
        public static event GetOperationInfoHandler GetOperationInfo;
        public static event GetImageFoldersHandler GetImageFolders;
        public static event GetImageFoldersHandler GetExternalImageFolders;

        #region layout constants

        public static int NrDecimalDigits()
        {
            return 2;
        }

        public static int StandardControlMarginSize = 3;
        public static int StandardCustomTableLayoutPanelRowHeight = 26;
        public static int CustomTableLayoutPanelRowHeight = 26;
        public static int CustomTableLayoutPanelRowHeightInfoLine = 40;
        public static int OperationPanelLabelColumnWidth = 140;
        public static int OperationPanelUnitColumnWidth = 36;
        public static float OperationPanelMinWidth = 280;
        public static float OperationEditPanelMinWidth = 320;
        public static float OperationSmallPanelMinWidth = 220;
        public static float StandardDataPanelLabelColumnWidth = 180;
        public static int StandardDataPanelWidth = 420;
        public static Size StandardDialogButtonAndMarginSize = new Size(35, 35);
        public static Size StandardDialogBigButtonSize = new Size(48, 48);
        public static int StandardListIconSize = 24;
        public static int StandardBigDialogWidth = 1000;
        public static int StandardBigDialogHeight = 700;
        public static int StandardGenericDialogWidth = 600;

        public static string InterfaceGeoFileFilter = "Interface geometry (*.stl)|*.stl|All files (*.*)|*.*";
        public static string XMLFilter = "XML files (*.xml)|*.xml|All files (*.*)|*.*";

        #endregion

        /// <summary>
        /// Assemblies searched for commands by the CommandEntryBuilder.
        /// </summary>
        public static List<Assembly> ProjectAssemblies { get; set; } = new List<Assembly>();

        public static string Copyright { get; set; } = string.Empty;

        public static Image imBmpIconLogoTopToolbar { get; set; }

        private static Form mApplicationForm;

        public static void SetApplicationForm(Form form)
        {
            mApplicationForm = form;
        }

        public static Form GetApplicationForm()
        {
            if (mApplicationForm != null && !mApplicationForm.IsDisposed)
                return mApplicationForm;
            return null;
        }

        /// <summary>
        /// The owner window for dialogs: the main form, or the window a host hands in.
        /// </summary>
        public static IWin32Window GetApplicationWindow()
        {
            return (IWin32Window)GetApplicationForm() ?? GetApplicationHWNDEvent?.Invoke();
        }

        public static CommandContext GetCommandContext()
        {
            if (GetCommandContextEvent != null)
                return GetCommandContextEvent();
            return (GetApplicationForm() as IAppWindow)?.GetCommandContext();
        }

        public static string TranslatedAppName
        {
            get { return GetTranslatedAppNameEvent?.Invoke() ?? AppLogic.MultiLanguageUtil.TranslateStringID("App_Name", Sylenix.AppBase.Application.Instance?.AppName ?? string.Empty); }
        }

        public static IOperationInfo OperationInfo
        {
            get { return GetOperationInfo?.Invoke(); }
        }

        /// <summary>
        /// The top-most open form of this application, the main form when no other is open.
        /// </summary>
        public static Form GetTopMostWindow()
        {
            Form top = GetApplicationForm();
            foreach (Form f in Application.OpenForms)
            {
                if (f.Visible && (f.Modal || f.TopMost))
                    top = f;
            }
            return top;
        }

        public static void UIBuilderUpdate()
        {
            (GetApplicationForm() as IAppWindow)?.UpdateUIBuilder();
        }

        #region message boxes

        public static InformationBoxResult ShowMessageBox(string message, params object[] parameters)
        {
            return Windows.Dialogs.CustomMessageBox.ShowCentered(message, parameters);
        }

        public static InformationBoxResult ShowMessageBox(string message, out CheckState checkBoxState, params object[] parameters)
        {
            return Windows.Dialogs.CustomMessageBox.ShowCentered(out checkBoxState, message, parameters);
        }

        #endregion

        #region windows and fonts

        [DllImport("user32.dll")]
        private static extern bool LockWindowUpdateNative(IntPtr hWndLock);

        /// <summary>
        /// Stops (handle) or resumes (IntPtr.Zero) drawing of a window; does nothing where user32
        /// is not there.
        /// </summary>
        public static bool LockWindowUpdate(IntPtr hWndLock)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;
            return LockWindowUpdateNative(hWndLock);
        }

        /// <summary>
        /// Gives the control and its labels the standard label font.
        /// </summary>
        public static void SetLabelFont(Control ctrl)
        {
            if (ctrl == null)
                return;
            ctrl.Font = SystemFonts.MessageBoxFont;
            foreach (Control child in ctrl.Controls)
            {
                if (child is Label)
                    child.Font = ctrl.Font;
            }
        }

        /// <summary>
        /// Sets the form's icon from the named image and returns the icon for the caller to dispose.
        /// </summary>
        public static Icon SetFormIcon(Form form, string imageName)
        {
            Image image = GetImage(imageName);
            if (form == null || image == null)
                return null;
            Icon icon = GraphicsUtil.ImageToIcon(image);
            form.Icon = icon;
            return icon;
        }

        #endregion

        #region images

        private static readonly Dictionary<string, Bitmap> mImages = new Dictionary<string, Bitmap>(StringComparer.OrdinalIgnoreCase);
        private static readonly string[] mImageExtensions = { "", ".png", ".bmp", ".ico", ".gif", ".jpg" };

        private static List<string> ImageFolders()
        {
            var folders = new List<string>();
            var external = GetExternalImageFolders?.Invoke();
            if (external != null)
                folders.AddRange(external);
            var own = GetImageFolders?.Invoke();
            if (own != null)
                folders.AddRange(own);
            folders.Add(Path.Combine(Path.GetDirectoryName(typeof(Globals).Assembly.Location), "..", "config", "Images"));
            return folders;
        }

        private static string FindImageFile(List<string> folders, string name)
        {
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder))
                    continue;
                foreach (string ext in mImageExtensions)
                {
                    string path = Path.Combine(folder.Replace('\\', Path.DirectorySeparatorChar), name + ext);
                    if (File.Exists(path))
                        return path;
                }
            }
            return null;
        }

        /// <summary>
        /// The named image from the image folders (external folders first); a blank placeholder
        /// of the list icon size when no folder holds it.
        /// </summary>
        public static Bitmap GetImage(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            lock (mImages)
            {
                Bitmap image;
                if (mImages.TryGetValue(name, out image))
                    return image;
                string file = FindImageFile(ImageFolders(), name);
                if (file != null)
                {
                    using (var stream = new MemoryStream(File.ReadAllBytes(file)))
                        image = file.EndsWith(".ico", StringComparison.OrdinalIgnoreCase) ? new Icon(stream).ToBitmap() : new Bitmap(stream);
                }
                else
                {
                    image = new Bitmap(StandardListIconSize, StandardListIconSize);
                }
                mImages[name] = image;
                return image;
            }
        }

        /// <summary>
        /// The overlay's variant of an image file name ("name_overlay.ext") when the folder holds
        /// one, else the name itself.
        /// </summary>
        public static string GetOverlayIconName(string folder, string fileName)
        {
            string overlay = OverlayId;
            if (!string.IsNullOrEmpty(overlay) && !string.IsNullOrEmpty(fileName))
            {
                string name = Path.GetFileNameWithoutExtension(fileName) + "_" + overlay + Path.GetExtension(fileName);
                if (File.Exists(Path.Combine(folder ?? string.Empty, name)))
                    return name;
            }
            return fileName;
        }

        /// <summary>
        /// The overlay's variant of the file name from the first of the folders that holds one,
        /// else the name itself.
        /// </summary>
        public static string GetOverlayIconName(System.Collections.Generic.IEnumerable<string> folders, string fileName)
        {
            foreach (string folder in folders ?? new string[0])
            {
                string name = GetOverlayIconName(folder, fileName);
                if (name != fileName)
                    return name;
            }
            return fileName;
        }

        /// <summary>
        /// Overlay (branding) the images are chosen for; empty for the standard images.
        /// </summary>
        public static string OverlayId { get; set; } = string.Empty;

        /// <summary>
        /// A copy of the named image, in the overlay's variant where there is one.
        /// </summary>
        public static Bitmap GetOverlayBitmap(string name, bool transparent)
        {
            Image image = null;
            if (!string.IsNullOrEmpty(OverlayId))
            {
                string ext = Path.GetExtension(name);
                string overlayName = Path.GetFileNameWithoutExtension(name) + "_" + OverlayId + ext;
                if (FindImageFile(ImageFolders(), overlayName) != null)
                    image = GetImage(overlayName);
            }
            var bmp = new Bitmap(image ?? GetImage(name));
            if (transparent)
                bmp.MakeTransparent(Color.Magenta);
            return bmp;
        }

        /// <summary>
        /// The image drawn centred on the background image at the given size.
        /// </summary>
        public static Image GetImageWithBackground(string name, int size)
        {
            return GetImageWithBackground(GetImage(name), size);
        }

        public static Image GetImageWithBackground(Image image, int size)
        {
            var bmp = new Bitmap(size, size);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                Image background = GetImage("background");
                if (background != null)
                    g.DrawImage(background, 0, 0, size, size);
                if (image != null)
                    g.DrawImage(image, (size - image.Width) / 2, (size - image.Height) / 2, image.Width, image.Height);
            }
            return bmp;
        }

        /// <summary>
        /// The tab icon of a filter page, at the list icon size.
        /// </summary>
        public static Bitmap GetPreFilteredTabIcon(string name)
        {
            return new Bitmap(GetImage(name), StandardListIconSize, StandardListIconSize);
        }

        #endregion
    }
}
