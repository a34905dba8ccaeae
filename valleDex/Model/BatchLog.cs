/*
 * Keeps one batch's log messages both in memory and in a file that holds one JSON object per line.
 * Messages reads the file only on first access. Append adds each new message to that list and to
 * the file under the same lock, so the two stay in step. Read skips lines it cannot parse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace valleDex.Model
{
  /// <summary>
  /// The log of one batch: its messages, appended to "&lt;batch id&gt;.log" in the activity log
  /// folder and read back from there on first access.
  /// </summary>
  public sealed class BatchLog
  {
    private readonly Batch mBatch;
    /// <summary>
    /// Null until Messages first loads the file; after that, Append adds new messages to this list.
    /// </summary>
    private List<BatchLogMessage> mMessages;

    public BatchLog(Batch batch)
    {
      mBatch = batch;
    }

    public string FilePath
    {
      get { return Path.Combine(Globals.GetInstance().ActivityLogPath, mBatch.Id + ".log"); }
    }

    public List<BatchLogMessage> Messages
    {
      get
      {
        lock (this)
        {
          if (mMessages == null)
            mMessages = Read(FilePath);
          return mMessages;
        }
      }
    }

    public BatchLogMessage Append(string text, BatchLogMessageClient client, BatchLogMessageLevel level, bool overwriteLast)
    {
      BatchLogMessage message = new BatchLogMessage
      {
        CreatedAt = DateTime.Now,
        Client = client,
        Level = level,
        Text = text,
        OverwriteLast = overwriteLast
      };

      lock (this)
      {
        // Going through Messages loads the file before the new line is written to it. In the other
        // order, the new message would be read back and listed twice. The nested lock inside
        // Messages re-enters the lock this thread already holds.
        Messages.Add(message);
        File.AppendAllText(FilePath, JsonConvert.SerializeObject(message) + Environment.NewLine);
      }

      return message;
    }

    /// <summary>
    /// Lines that are not a message are skipped.
    /// </summary>
    internal static List<BatchLogMessage> Read(string filePath)
    {
      List<BatchLogMessage> messages = new List<BatchLogMessage>();
      // A batch with no log file yet gets an empty list, not null.
      if (!File.Exists(filePath))
        return messages;

      foreach (string line in File.ReadAllLines(filePath))
      {
        try
        {
          // A line that yields null is dropped, and so is a line that throws JsonException.
          BatchLogMessage message = JsonConvert.DeserializeObject<BatchLogMessage>(line);
          if (message != null)
            messages.Add(message);
        }
        catch (JsonException)
        {
        }
      }

      return messages;
    }
  }
}
