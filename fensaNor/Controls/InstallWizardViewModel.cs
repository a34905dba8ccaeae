/*
 * Supplies the bindable state of the install wizard window: translated hint texts, the started and
 * finished flags, and a finish icon and message. The icon and message are computed on each read
 * from the first incomplete step of the WizardWorkflow singleton. The window sets IsWizardStarted
 * once it has loaded, which starts the workflow. It sets IsWizardFinished when the workflow
 * reports no further step, which makes the finish icon and message refresh.
 */
using System.Runtime.CompilerServices;
using System.Windows.Media;

using fensaNor.Wizard;

using zalviNor.Commands;
using zalviNor.DataBinding;
using zalviNor.Image;
using zalviNor.Utilities;

namespace fensaNor.Controls
{
  public class InstallWizardViewModel : NotifyPropertyChangedBase
  {
    #region construction

    /// <summary>
    /// CloseCommand is created here so that the window's close button and any bindings share one
    /// command.
    /// </summary>
    public InstallWizardViewModel()
    {
      CloseCommand = new RelayCommand(Execute_Close);
    }

    #endregion

    #region properties
    public string InfoLabel
    {
      get { return MultiLanguageUtil.TranslateStringID("InstallWizard_Hint_Label", "What is happening right now?"); }
    }

    public string InfoText
    {
      get { return MultiLanguageUtil.TranslateStringID("InstallWizard_Hint_Description", "The wizard checks the environment and sets up the system to run the installed program."); }
    }

    #endregion

    #region local members
    /// <summary>
    /// The setter raises PropertyChanged only on a real change, so the window starts the workflow
    /// once for each false-to-true change.
    /// </summary>
    private bool mIsWizardStarted = false;
    public bool IsWizardStarted
    {
      get
      {
        return mIsWizardStarted;
      }
      set
      {
        if (mIsWizardStarted != value)
        {
          mIsWizardStarted = value;
          NotifyPropertyChanged();
        }
      }
    }

    private bool mIsWizardFinished = false;
    public bool IsWizardFinished
    {
      get
      {
        return mIsWizardFinished;
      }
      set
      {
        if (mIsWizardFinished != value)
        {
          mIsWizardFinished = value;
          NotifyPropertyChanged();
          // WizardFinishMessage and WizardFinishIcon have no setters and are derived from workflow
          // state, so they are announced here; without this, bound views would keep their old text
          // and image.
          NotifyPropertyChanged(nameof(WizardFinishMessage));
          NotifyPropertyChanged(nameof(WizardFinishIcon));
        }
      }
    }

    public ImageSource WizardFinishIcon
    {
      get
      {
        string imageID;
        // A null first incomplete step counts as Success. For example, if every step is done and
        // HasIncompleteErrorSteps is true, the icon is "msgBox_error".
        switch (WizardWorkflow.Instance.FirstIncompleteStep?.Status ?? eStepStatus.Success)
        {
          default:
            imageID = "more";
            break;
          case eStepStatus.Processing:
            imageID = "Update";
            break;
          case eStepStatus.Request:
            imageID = "msgBox_question";
            break;
          case eStepStatus.Skipped:
            imageID = "minus";
            break;
          case eStepStatus.Error:
            imageID = "error";
            break;
          case eStepStatus.Warning:
            imageID = "warning";
            break;
          case eStepStatus.Cancelled:
            imageID = "acceptNo";
            break;
          case eStepStatus.Success:
            if (WizardWorkflow.Instance.HasIncompleteErrorSteps) imageID = "msgBox_error";
            else imageID = "msgBox_success";
            break;
        }

        // The "_32" suffix is added to every ID, so an Error status loads "error_32".
        return ImageHandler.GetImage(imageID + "_32");
      }
    }

    public string WizardFinishMessage
    {
      get
      {
        // Processing and Request have no case here and yield an empty string. Skipped shares the
        // Success branch, while the icon shows "minus" for it.
        switch (WizardWorkflow.Instance.FirstIncompleteStep?.Status ?? eStepStatus.Success)
        {
         case eStepStatus.Warning:
            return MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning");
          case eStepStatus.Cancelled:
            return MultiLanguageUtil.TranslateStringID("InstallWizard_Cancelled", "Cancelled");
          case eStepStatus.Error:
            return MultiLanguageUtil.TranslateStringID("InstallWizard_WorkflowIncomplete", "Process was not successfull - please check again.");
          case eStepStatus.Skipped:
          case eStepStatus.Success:
            if (WizardWorkflow.Instance.HasIncompleteErrorSteps) return MultiLanguageUtil.TranslateStringID("InstallWizard_WorkflowIncomplete", "Process was not successfull - please check again.");
            else return MultiLanguageUtil.TranslateStringID("InstallWizard_WorkflowComplete", "The wizard is now complete - you are ready to go.");
        }
        return string.Empty;
        }
    }
                
    #endregion

    #region methods
    public void OnMainWindowActivated()
    {
      // The update step may be null, in which case activation is not forwarded.
      WizardWorkflow.Instance.UpdateCompStep?.OnMainWindowActivated();
    }    
    #endregion

    #region events
    public RelayCommand CloseCommand { get; set; }

    /// <summary>
    /// Nothing happens if Globals or its main window is null.
    /// </summary>
    public void Execute_Close()
    {
      Globals.GetInstance()?.GetMainAppWindow()?.Close();
    }
    #endregion
  }
}
