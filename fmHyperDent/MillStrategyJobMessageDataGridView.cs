/*
 * Shows mill strategy messages in a grid, keeping only those that belong to the general settings
 * or to one of the given jobs, and labels each row with that owner. SetJobs stores the message
 * set, the job list and the general-settings flag, then UpdateGrid clears the grid and rebuilds it
 * from them, so each call fully replaces the previous rows. The constructor runs the same rebuild
 * with no data, which leaves the translated empty-list text visible. Disposal follows the usual
 * pattern and releases the component container on explicit disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Sylenix.Dental;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;

using fmHyperDent.AppLogic;
using Color = System.Drawing.Color;

namespace fmHyperDent
{
  public class MillStrategyJobMessageDataGridView : MessageDataGridView
  {
    /// <summary>
    /// Messages to display; while this is null a rebuild leaves the grid empty.
    /// </summary>
    private ObjectMessages mObjectMessages = null;

    /// <summary>
    /// When true, messages tied to the global settings are listed under the general-settings label
    /// before any job matching is tried.
    /// </summary>
    private bool mGeneralSettingsSelected;
    private List<MillStrategyJob> mJobs = null;
    /// <summary>
    /// Translated label, used both as the owner shown for global messages and as text searched for
    /// inside message strings.
    /// </summary>
    protected string generalSettingsText = MultiLanguageUtil.TranslateStringID("TP_cat_general", "General settings");

    private bool mHasBeenDisposed = false;	
    private System.ComponentModel.IContainer components = null;	

    public MillStrategyJobMessageDataGridView() : base("Job", "General_Job", true)
    { 
        InitializeComponent();

        ObjectListView.EmptyListMsg = MultiLanguageUtil.TranslateStringID("Form_Settings_MillStrategyProf_Messages_NoMsg", "No messages");


        // Builds the grid once with no messages so the empty-list text shows from the start.
        UpdateGrid();
    }


    /// <summary>
    /// All three inputs are replaced together and the grid is rebuilt at once.
    /// </summary>
    public void SetJobs(ObjectMessages objectMessages, List<MillStrategyJob> jobs, bool generalSettingsSelected)
    {
        mObjectMessages = objectMessages;
        mJobs = jobs;
        mGeneralSettingsSelected = generalSettingsSelected;

        UpdateGrid();
    }

    private void UpdateGrid()
    {
        if (ObjectListView == null) return;

        try
        {
          // Redrawing is suspended during the rebuild; the finally block releases it even when an
          // exception is thrown.
          fmInterfaceBase.Globals.LockWindowUpdate(Handle);

          ClearRows();
          if (mObjectMessages != null)
          {
              List<MessageItem> messageItems = new List<MessageItem>();
              foreach (ObjectMessageItem messageItem in mObjectMessages)
              {
                  if (messageItem == null) continue;

                  // A message without text is treated as empty, so only its ID can match.
                  string message = messageItem.Message?.GetString() ?? String.Empty;

                  if (mGeneralSettingsSelected)
                  {
                      // Example: an ID containing "globals" is labeled with the general-settings
                      // text and skips job matching entirely.
                      if (messageItem.ID.Contains("globals") || message.Contains(generalSettingsText))
                      {
                          messageItems.Add(new MessageItem(messageItem.Severity, message, this.generalSettingsText, Color.Black));
                          continue;
                      }
                  }

                  if (mJobs != null)
                  { 
                      // The first job whose ID appears in the message ID, or whose name appears in
                      // the message text, claims the message; the break keeps each message to one
                      // row, and messages matching no job are left out.
                      foreach (MillStrategyJob job in mJobs)
                      {
                          if (job == null) continue;

                          if (messageItem.ID.Contains(job.ID) || message.Contains(job.Name))
                          {
                            messageItems.Add(new MessageItem(messageItem.Severity, message, job.Name, Color.Black));
                            break;
                          }
                      }
                  }
              }
              

              if ((messageItems != null) && (messageItems.Count > 0))
              {
                ObjectListView.AddObjects(messageItems);
              }
          }
        }
        catch (Exception exc)
        {
          // Errors are shown to the user instead of being passed to the caller.
          MessageBox.Show(exc.Message);
        }
        finally
        {
          fmInterfaceBase.Globals.LockWindowUpdate(IntPtr.Zero);
        }
    }



    #region Cleanup
    // -------------------
    // Clean and dispose ressources.
    // -------------------
    ~MillStrategyJobMessageDataGridView()
    {
      Dispose(false);
    }

    // -------------------
    // IDisposable implementation.
    // -------------------
    public new void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    // -------------------
    // Actually dispose of the class.
    // -------------------
    protected override void Dispose(bool disposing)
    {
      // Makes repeated Dispose calls do nothing.
      if (mHasBeenDisposed) return;
      if (disposing)
      {	
        // The component container is released only on explicit disposal, not from the finalizer.
        if (components != null) components.Dispose();
      }
      mHasBeenDisposed = true;
      base.Dispose(disposing);
    }
    #endregion
    #region Code Region for simple methods

    private void InitializeComponent()
    {
          components = new System.ComponentModel.Container();
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
      #endregion Simple Code Region
	}
}
