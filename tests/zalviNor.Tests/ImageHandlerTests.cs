/*
 * Tests how ImageHandler.GetOverlayImageName picks an image from a list of folders. A name without
 * an extension is found as .png. A copy in a later folder wins over one in an earlier folder, and
 * a missing image gives an empty string. With an overlay id set, a copy in that subfolder wins.
 * The overlay ids are static, so finally resets them.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;
using zalviNor.Image;

public class ImageHandlerTests
{
    [Fact]
    public void OverlayImagesComeFirstThenTheLaterFolderAndTheExtensionIsFound()
    {
        string root = Path.Combine(Path.GetTempPath(), "zalviNorImages" + System.Guid.NewGuid().ToString("N"));
        string baseFolder = Path.Combine(root, "Base17");
        string appFolder = Path.Combine(root, "App");
        Directory.CreateDirectory(Path.Combine(baseFolder, "dealer"));
        Directory.CreateDirectory(appFolder);
        File.WriteAllText(Path.Combine(baseFolder, "info_24.png"), "");
        File.WriteAllText(Path.Combine(appFolder, "info_24.png"), "");
        File.WriteAllText(Path.Combine(baseFolder, "app_icon.ico"), "");
        File.WriteAllText(Path.Combine(baseFolder, "dealer", "app_icon.ico"), "");
        var folders = new List<string> { baseFolder, appFolder };
        try
        {
            ImageHandler.SetOverlayIDs(string.Empty, string.Empty);
            // info_24 exists in both folders and the later appFolder copy is returned.
            Assert.Equal(Path.Combine(appFolder, "info_24.png"), ImageHandler.GetOverlayImageName(folders, "info_24"));
            Assert.Equal(Path.Combine(baseFolder, "app_icon.ico"), ImageHandler.GetOverlayImageName(folders, "app_icon.ico"));
            Assert.Equal(string.Empty, ImageHandler.GetOverlayImageName(folders, "missing_24"));

            ImageHandler.SetOverlayIDs("dealer", null);
            // With "dealer" set, its subfolder copy wins; info_24 has no dealer copy, so the
            // folder order still decides it.
            Assert.Equal(Path.Combine(baseFolder, "dealer", "app_icon.ico"), ImageHandler.GetOverlayImageName(folders, "app_icon.ico"));
            Assert.Equal(Path.Combine(appFolder, "info_24.png"), ImageHandler.GetOverlayImageName(folders, "info_24"));
        }
        finally
        {
            ImageHandler.SetOverlayIDs(string.Empty, string.Empty);
            Directory.Delete(root, true);
        }
    }
}
