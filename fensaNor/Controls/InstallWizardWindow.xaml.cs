/*
 * Hosts the install wizard. It builds toolbar buttons, shows one WizardStepControl per workflow
 * step and starts the workflow when it loads. Loading sets the view model's IsWizardStarted flag,
 * and OnPropertyChanged reacts to that flag by calling StartWorkflow. A null StepChanged marks the
 * wizard finished. CloseAllContents detaches the handlers and releases the workflow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using fensaNor.Communication;
using fensaNor.Wizard;

using zalviNor.About;
using zalviNor.Controls.UserControls;
using zalviNor.Converter;
using zalviNor.Utilities;
using zalviNor.Window;

using Sylenix.Utils;

using InfoBox;

namespace fensaNor.Controls
{
  /// <summary>
  /// Interaction logic for InstallWizardWindow.xaml
  /// </summary>
  public partial class InstallWizardWindow : ExtendedWindow
  {
    #region construction
    public InstallWizardWindow()
    {
      InitializeComponent();
      DataContext = new InstallWizardViewModel();

      InitPageContent();

      this.Loaded += OnLoaded;
      this.Activated += OnActivated;
      // The ViewModel property reads DataContext, so the view model must be assigned above before
      // this subscription.
      ViewModel.PropertyChanged += OnPropertyChanged;
      LanguageConverter.SetLanguageBinding(this, TitleProperty, "InstallWizard_InstallWizard", "Installation Wizard");
    } 
    #endregion

    #region properties
    public InstallWizardViewModel ViewModel
    {
      get { return DataContext as InstallWizardViewModel; }
    }

    protected override bool SupportCloseOnEsc
    {
      get { return false; }
    }

    #endregion

    #region private methods

    private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // Unsubscribing first ensures the step controls are added and handlers attached only once.
      this.Loaded -= OnLoaded;
      WizardWorkflow workflow = WizardWorkflow.Instance;
      if (workflow != null)
      {
        workflow.StepChanged += OnStepChanged;

        // Null steps are skipped so that each control receives a real step.
        foreach (WizardStep step in workflow.Steps.WhereNotNull())
        {
          stepPanel?.Children.Add(new WizardStepControl(step));
        }
      }

      CustomMessageBox.MessageBoxShown += OnMessageBoxShown;

      UpdateCenterCommands.Instance.UpdateCenterWindowShown += OnUpdateCenterWindowShown;

      // we reached that point - start the wizard !
      ViewModel.IsWizardStarted = true;
    }

    /// <summary>
    /// Detaches the handlers attached in the constructor and OnLoaded, so the singleton workflow
    /// and shared events no longer reference this window.
    /// </summary>
    protected override void CloseAllContents()
    {
      base.CloseAllContents();

      if (ViewModel is not null)
      {
        ViewModel.PropertyChanged -= OnPropertyChanged;
      }

      UpdateCenterCommands.Instance.UpdateCenterWindowShown -= OnUpdateCenterWindowShown;

      WizardWorkflow workflow = WizardWorkflow.Instance;
      if (workflow != null)
      {
        workflow.StepChanged -= OnStepChanged;
        workflow.Release();
      }

      this.Activated -= OnActivated;
      CustomMessageBox.MessageBoxShown -= OnMessageBoxShown;
      
    }

    private void InitPageContent()
    {
      LocString lsInstallation = new("Form_Dialog_About", "About");
      LocString lsDescriptionInstallation = new("InstallWizard_About_Description", "Informations for SYLENIX! - Installation Wizard");
      // Both buttons go on the right side, which is the only side AddEventButton actually places a
      // button on.
      AddEventButton(ToolbarPagePanel.ToolbarSide.Right, "about", lsInstallation, lsDescriptionInstallation, "info_24");

      LocString lsCloseApp = new("General_Close", "Close");
      LocString lsDescriptionCloseApp = new("InstallWizard_Main_Close", "Close SYLENIX! - Installation Wizard");
      AddEventButton(ToolbarPagePanel.ToolbarSide.Right, "close", lsCloseApp, lsDescriptionCloseApp, "CloseApp_24");
    }


    /// <summary>
    /// Creates a fixed-size, non-toggling button whose identifier is stored as a tag property.
    /// OnEventButton_Click reads that identifier back to decide what the button does.
    /// </summary>
    private void AddEventButton(ToolbarPagePanel.ToolbarSide side, string identifier, LocString tooltipCaption, LocString tooltipDescription,  string imageSrc)
    {
      var btn = new ModeChoiceButton();
      btn.SetTagProperty("identifier", identifier);
      btn.CanUntoggleItself = false;
      btn.Margin = new(2);
      btn.IsBareStyle = true;
      btn.ItemWidth = 28;
      btn.ItemHeight = 28;
      if (tooltipDescription != null)
        btn.ToolTipLabel = tooltipDescription.GetStringId() + "|" + tooltipDescription.GetString();
      else
        btn.UpdateToolTipLabel();
      btn.ImageSrc = imageSrc;
      btn.ImageVisible = true;
      btn.IsToggable = false;
      btn.SetImageSize(new(18, 18));
      btn.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
      btn.Click += OnEventButton_Click;

      if (side == ToolbarPagePanel.ToolbarSide.Right) this.MainToolbarRight.Children.Add(btn);
     }

    private void OnEventButton_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      // Empty or unknown identifiers do nothing.
      string identifier = (sender as System.Windows.Controls.Control).GetTagProperty("identifier");
      if (string.IsNullOrEmpty(identifier))
        return;

      if (identifier.Equals("about"))
      {
        AboutWindow wwAbout = new AboutWindow(ImageConverter.ConvertImage("corpLogo"), Globals.GetInstance().Copyright);
        wwAbout.ShowDialog(this);
      }
      else if (identifier.Equals("close"))
      {
        // Closing goes through the view model's command, so it takes the same path as a bound
        // close command.
        ViewModel?.CloseCommand?.Execute(null);
      }
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // StartWorkflow runs only when the flag becomes true, not when it is reset.
      if (e.PropertyName.Equals(nameof(InstallWizardViewModel.IsWizardStarted)) && ViewModel.IsWizardStarted)
      {
        WizardWorkflow.Instance?.StartWorkflow();
      }
    }

    private void OnStepChanged(WizardStep newStep)
    {
      // A null step signals that the workflow has ended.
      if (newStep is null)
      {
        ViewModel.IsWizardFinished = true;
      }
    }

    private void OnMessageBoxShown()
    {
      // Any open AboutWindow is closed whenever a custom message box appears.
      System.Windows.Application.Current.Windows.OfType<System.Windows.Window>().SingleOrDefault(x => x is AboutWindow)?.Close();
    }

    private void OnActivated(object sender, EventArgs e)
    {
      ViewModel.OnMainWindowActivated();
    }

    private void OnUpdateCenterWindowShown(bool shown)
    {
      // The event may be raised on a background thread, so it is re-invoked on the window's
      // dispatcher before Activate is called.
      if (Thread.CurrentThread.IsBackground && Dispatcher != null)
      {
        Dispatcher.Invoke(() => OnUpdateCenterWindowShown(shown));
        return;
      }
      // The wizard reactivates itself only when the update center window reports that it is no
      // longer shown.
      if (!shown) this.Activate();
    }
    #endregion

  }
}
