using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using landaRex;

namespace valleDex.AppLogic
{
  /// <summary>
  /// Polls the production center folder for project files (*.hdproj): files that appear are
  /// reported as Added, files that go (processed, renamed, deleted) as Deleted, each a FileInfo.
  /// </summary>
  public sealed class FolderWatcher : BaseDynamicData
  {
    private const string ProjectExtension = ".hdproj";

    private Dictionary<string, FileInfo> mFiles = new Dictionary<string, FileInfo>(StringComparer.OrdinalIgnoreCase);

    public override int RefreshTimerInterval => 2000;

    protected override void ReloadData()
    {
      string folder = AppSettings.ProductionCenterPath;
      Dictionary<string, FileInfo> files = Directory.Exists(folder)
        ? new DirectoryInfo(folder).GetFiles("*" + ProjectExtension, SearchOption.TopDirectoryOnly).ToDictionary(f => f.FullName, StringComparer.OrdinalIgnoreCase)
        : new Dictionary<string, FileInfo>(StringComparer.OrdinalIgnoreCase);

      List<FileInfo> added = files.Values.Where(f => !mFiles.ContainsKey(f.FullName)).ToList();
      List<FileInfo> deleted = mFiles.Values.Where(f => !files.ContainsKey(f.FullName)).ToList();
      mFiles = files;

      NotifyDataChanged(DataChangedEventType.Added, added);
      NotifyDataChanged(DataChangedEventType.Deleted, deleted);
    }
  }
}
