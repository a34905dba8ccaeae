using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Sylenix.Utils;
using zalviNor.Production;

namespace valleDex.Model
{
  /// <summary>
  /// Every batch the production center knows: those read from the activity log and those whose
  /// project files appear in the production center folder. The list is saved to the activity log
  /// (Batches.xml).
  /// </summary>
  public static class Batches
  {
    public delegate void BatchAddedEvent(Batch batch);

    /// <summary>
    /// Raised for each batch loaded from the log or added from a project file.
    /// </summary>
    public static event BatchAddedEvent BatchAdded;

    private static readonly List<Batch> sBatches = new List<Batch>();
    private static readonly List<Batch> sNewBatches = new List<Batch>();

    public static void LoadFromLog()
    {
      string logFile = Globals.GetInstance().ActivityLogFilePath;
      if (!File.Exists(logFile))
        return;

      foreach (XElement element in XElement.Load(logFile).Elements(nameof(Batch)))
      {
        Batch batch = Batch.Deserialize(element);
        if (batch == null)
          continue;
        string thumbnail = Path.Combine(Globals.GetInstance().ThumbnailsPath, batch.Id + ".png");
        batch.ThumbnailFilePath = File.Exists(thumbnail) ? thumbnail : null;
        // A batch that was processing when the program ended did not finish.
        if (batch.Status == ProcessingStatus.Processing)
          batch.Status = ProcessingStatus.CannotProcess;
        Add(batch);
      }
    }

    /// <summary>
    /// Batches change status on the processing thread too, so one save runs at a time.
    /// </summary>
    public static void SaveToLog()
    {
      lock (sBatches)
        new XElement(nameof(Batches), sBatches.Select(b => b.Serialize())).Save(Globals.GetInstance().ActivityLogFilePath);
    }

    /// <summary>
    /// A project file with production info that no batch refers to yet becomes a new pending
    /// batch at the end of the in-queue; other files are ignored. Its status tells when the
    /// batch's product context or hyperDENT version do not fit this installation.
    /// </summary>
    public static void NotifyFileAdded(FileInfo fileInfo)
    {
      lock (sBatches)
      {
        if (sBatches.Any(b => string.Equals(b.FilePath, fileInfo.FullName, StringComparison.OrdinalIgnoreCase)))
          return;
      }

      byte[] productionInfoBytes = CompoundDocUtils.ExtractProductionInfo(fileInfo.FullName);
      if (productionInfoBytes == null)
        return;

      ProductionInfo productionInfo = ProductionInfo.Deserialize(productionInfoBytes);
      byte[] project = CompoundDocUtils.ExtractStream(fileInfo.FullName, CompoundDocUtils.ProjectStream);
      BatchInfo info = project == null ? new BatchInfo() : BatchInfo.ReadProject(XElement.Parse(Encoding.UTF8.GetString(project)));

      Batch batch = new Batch(fileInfo, productionInfo, info)
      {
        AddedTimestamp = DateTime.Now,
        SortIndex = GetMaxSortIndex() + 1,
        Status = GetStatus(info)
      };
      batch.ThumbnailFilePath = ExtractThumbnail(fileInfo.FullName, batch.Id);

      lock (sBatches)
        sNewBatches.Add(batch);
      Add(batch);
    }

    private static ProcessingStatus GetStatus(BatchInfo info)
    {
      if (info.ProductContext != 0 && info.ProductContext != App.Instance.ProductContext)
        return ProcessingStatus.InvalidProductContext;
      if (!App.Instance.CheckHyperDentVersion(info.HyperDentVersion))
        return ProcessingStatus.InvalidHyperDentVersion;
      return ProcessingStatus.Pending;
    }

    /// <summary>
    /// The project preview (stream "Thumbnail") as "&lt;batch id&gt;.png" in the thumbnails
    /// folder; null when the project has none.
    /// </summary>
    private static string ExtractThumbnail(string projectPath, string batchId)
    {
      byte[] thumbnail = CompoundDocUtils.ExtractStream(projectPath, "Thumbnail");
      if (thumbnail == null)
        return null;
      string path = Path.Combine(Globals.GetInstance().ThumbnailsPath, batchId + ".png");
      File.WriteAllBytes(path, thumbnail);
      return path;
    }

    /// <summary>
    /// The batches added since the last call keep their places at the end of the in-queue, in
    /// the order in which they were created.
    /// </summary>
    public static void SortNewBatchesByCreatedTimestamp()
    {
      lock (sBatches)
      {
        List<long> sortIndexes = sNewBatches.Select(b => b.SortIndex).OrderBy(i => i).ToList();
        List<Batch> byCreation = sNewBatches.OrderBy(b => b.CreationTimestamp).ToList();
        for (int i = 0; i < byCreation.Count; i++)
          byCreation[i].SortIndex = sortIndexes[i];
        sNewBatches.Clear();
      }
      SaveToLog();
    }

    public static long GetMaxSortIndex()
    {
      lock (sBatches)
        return sBatches.Count == 0 ? 0 : sBatches.Max(b => b.SortIndex);
    }

    public static void DeleteBatch(string batchId)
    {
      lock (sBatches)
        sBatches.RemoveAll(b => b.Id == batchId);
      SaveToLog();
    }

    private static void Add(Batch batch)
    {
      lock (sBatches)
        sBatches.Add(batch);
      BatchAdded?.Invoke(batch);
    }
  }
}
