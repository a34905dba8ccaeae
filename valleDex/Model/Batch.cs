/*
 * One queued production project file, together with its ProductionInfo, its BatchInfo and a log of
 * its own. The constructor also reads the ProductionInfo embedded in each child project file, to
 * learn which action applies to that file after processing. Serialize and Deserialize map the
 * batch to an XElement whose child names are property names. Renaming one of those properties
 * therefore changes the stored format. HandleActionAfterDone applies the configured rename or
 * delete action first to the main file, then to each child.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using zalviNor.Production;
using Sylenix.Utils;

namespace valleDex.Model
{
  [DebuggerDisplay("{" + nameof(Name) + "}")]
  public sealed class Batch
  {
    private readonly FileInfo mFileInfo;
    private readonly ProductionInfo mProductionInfo;
    private readonly BatchLog mLog;
    private readonly List<ChildProjectInfo> mChildProjectInfo;

    public Batch(FileInfo fileInfo, ProductionInfo productionInfo, BatchInfo batchInfo)
    {
      mFileInfo = fileInfo;
      mProductionInfo = productionInfo;
      Info = batchInfo;
      mLog = new BatchLog(this);

      mChildProjectInfo = new List<ChildProjectInfo>();
      foreach (string path in GetChildProjectPaths())
      {
        // Child files without embedded production info are skipped; the type pattern also rejects
        // a null result.
        if (CompoundDocUtils.ExtractProductionInfo(path) is byte[] bytes)
        {
          ProductionInfo pi = ProductionInfo.Deserialize(bytes);
          mChildProjectInfo.Add(new ChildProjectInfo(path, pi.ActionAfterDone));
        }
      }
    }

    /// <summary>
    /// Child names are combined with the folder of the project file.
    /// </summary>
    private IEnumerable<string> GetChildProjectPaths()
    {
      List<FileInfo> result = new List<FileInfo>();
      string projectPath = mFileInfo.DirectoryName;
      mProductionInfo.MultiProjChildren.ForEach(child =>
      {
        // FileInfo.FullName resolves relative segments such as "..", so the returned paths are
        // absolute.
        result.Add(new FileInfo(Path.Combine(projectPath, child)));
      });

      return result.Select(f => f.FullName);
    }

    #region public

    #region serialization

    public XElement Serialize()
    {
      // Deserialize finds these elements by local name, not by position.
      XElement parent = new XElement(nameof(Batch),
        new XElement(nameof(AddedTimestamp), AddedTimestamp),
        new XElement(nameof(FilePath), FilePath),
        Info.Write(),
        XElement.Parse(mProductionInfo.SerializeToString()),
        new XElement(nameof(SortIndex), SortIndex)
      );

      // Written only once processing has started; a missing element reads back as
      // DateTime.MinValue.
      if (StartedTimestamp > DateTime.MinValue)
      {
        parent.Add(new XElement(nameof(StartedTimestamp), StartedTimestamp));
      }

      parent.Add(new XElement(nameof(Status), Status));

      return parent;
    }

    public static Batch Deserialize(XElement parent)
    {
      DateTime addedTimestamp = DateTime.MinValue;
      FileInfo fileInfo = null;
      long sortIndex = 0;
      BatchInfo info = null;
      ProductionInfo productionInfo = null;
      DateTime startedTimestamp = DateTime.MinValue;
      ProcessingStatus status = ProcessingStatus.Undefined;

      // Unknown elements are ignored. A failed TryParse sets its target to the type's default, for
      // example DateTime.MinValue or 0.
      foreach (XElement element in parent.Elements())
      {
        switch (element.Name.LocalName)
        {
          case nameof(AddedTimestamp):
            DateTime.TryParse(element.Value, out addedTimestamp);
            break;
          case nameof(FilePath):
            fileInfo = new FileInfo(element.Value);
            break;
          case nameof(Info):
            info = BatchInfo.Read(element);
            break;
          case nameof(ProductionInfo):
            productionInfo = ProductionInfo.Deserialize(element.ToString());
            break;
          case nameof(SortIndex):
            long.TryParse(element.Value, out sortIndex);
            break;
          case nameof(StartedTimestamp):
            DateTime.TryParse(element.Value, out startedTimestamp);
            break;
          case nameof(Status):
            Enum.TryParse(element.Value, out status);
            break;
        }
      }

      // Without a file path or production info no batch can be built, and null is returned; a
      // missing Info is allowed.
      if (fileInfo == null || productionInfo == null)
      {
        return null;
      }

      // The constructor runs first and reads the child project files from disk, and only then are
      // the stored values applied.
      return new Batch(fileInfo, productionInfo, info)
      {
        AddedTimestamp = addedTimestamp,
        SortIndex = sortIndex,
        StartedTimestamp = startedTimestamp,
        Status = status
      };
    }
    #endregion

    public DateTime AddedTimestamp { get; set; }

    public DateTime CreationTimestamp
    {
      get
      {
        // Falls back from the batch creation time in the production info to the file's creation
        // time, then to DateTime.MinValue.
        return mProductionInfo?.BatchCreatedTimestamp ?? mFileInfo?.CreationTime ?? DateTime.MinValue;
      }
    }

    public string FilePath
    {
      get { return mFileInfo?.FullName; }
    }

    public string FixturesPath
    {
      get { return mProductionInfo?.FixtureFolder; }
    }

    public string Id
    {
      get
      {
        return mProductionInfo?.Id;
      }
    }

    public BatchInfo Info { get; }

    /// <summary>
    /// This is a list of logmessages.
    /// </summary>
    public List<BatchLogMessage> LogMessages
    {
      get
      {
        return mLog?.Messages;
      }
    }

    public string Name
    {
      get { return mProductionInfo?.DisplayName; }
    }

    public long SortIndex { get; set; }

    public DateTime StartedTimestamp { get; set; }

    public ProcessingStatus Status { get; set; }

    public string ThumbnailFilePath { get; set; }

    public bool FileExists()
    {
      return File.Exists(mFileInfo?.FullName);
    }

    public string GetLogFilePath()
    {
      return mLog?.FilePath;
    }

    public void HandleActionAfterDone()
    {
      // Nothing happens without production info or a file; otherwise the main file is handled
      // before its children.
      if (mProductionInfo == null || mFileInfo == null)
      {
        return;
      }

      HandleAction(mFileInfo.FullName, mProductionInfo.ActionAfterDone);
      mChildProjectInfo.ForEach((c) =>
      {
        HandleAction(c.Path, c.ActionAfterDone);
      });
    }

    public string OpenInHdExeName
    {
      get
      {
        return mProductionInfo?.OpenInHdExeName;
      }
    }

    public string OpenInHdParameters
    {
      get
      {
        return mProductionInfo?.OpenInHdParameters;
      }
    }

    public BatchLogMessage WriteLogMessage(string message, BatchLogMessageClient client, BatchLogMessageLevel level, bool overwriteLast)
    {
      return mLog?.Append(message, client, level, overwriteLast);
    }
    #endregion

    #region private

    internal static void HandleAction(string filename, FileAction fileAction)
    {
      switch (fileAction)
      {
        case FileAction.Rename:
          // Example: "job.hdc" becomes "job.hdc.done". An existing target is deleted first because
          // File.Move fails when the destination exists.
          string donePathName = string.Concat(filename, Globals.FileSuffixDone);
          File.Delete(donePathName);
          File.Move(filename, donePathName);
          break;
        case FileAction.Delete:
          File.Delete(filename);
          break;
      }
    }
    #endregion
  }
}
