/*
 * Main window of the machine connection tool. It builds a toolbar with two pages, machine setup
 * and calculations, plus three right-side action buttons. It forwards messages from the machine
 * process handler into the message bar and starts listening to application settings for language
 * changes. The calculation page talks back through events: it can request a page switch or hand an
 * item over to the setup page. Closing asks for confirmation, with a stronger warning while a
 * process is active. CloseAllContents unhooks the page and process events and destroys the pages
 * and the UI collection.
 */
using Sylenix.Dental;
using Sylenix.Utils;

using talneZo.AppLogic;
using talneZo.Calculation;
using talneZo.Machine;

using landaRex;

using zalviNor.Controls.UserControls;
using zalviNor.Converter;
using zalviNor.Settings;
using zalviNor.Utilities;
using zalviNor.Window;

using InfoBox;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace talneZo.Controls
{
  /// <summary>
  /// Interaction logic for MachineConnectWindow.xaml
  /// </summary>
  public partial class MachineConnectWindow : ExtendedWindow
  {
    private MachineConnectSetupPage mMachineConnectSetupPage;
    private MachineConnectPage mMachineConnectPage;
    private UICollection mUICollection;

    /// <summary>
    /// Filler text used only by the message bar demo.
    /// </summary>
    private const string sTestMessage = "Lorem ipsum dolor sit amet, consetetur sadipscing elitr, sed diam nonumy eirmod tempor invidunt ut labore et dolore magna aliquyam erat, sed diam voluptua.";

    #region Init

    public MachineConnectWindow() : this(null)
    {
    }

    /// <summary>
    /// ncItem is handed to the calculation page; the parameterless constructor passes null.
    /// </summary>
    public MachineConnectWindow(NcConnectItem ncItem)
    {
      InitializeComponent();

      mUICollection = new UICollection();
      // Must run after InitializeComponent, because it fills the toolbar panel and right toolbar
      // declared in XAML.
      InitPageContent(ncItem);

      LanguageConverter.SetLanguageBinding(this, TitleProperty, "MachineConnect_Connect_Title", "CyreLio");
      Icon = ImageConverter.ConvertImage("appMachineConnect_icon.ico");

      // subscribe to MillMachineProcess messages
      var machineProc = MachineProcessHandler.Instance;
      // When the process handler singleton is null, no process messages ever reach the message
      // bar.
      if (machineProc != null)
      {
        machineProc.MessageRequired += OnMessageRequired;
        machineProc.MessageRemove += OnMessageRemove;
      }

      AppGlobalsListener.ListenToAppGlobals();
    }

    protected override void OnSourceInitialized(EventArgs e)
    {
      base.OnSourceInitialized(e);

      // Runs once the native window source exists; by then the constructor has created both pages,
      // so their recordings are initialised along with the window placement.
      InitUserActionRecordings();
    }

    private void InitPageContent(NcConnectItem ncItem)
    {
      // Setup
      mMachineConnectSetupPage = new MachineConnectSetupPage();
      // The identifiers "setup" and "calculation" are the keys later passed to SetPage to switch
      // pages.
      MachineConnectToolbarContentPanel.AddToolBarItem("setup", new LocString("MachineConnect_MachineSetup", "Machine setup"),
                                         null, null, "machine_48",
                                         ToolbarPagePanel.InteractionType.Page, mMachineConnectSetupPage);

      // Retrieve
      mMachineConnectPage = new MachineConnectPage(ncItem);
      MachineConnectToolbarContentPanel.AddToolBarItem("calculation", new LocString("MachineConnect_Calculations", "Calculations"),
                                         null, null, "toolpaths_48",
                                         ToolbarPagePanel.InteractionType.Page, mMachineConnectPage);
      mMachineConnectPage.StartMachineEvent += OnStartMachine;
      mMachineConnectPage.TakeAccrossSetupEvent += OnTakeAccrossSetup;
      // Without a view model, page focus requests from the calculation page are never received.
      if (mMachineConnectPage.ViewModel != null)
      {
        mMachineConnectPage.ViewModel.PageFocusRequestEvent += OnPageFocusRequest;
      }

      // These are Event buttons with no button text, so each gets a 2-pixel margin, cannot be
      // toggled, and shows only its icon and tooltip.
      AddEventButton(ToolbarPagePanel.InteractionType.Event, ToolbarPagePanel.ToolbarSide.Right, "about", null,
                     new LocString("Form_Dialog_About", "About"),
                     new LocString("MachineConnect_About_Description", "Informations for SYLENIX! - CyreLio"),
                     "info_24");

      AddEventButton(ToolbarPagePanel.InteractionType.Event, ToolbarPagePanel.ToolbarSide.Right, "settings", null,
                     new LocString("Menu_Settings", "Settings"),
                     new LocString("Practicelab_Settings_Label", "Edit application settings"),
                     "settings_24");

      AddEventButton(ToolbarPagePanel.InteractionType.Event, ToolbarPagePanel.ToolbarSide.Right, "close", null,
                     new LocString("General_Close", "Close"),
                     new LocString("MachineConnect_Main_Close", "Close SYLENIX! - CyreLio"),
                     "CloseApp_24");

      // activate selected page
      MachineConnectToolbarContentPanel.SetPage("calculation");

      #region TEST

      // The demo messages appear only when the program is started with -messagebardemo.
      if (CommandLineHandler.IsCommandLineParamExisting("-messagebardemo"))
      {
        ShowMessageBarDemo();
      }

      #endregion
    }
    
    /// <summary>
    /// Builds a bare 28x28 button with an 18x18 image and stores the identifier in its Tag, so one
    /// click handler can tell all buttons apart. Page-type buttons get a 3/9 margin and can toggle;
    /// Event-type buttons get a 2-pixel margin and cannot. The button is added to a panel only for
    /// the right side.
    /// </summary>
    private void AddEventButton(ToolbarPagePanel.InteractionType iType, ToolbarPagePanel.ToolbarSide side, string identifier, LocString buttonText, LocString tooltipCaption, LocString tooltipDescription, string imageSrc)
    {
      ModeChoiceButton newButton = new ModeChoiceButton();
      PropertyUtil.SetTagProperty(newButton, "identifier", identifier);
      newButton.CanUntoggleItself = false;
      newButton.Margin = iType == ToolbarPagePanel.InteractionType.Page ? new Thickness(3d, 9d, 3d, 9d) : new Thickness(2d);
      newButton.IsBareStyle = true;
      newButton.ItemWidth = 28d;
      newButton.ItemHeight = 28d;
      if (buttonText != null)
      {
        // Label and tooltip are stored as "id|text", for example "Menu_Settings|Settings".
        newButton.Label = buttonText.GetStringId() + "|" + buttonText.GetString();
        newButton.LabelVisible = true;
      }
      if (tooltipDescription != null)
      {
        newButton.ToolTipLabel = tooltipDescription.GetStringId() + "|" + tooltipDescription.GetString();
      }
      else
      {
        // Without a description, the button builds its tooltip itself.
        newButton.UpdateToolTipLabel();
      }
      newButton.ImageSrc = imageSrc;
      newButton.ImageVisible = true;
      newButton.IsToggable = iType != ToolbarPagePanel.InteractionType.Event;
      newButton.SetImageSize(new Size(18d, 18d));
      newButton.HorizontalAlignment = HorizontalAlignment.Center;
      newButton.Click += OnEventButton_Click;

      if (side == ToolbarPagePanel.ToolbarSide.Right)
      {
        MainToolbarRight.Children.Add(newButton);
      }
    }

    private void OnEventButton_Click(object sender, RoutedEventArgs e)
    {
      // A sender without a stored identifier, or one that is not a Control, is ignored.
      var strButtonType = PropertyUtil.GetTagProperty(sender as Control, "identifier");
      if (string.IsNullOrEmpty(strButtonType))
      {
        return;
      }

      // information dialog
      if (strButtonType.Equals("about"))
      {
        var newWindow = new zalviNor.About.AboutWindow(ImageConverter.ConvertImage("corpLogo"), ((zalviNor.Globals)Globals.GetInstance()).Copyright);
        newWindow.ShowDialog(this);

        return;
      }

      // settings
      if (strButtonType.Equals("settings"))
      {
        // Settings run through the command handler, so SettingsDialog's transaction and restart
        // handling apply; if no handler instance exists, nothing happens.
        fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CommandExe(new Commands.SettingsDialog());

        return;
      }

      // close app
      if (strButtonType.Equals("close"))
      {
        // Same closing path as pressing Escape.
        Close();
      }
    }

    private void OnPageFocusRequest(string pageId)
    {
      // pageId is expected to be one of the toolbar identifiers added in InitPageContent.
      MachineConnectToolbarContentPanel?.SetPage(pageId);
    }

    /// <summary>
    /// Null before the calculation page exists and after CloseAllContents has released it.
    /// </summary>
    public MachineConnectViewModel ViewModel { get { return mMachineConnectPage?.ViewModel; } }

    protected override void OnLanguageChanged()
    {
      base.OnLanguageChanged();

      MachineConnectToolbarContentPanel?.OnLanguageChanged();
    }

    #endregion

    #region Notifications / MessageBox

    // Messages

    private void OnMessageRequired(MessageItemType messageType, string message, List<MessageOption> options, object identifier)
    {
      // The identifier lets a later OnMessageRemove call with the same identifier and type take
      // this message off the bar.
      messageBar?.AddMessage(new MessageItem(messageType, message, options, identifier));
    }

    // Messages

    private void OnMessageRemove(object identifier, MessageItemType type)
    {
      messageBar?.RemoveMessageByIdentifier(identifier, type);
    }

    #endregion

    #region Start milling

    private void OnStartMachine(object sender, RoutedEventArgs e)
    {
    }

    #endregion

    #region Take accross setup

    /// <summary>
    /// Switches to the setup page and waits for rendering before handing over the machine name and
    /// tool magazine. A null item or machine yields an empty name, and a null item yields a null
    /// magazine.
    /// </summary>
    private void OnTakeAccrossSetup(NcConnectItem item)
    {
      if (mMachineConnectSetupPage != null && MachineConnectToolbarContentPanel != null)
      {
        MachineConnectToolbarContentPanel.SetPage("setup");
        // Lets the page switch finish drawing before the setup view model is filled.
        WindowUtil.WaitForRendering();

        if (mMachineConnectSetupPage.ViewModel != null)
        {
          var machineName = item?.MachineItem != null ? item.MachineItem.Name : string.Empty;
          var toolMagazine = item?.ToolMagazine;
          mMachineConnectSetupPage.ViewModel.SetTakeAccrossMagazine(machineName, toolMagazine);
        }
      }
    }

    #endregion

    #region Messagebar

    private void OnMessagesChanged(MessageBar sender, bool hasMessages)
    {
      // The bottom bar is collapsed while the message bar is empty, so it takes no space.
      bottomBarBorder.Visibility = hasMessages ? Visibility.Visible : Visibility.Collapsed;
    }

    #endregion

    protected override void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Escape closes the window and is marked handled so base key handling never sees it; every
      // other key goes to the base.
      if (e.Key == Key.Escape)
      {
        Close();
        e.Handled = true;
      }
      else
      {
        base.ExtendedWindow_PreviewKeyDown(sender, e);
      }
    }

    /// <summary>
    /// Returns true to let the window close and false to keep it open. Without a view model,
    /// closing is allowed at once. While a process is active or the connection is running, the
    /// warning box defaults to No; otherwise a plain question is asked. Any answer other than Yes
    /// keeps the window open.
    /// </summary>
    protected override bool ShowFormClosingDialog()
    {
      var viewModel = ViewModel;
      if (viewModel == null)
      {
        return true;
      }

      var connectInstance = viewModel.ConnectInstance;
      // A missing connection instance counts as not running.
      var isRunning = connectInstance?.IsRunning ?? false;
      if (viewModel.ProcessActive || isRunning)
      {
        if (CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("MachineConnect_ExitProcess", "A process is active. Would you like to close CyreLio anyway?"),
                                            ((zalviNor.Globals)Globals.GetInstance()).TranslatedAppName,
                                            InformationBoxButtons.YesNo, InformationBoxIcon.Warning, InformationBoxResult.No,
                                            new InformationBoxDecisionStyle[]
                                            {
                                              new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Yes, IsAction = true },
                                              new InformationBoxDecisionStyle() { Decision = InformationBoxResult.No, IsAction = false }
                                            }) != InformationBoxResult.Yes)
        {
          return false;
        }
      }
      else
      {
        if (CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("MachineConnect_Exit", "Are you sure you want to exit CyreLio?"),
                                            ((zalviNor.Globals)Globals.GetInstance()).TranslatedAppName,
                                            InformationBoxButtons.YesNo, InformationBoxIcon.Question,
                                            new InformationBoxDecisionStyle[]
                                            {
                                              new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Yes, IsAction = true },
                                              new InformationBoxDecisionStyle() { Decision = InformationBoxResult.No, IsAction = false }
                                            }) != InformationBoxResult.Yes)
        {
          return false;
        }
      }

      return true;
    }

    protected override void CloseAllContents()
    {
      // Recordings are released first, while both pages still exist, because the pages are
      // destroyed and cleared below.
      ReleaseUserActionRecordings();

      // unsubscribe to MillMachineProcess messages
      var millMachineProc = MachineProcessHandler.Instance;
      if (millMachineProc != null)
      {
        millMachineProc.MessageRequired -= OnMessageRequired;
        millMachineProc.MessageRemove -= OnMessageRemove;
      }

      // clean calculation page
      if (mMachineConnectPage != null)
      {
        // ReleaseUserActionRecordings has already removed these handlers; removing them again has
        // no effect on a standard event.
        mMachineConnectPage.StartMachineEvent -= OnStartMachine;
        mMachineConnectPage.TakeAccrossSetupEvent -= OnTakeAccrossSetup;
        if (mMachineConnectPage.ViewModel != null)
        {
          mMachineConnectPage.ViewModel.PageFocusRequestEvent -= OnPageFocusRequest;
        }

        // Clearing the field after Destroy makes ViewModel return null and later null checks skip
        // the page.
        mMachineConnectPage.Destroy();
        mMachineConnectPage = null;
      }

      // clean setup page
      if (mMachineConnectSetupPage != null)
      {
        mMachineConnectSetupPage.Destroy();
        mMachineConnectSetupPage = null;
      }

      // UI cleanup
      if (mUICollection != null)
      {
        mUICollection.Destroy();
        mUICollection = null;
      }
    }

    #region User action recordings

    private void InitUserActionRecordings()
    {
      // The key is the window class name, so every instance of this window shares one stored
      // placement.
      UserActionRecordings.InitWindowPlacement(nameof(MachineConnectWindow), this);

      mMachineConnectSetupPage?.InitUserActionRecordings();
      mMachineConnectPage?.InitUserActionRecordings();
    }

    private void ReleaseUserActionRecordings()
    {
      // Uses the same key as InitWindowPlacement so the matching placement entry is released.
      UserActionRecordings.ReleaseWindowPlacement(nameof(MachineConnectWindow), this);

      mMachineConnectSetupPage?.ReleaseUserActionRecordings();
      if (mMachineConnectPage != null)
      {
        mMachineConnectPage.StartMachineEvent -= OnStartMachine;
        mMachineConnectPage.TakeAccrossSetupEvent -= OnTakeAccrossSetup;
        if (mMachineConnectPage.ViewModel != null)
        {
          mMachineConnectPage.ViewModel.PageFocusRequestEvent -= OnPageFocusRequest;
        }

        mMachineConnectPage.ReleaseUserActionRecordings();
      }
    }

    #endregion

    #region Test

    private void ShowMessageBarDemo()
    {
      // One message for each of the six message types, each with its own identifier, so each could
      // be removed separately through OnMessageRemove.
      messageBar?.AddMessage(new MessageItem(MessageItemType.None, "None - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.OK, "OK")
      }, "none"));
      messageBar?.AddMessage(new MessageItem(MessageItemType.Cancelled, "Cancelled - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.X, "Close")
      }, "cancelled"));
      messageBar?.AddMessage(new MessageItem(MessageItemType.Error, "Error - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.OK, "Close anyway")
      }, "error"));
      messageBar?.AddMessage(new MessageItem(MessageItemType.Info, "Info - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.Help, "Click to open help")
      }, "info"));
      messageBar?.AddMessage(new MessageItem(MessageItemType.Success, "Success - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.OK, "That makes me happy")
      }, "success"));
      messageBar?.AddMessage(new MessageItem(MessageItemType.Warning, "Warning - " + sTestMessage, new List<MessageOption>()
      {
        new MessageOption(MessageItemIcon.X, "Ignore")
      }, "warning"));
    }

    #endregion
  }
}
