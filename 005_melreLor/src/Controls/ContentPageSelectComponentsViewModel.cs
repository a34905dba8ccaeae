/*
 * Builds and drives the view model for a component manager page that lists installed and
 * not-installed components as one tree and lets the user install, update or uninstall them. The
 * constructor seeds the tree from the component database, and OnLoaded starts a background chain
 * that downloads remote index and component XML files, growing the tree and linking required and
 * enabling components by lowercased id. Visibility in the not-installed list depends on component
 * XML, enabling items, passwords and child visibility, so it is recomputed after each change. All
 * commands except password entry stay disabled until IsXmlDownloadDone is set by the end of the
 * download chain.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.Serialization;
using melreLor.AppLogic;
using zalviNor.Commands;
using zalviNor.Utilities;
using InfoBox;
using Shared;

namespace melreLor.Controls {

/// <summary>
/// Items holds only root nodes; AllTreeItems flattens them, and most logic queries that flattened
/// view rather than keeping its own lists.
/// </summary>
public sealed class ContentPageSelectComponentsViewModel : INotifyPropertyChanged {
	public ContentPageSelectComponentsViewModel()
	{
		mPasswords = new HashSet<string>();
		Items = new ObservableCollection<ComponentTreeItem>();
		mDownloadedXmls = new List<string>();
		Logger l = new Logger(this.GetType(), ".ctor");
		l.Log_Debug("entered", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 35, ".ctor");
		try {
			// Reads the installed components; any exception here is logged and the page continues
			// with whatever root items were added before the failure.
			DatabaseComponent[] componentXmls = new DatabaseComponentSet().GetAll();
			l.Log_Debug("installed components successfully read, creating installed tree items", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 42, ".ctor");
			// Only components without a parent become root items; components with a Parent are not
			// added here as roots.
			var topLevelComponentXmls = from c in componentXmls
			where
			c != null
			&& (c.Parent == null)
			select c;

			foreach (var c in topLevelComponentXmls)
			Items.Add(new ComponentTreeItem(c));
		}
		catch (Exception e)
		{
			l.Log_Debug(e.Message, (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 50, ".ctor");
		}
		// Runs before any download so that installed components' encrypted passwords already
		// unlock hidden items when visibility is first computed.
		UpdateInstalledPasswords();
		// Every existing tree item is wired so that checking, unchecking or update-availability
		// changes refresh the command states; items created later during download are wired in
		// DownloadComponentXml.
		foreach (var t in this.AllTreeItems)
		t.PropertyChanged += new PropertyChangedEventHandler (this.TreeItem_PropertyChanged);
		// Commands
			this.UpdateAllCommand = new RelayCommand (new Action (this.Execute_UpdateAllCommand), new Func<bool> (this.CanExecute_UpdateAllCommand));
			this.UpdateCommand = new RelayCommand (new Action (this.Execute_UpdateCommand), new Func<bool> (this.CanExecute_UpdateCommand));
			this.UninstallCommand = new RelayCommand (new Action (this.Execute_UninstallCommand), new Func<bool> (this.CanExecute_UninstallCommand));
			this.InstallCommand = new RelayCommand (new Action (this.Execute_InstallCommand), new Func<bool> (this.CanExecute_InstallCommand));
			// No CanExecute delegate is passed, so password entry is available even before
			// downloads finish.
			this.EnterPasswordCommand = new RelayCommand (new Action (this.Execute_EnterPasswordCommand), (Func<bool>) null);
		l.Log_Debug("passed", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 65, ".ctor");
	}

	/// <summary>
	/// Returns null when the current application is not an App, and StartXmlDownload can also
	/// return null, so callers must allow a null Task.
	/// </summary>
	public Task OnLoaded() {
		App app = this.CurrentApplication;
		return (app == (App) null) ? (Task) null : this.StartXmlDownload (app.IndexXmlUrl, app.RootComponentUrl);
	}

	private const string IndexXmlFilename = "index.xml";
	/// <summary>
	/// Holds encrypted passwords, the same form that component Password values are compared against
	/// in IsPasswordOk; a set, so duplicates from several components collapse.
	/// </summary>
	private readonly HashSet<string> mPasswords;
	private bool mShowPassword;
	private int mLinesDescriptionInstalled;
	private int mLinesVersionInstalled;
	private int mLinesDescriptionNotInstalled;
	private int mLinesVersionNotInstalled;
	private ComponentTreeItem mSelectedItemInstalled;
	private ComponentTreeItem mSelectedItemNotInstalled;
	/// <summary>
	/// Time of the last Items change notification, used to throttle notifications during download;
	/// starts at DateTime.MinValue, so the first call always notifies.
	/// </summary>
	private DateTime mLastTime;
	/// <summary>
	/// Keys are host plus absolute path, so two URLs differing only in scheme, port or query count
	/// as the same XML.
	/// </summary>
	private readonly List<string> mDownloadedXmls;
	private bool mIsXmlDownloadDone;

	private App CurrentApplication {
		get {
			return Application.Current as App;
		}
	}
	#region Commands

	public RelayCommand UpdateAllCommand { get; set; }

	public void Execute_UpdateAllCommand()
	{
		// Nothing is refreshed or shown if InstallComponents reports failure.
		if (!CurrentApplication.InstallComponents (this.TreeItemsForUpdateAll, true))
			return;
		this.NotifyPropertyChanged ("Items");
		string str = this.AddHyperDentRunning (new Sylenix.Utils.LocString ("UpdateCenter_Message_UpdateSuccessfullyDone", "Component update successfully done."));
		if (this.CurrentApplication.AppUiMode == UiMode.Silent)
			CustomMessageBox.ShowMessageBoxInTaskbar (str, (object) (InformationBoxIcon) 4);
		else
			CustomMessageBox.ShowMessageBoxInTaskbar (str, (object) (InformationBoxIcon) 4);
	}

	public bool CanExecute_UpdateAllCommand()
	{
		if (!this.IsXmlDownloadDone)
			return false;
		// Update-all ignores checkboxes: every installed item with an available update is
		// included.
		return this.TreeItemsForUpdateAll.Any<ComponentTreeItem> ();
	}

	public IEnumerable<ComponentTreeItem> TreeItemsForUpdateAll
	{
		get {
			return from t in this.AllTreeItems
			where
			t.IsInstalled && t.IsUpdateAvailable
			select t;
		}
	}

	public RelayCommand UpdateCommand { get; set; }

	private void Execute_UpdateCommand()
	{
		if (!this.CurrentApplication.InstallComponents (this.TreeItemsForUpdate, true))
			return;
		this.NotifyPropertyChanged ("Items");
		CustomMessageBox.ShowMessageBoxInTaskbar (this.AddHyperDentRunning (new Sylenix.Utils.LocString ("UpdateCenter_Message_UpdateSuccessfullyDone", "Component update successfully done.")), (object) (InformationBoxIcon) 4);
	}

	private bool CanExecute_UpdateCommand()
	{
		if (!this.IsXmlDownloadDone)
			return false;
		return this.TreeItemsForUpdate.Any<ComponentTreeItem> ();
	}

	private IEnumerable<ComponentTreeItem> TreeItemsForUpdate
	{
		get {
			// Narrows the update-all set to items the user checked in the installed list.
			return from t in this.TreeItemsForUpdateAll
			where
			t.IsCheckedInInstalled
			select t;
		}
	}

	public RelayCommand UninstallCommand { get; set; }

	/// <summary>
	/// Collects every installed item that must go along with the checked items, asks the user about
	/// the extra ones, uninstalls the union, then resets check and selection state and recomputes
	/// visibility.
	/// </summary>
	private void Execute_UninstallCommand()
	{
		Logger l = new Logger(this.GetType(), "Execute_UninstallCommand");
		HashSet<ComponentTreeItem> mTreeItems = new HashSet<ComponentTreeItem>();
		foreach (ComponentTreeItem treeItem in this.TreeItemsForUninstall)
		{
			// Fresh per root so the cycle check in AddEnabledItems only sees the current
			// dependency path.
			List<String> recentItems = new List<String>();
			try
			{
				AddEnabledItems(treeItem, mTreeItems, recentItems);
			}
			catch (Exception e)
			{
				l.Log_Debug("Exception in AddEnabledItems(): " + e.Message, (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 127, "Execute_UninstallCommand");
				// A dependency cycle aborts the whole uninstall before anything is removed.
				CustomMessageBox.ShowMessageBox(e.Message, ((InformationBoxIcon) 1));

				return;
			}
		}

		// Extras are the items pulled in by dependencies that the user did not check; an empty set
		// skips the confirmation dialog.
		var additionalTreeItems = mTreeItems.Except(this.TreeItemsForUninstall);
		if (additionalTreeItems.Any() && !AskUserForPermission(additionalTreeItems.OrderBy(t => t.Title), true))
			return;
		var finalTreeItems = new List<ComponentTreeItem>(mTreeItems.Union(TreeItemsForUninstall));

		CurrentApplication.UninstallComponents(finalTreeItems);

		foreach (var treeItem in finalTreeItems)
		{
			treeItem.IsCheckedInInstalled = false;
			treeItem.IsCheckedInNotInstalled = false;
			if (treeItem.IsSelectedInInstalled)
			{
				this.SelectedItemInstalled = null;
				treeItem.IsSelectedInInstalled = false;
			}
		}
		var allTreeItems = this.AllTreeItems;

		// Two full passes: an item's visibility depends on its uninstalled children, and a
		// non-installed parent evaluated before its children in the first pass does not get
		// re-evaluated upward, so the second pass sees the updated child values.
		foreach (var t in allTreeItems)
			SetTreeItemVisibility(t, allTreeItems);
		foreach (var t in allTreeItems)
			SetTreeItemVisibility(t, allTreeItems);

		this.NotifyPropertyChanged ("Items");
		CustomMessageBox.ShowMessageBoxInTaskbar(this.AddHyperDentRunning(new Sylenix.Utils.LocString("UpdateCenter_Message_UninstallationSuccessfullyDone", "Component uninstallation successfully done.")), ((InformationBoxIcon) 4));
	}
	private bool CanExecute_UninstallCommand()
	{
		if (!this.IsXmlDownloadDone)
			return false;
		return this.TreeItemsForUninstall.Any<ComponentTreeItem> ();
	}

	private IEnumerable<ComponentTreeItem> TreeItemsForUninstall
	{
		get {
			return from t in this.AllTreeItems
				where
			t.IsInstalled && t.IsCheckedInInstalled
				select t;
		}
	}

	/// <summary>
	/// Returns true when the item has no enablers at all, or when some installed enabler other than
	/// the item being removed, and not already in the removal set, still enables it; otherwise it
	/// loses its enabler and must be removed too.
	/// </summary>
	private bool IsStillEnabled(ComponentTreeItem item, ComponentTreeItem toDelItem, HashSet<ComponentTreeItem> toDelItems)
	{
		bool isStillEnabled = item.EnabledBy.Count() < 1;
		foreach (var enableItem in item.EnabledBy)
			if (this.AllTreeItems.Where((t) => { return t.IsInstalled; }).Contains(enableItem)
			                          && enableItem != toDelItem
			                          && !toDelItems.Contains(enableItem))
				return true;
		return isStillEnabled;
	}

	/// <summary>
	/// Depth-first walk that adds installed items depending on treeItem: items it enabled that have
	/// no other remaining installed enabler, and every installed item that requires it. recentItems
	/// is the current path; meeting an id already on it throws, and the last id is popped on return
	/// so sibling branches can revisit shared items.
	/// </summary>
	private void AddEnabledItems(ComponentTreeItem treeItem, HashSet<ComponentTreeItem> enabledItems, List<String> recentItems)
	{
		if (recentItems.Contains(treeItem.Id))
			throw new Exception(MultiLanguageUtil.TranslateStringID("UpdateCenter_Error_UninstallationImpossible", "Uninstallation impossible due to a feedback loop in the required components."));
		recentItems.Add(treeItem.Id);
		foreach (var enabledItem in this.AllTreeItems.Where((t) => { return t.IsInstalled && t.EnabledBy.Contains(treeItem); }))
		{
			if (IsStillEnabled(enabledItem, treeItem, enabledItems))
				continue;

			enabledItems.Add(enabledItem);
			AddEnabledItems(enabledItem, enabledItems, recentItems);
		}
		// Requirement is matched by id rather than by reference, unlike the enabled-by check
		// above.
		foreach (var requiresItem in this.AllTreeItems.Where((t) => { return t.IsInstalled && t.Requires.Select(r => r.Id).Contains(treeItem.Id); }))
		{
			enabledItems.Add(requiresItem);
			AddEnabledItems(requiresItem, enabledItems, recentItems);
		}
		recentItems.RemoveAt(recentItems.Count - 1);
	}

	public RelayCommand InstallCommand { get; set; }

	/// <summary>
	/// Mirrors uninstall: gathers uninstalled requirements of the checked items, asks about the
	/// extra ones, installs the union, and on success resets state, expands parents in the
	/// installed tree and recomputes visibility.
	/// </summary>
	private void Execute_InstallCommand()
	{
		Logger l = new Logger(this.GetType(), "Execute_InstallCommand");
		HashSet<ComponentTreeItem> mTreeItems = new HashSet<ComponentTreeItem>();
		foreach (var treeItem in this.TreeItemsForInstall)
		{
			List<string> recentItems = new List<string>();
			try
			{
				AddRequiredItems(treeItem, mTreeItems, recentItems);
			}
			catch (Exception e)
			{
				l.Log_Debug("Exception in AddRequiredItems(): " + e.Message, (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 241, "Execute_InstallCommand");
				CustomMessageBox.ShowMessageBox(e.Message, ((InformationBoxIcon) 1));
				return;
			}
		}

		var additionalTreeItems = mTreeItems.Except(this.TreeItemsForInstall);
		if (additionalTreeItems.Any() && !AskUserForPermission(additionalTreeItems.OrderBy((t) => { return t.Title; }), false))
			return;

		var finalTreeItems = new List<ComponentTreeItem>(mTreeItems.Union(this.TreeItemsForInstall));
		if (this.CurrentApplication.InstallComponents(finalTreeItems, false))
		{
			foreach (var treeItem in finalTreeItems)
			{
				treeItem.IsCheckedInInstalled = false;
				treeItem.IsCheckedInNotInstalled = false;
				if (treeItem.IsSelectedInNotInstalled)
				{
					this.SelectedItemNotInstalled = null;
					treeItem.IsSelectedInNotInstalled = false;
				}
				// Scans the whole flattened tree for the parent, so this costs one full pass per
				// installed item.
				var parentTreeItem = this.AllTreeItems.FirstOrDefault((t) => { return t.Children.Contains(treeItem); });
				if (parentTreeItem != null && parentTreeItem.IsExpandedInInstalled == false)
					parentTreeItem.IsExpandedInInstalled = true;
			}
			new DatabaseComponentSet().GetAll();
			// Newly installed items may carry passwords that unlock other components, so the set
			// is refreshed before visibility is recomputed.
			UpdateInstalledPasswords();
			var allTreeItems = this.AllTreeItems;
			foreach (var t in allTreeItems)
				SetTreeItemVisibility(t, allTreeItems);
			this.NotifyPropertyChanged ("Items");
			UpdateAllCommand?.RaiseCanExecuteChanged ();
			InstallCommand?.RaiseCanExecuteChanged ();
			CustomMessageBox.ShowMessageBoxInTaskbar(this.AddHyperDentRunning(new Sylenix.Utils.LocString("UpdateCenter_Message_InstallationSuccessfullyDone", "Component installation successfully done.")), ((InformationBoxIcon) 4));
		}
	}
	/// <summary>
	/// Appends a second localized paragraph when a process with either of two fixed names is
	/// running; otherwise the message is returned unchanged.
	/// </summary>
	private string AddHyperDentRunning(Sylenix.Utils.LocString locString)
	{
		string msg = locString.GetString();
		if ((Process.GetProcessesByName("fmHyperDent").Length != 0) || (Process.GetProcessesByName("fmHyperDentCP").Length != 0))
		{
			string runState = new Sylenix.Utils.LocString("UpdateCenter_Message_HyperDentRunning", "An instance of hyperDENT is currently running.\nChanges will not take effect until hyperDENT is restarted.").GetString();
			msg += "\n\n" + runState;
		}
		return msg;
	}

	private bool CanExecute_InstallCommand()
	{
		if (!this.IsXmlDownloadDone)
			return false;
		return this.TreeItemsForInstall.Any<ComponentTreeItem> ();
	}

	private IEnumerable<ComponentTreeItem> TreeItemsForInstall
	{
		get {
			// Checked items that are currently hidden in the not-installed list are excluded, so
			// hiding an item also withdraws it from installation.
			return from t in this.AllTreeItems
			where
			!t.IsInstalled && t.IsCheckedInNotInstalled && t.IsVisibleInNotInstalled
			select t;
		}
	}

	/// <summary>
	/// Skip(1).Any() is true only for two or more items and picks the plural heading; each title
	/// follows as a bulleted line. Returns true only when the dialog yields one specific result
	/// value.
	/// </summary>
	private bool AskUserForPermission(IEnumerable<ComponentTreeItem> items, bool isUninstall)
	{
		var message = new StringBuilder();
		if (isUninstall)
		{
			message.AppendLine(items.Skip(1).Any()
				? MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_EnabledComponents",
					"The following enabled components need to be uninstalled:")
				: MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_EnabledComponent",
					"The following enabled component needs to be uninstalled:"));
		}
		else
		{
			message.AppendLine(items.Skip(1).Any()
				? MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_RequiredComponents", "The following required components need to be installed:")
				: MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_RequiredComponent", "The following required component needs to be installed:"));
		}
		foreach (string name in items.Select((t) => { return t.Title; }))
			message.AppendLine("• " + name);
		message.AppendLine();
		message.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));
		return CustomMessageBox.ShowMessageBox(message.ToString(),
			((InformationBoxButtons) 2),
			((InformationBoxIcon) 6)) == (InformationBoxResult) 5;
	}

	/// <summary>
	/// Adds every uninstalled requirement transitively, using the same path-based cycle check as
	/// AddEnabledItems; already installed requirements and their own requirements are not walked.
	/// </summary>
	private void AddRequiredItems(ComponentTreeItem treeItem, HashSet<ComponentTreeItem> requiredItems, List<string> recentItems)
	{
		if (recentItems.Contains(treeItem.Id))
			throw new Exception(MultiLanguageUtil.TranslateStringID("UpdateCenter_Error_InstallationImpossible", "Installation impossible due to a feedback loop in the required components."));
		recentItems.Add(treeItem.Id);
		foreach (var requiredItem in treeItem.Requires.Where((r) => { return !r.IsInstalled; }))
		{
			requiredItems.Add(requiredItem);
			AddRequiredItems(requiredItem, requiredItems, recentItems);
		}
		recentItems.RemoveAt(recentItems.Count - 1);
	}

	public RelayCommand EnterPasswordCommand { get; set; }

	/// <summary>
	/// The show-password choice is kept even when the dialog is cancelled, so the next dialog opens
	/// with it.
	/// </summary>
	private void Execute_EnterPasswordCommand()
	{
		var dialog = new EnterPasswordWindow(mShowPassword) {Owner = this.CurrentApplication.MainWindow};
		var r = dialog.ShowDialog();
		mShowPassword = dialog.ViewModel.ShowPassword;
		if (r == true)
		{
			mShowPassword = dialog.ViewModel.ShowPassword;
			// Stores the encrypted form so it compares equal to component Password values in
			// IsPasswordOk.
			this.mPasswords.Add(DatabaseComponent.EncryptPassword(dialog.ViewModel.Password));

			var allTreeItems = this.AllTreeItems;
			if (allTreeItems != null)
			{
			    List<bool> oldPwVis = null;
			    var curPwVis = new List<bool>(allTreeItems.Select((t) => { return t.IsVisibleInNotInstalled; }));
				// Repeats visibility evaluation of hidden items until a pass changes nothing or
				// every item is visible, because one item becoming visible can make its parent
				// visible in the next pass.
				do
				{
					oldPwVis = curPwVis;
					foreach (var t in allTreeItems.Where((t) => { return !t.IsVisibleInNotInstalled; }))
						SetTreeItemVisibility(t, this.AllTreeItems);
					curPwVis = new List<bool>(this.AllTreeItems.Select((t) => { return t.IsVisibleInNotInstalled; }));
					if (curPwVis.SequenceEqual(oldPwVis))
						break;
				} while (!curPwVis.All((v) => { return v; }));
			}
			InstallCommand?.RaiseCanExecuteChanged();
		}
	}

	#endregion

	#region Notify property changed

	public event PropertyChangedEventHandler PropertyChanged;

	/// <summary>
	/// CallerMemberName fills in the calling property's name; a null or empty name raises nothing.
	/// </summary>
	private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
	{
		if (string.IsNullOrEmpty(propertyName))
			return;

		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	#endregion

	#region Properties

	public event EventHandler XmlDownloadDone;

	public int LinesDescriptionInstalled {
		get {
			return this.mLinesDescriptionInstalled;
		}
		set {
			if (this.mLinesDescriptionInstalled == value)
				return;
			this.mLinesDescriptionInstalled = value;
			this.NotifyPropertyChanged ();
			this.NotifyPropertyChanged ("HeightDescriptionInstalled");
		}
	}

	/// <summary>
	/// Converts the line count into a star row height, e.g. 3 lines gives 3*; negative counts clamp
	/// to 0*.
	/// </summary>
	public GridLength HeightDescriptionInstalled {
		get {
			return new GridLength ((double) Math.Max (0, this.mLinesDescriptionInstalled), GridUnitType.Star);
		}
	}

	public int LinesVersionInstalled {
		get {
			return this.mLinesVersionInstalled;
		}
		set {
			if (this.mLinesVersionInstalled == value)
				return;
			this.mLinesVersionInstalled = value;
			this.NotifyPropertyChanged ();
			this.NotifyPropertyChanged ("HeightVersionInstalled");
		}
	}

	public GridLength HeightVersionInstalled {
		get {
			return new GridLength ((double) Math.Max (0, this.mLinesVersionInstalled), GridUnitType.Star);
		}
	}

	public int LinesDescriptionNotInstalled {
		get {
			return this.mLinesDescriptionNotInstalled;
		}
		set {
			if (this.mLinesDescriptionNotInstalled == value)
				return;
			this.mLinesDescriptionNotInstalled = value;
			this.NotifyPropertyChanged ();
			this.NotifyPropertyChanged ("HeightDescriptionNotInstalled");
		}
	}

	public GridLength HeightDescriptionNotInstalled {
		get {
			return new GridLength ((double) Math.Max (0, this.mLinesDescriptionNotInstalled), GridUnitType.Star);
		}
	}

	public int LinesVersionNotInstalled {
		get {
			return this.mLinesVersionNotInstalled;
		}
		set {
			if (this.mLinesVersionNotInstalled == value)
				return;
			this.mLinesVersionNotInstalled = value;
			this.NotifyPropertyChanged ();
			this.NotifyPropertyChanged ("HeightVersionNotInstalled");
		}
	}

	public GridLength HeightVersionNotInstalled {
		get {
			return new GridLength ((double) Math.Max (0, this.mLinesVersionNotInstalled), GridUnitType.Star);
		}
	}

	public ObservableCollection<ComponentTreeItem> Items { get; }

	/// <summary>
	/// Lazy and rebuilt on each enumeration, so it reflects items added since it was fetched; it is
	/// null only if Items were null.
	/// </summary>
	private IEnumerable<ComponentTreeItem> AllTreeItems {
		get {
		    return this.Items?.SelectMany((ComponentTreeItem i) => { return i.DescendantsOrSelf; });
		}
	}

	public ComponentTreeItem SelectedItemInstalled {
		get {
			return this.mSelectedItemInstalled;
		}
		set {
			if (this.mSelectedItemInstalled == value)
				return;
			this.mSelectedItemInstalled = value;
			this.NotifyPropertyChanged ();
		}
	}

	public ComponentTreeItem SelectedItemNotInstalled {
		get {
			return this.mSelectedItemNotInstalled;
		}
		set {
			if (this.mSelectedItemNotInstalled == value)
				return;
			this.mSelectedItemNotInstalled = value;
			this.NotifyPropertyChanged ();
		}
	}

	/// <summary>
	/// Checking in the installed list only affects Update and Uninstall; checking in the
	/// not-installed list refreshes Install and expands the item so its children are shown.
	/// </summary>
	void TreeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "IsCheckedInInstalled")
		{
			this.UpdateCommand?.RaiseCanExecuteChanged();
			this.UninstallCommand?.RaiseCanExecuteChanged();
			return;
		}
		if (e.PropertyName == "IsCheckedInNotInstalled")
		{
			InstallCommand?.RaiseCanExecuteChanged();
			var ti = sender as ComponentTreeItem;
			if ((ti != null) && ti.IsCheckedInNotInstalled && !ti.IsExpandedInNotInstalled)
				ti.IsExpandedInNotInstalled = true;

		}
		else if (e.PropertyName == "IsUpdateAvailable")
		{
			UpdateAllCommand?.RaiseCanExecuteChanged();
		}
	}

	#endregion
	#region Xml downloading

	/// <summary>
	/// Builds a chain of continuations on an unstarted empty task: first each installed component's
	/// own XML, then each installed item's download folder index, then the application's index and
	/// root component URLs. Each continuation runs whether or not the previous one failed. If
	/// nothing was queued, the user is told no location exists, the page is marked done and null is
	/// returned; otherwise AfterDownloadXml is appended and its task is returned.
	/// </summary>
	private Task StartXmlDownload(Uri indexXmlUrl, Uri componentXmlUrl)
	{
		Logger l = new Logger(this.GetType(), "StartXmlDownload");
		l.Log_Debug(string.Format("entered indexXmlUrl:{0} componentXmlUrl:{1}", indexXmlUrl, componentXmlUrl), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 532, "StartXmlDownload");
		var task = new Task(() => {});
		Task cont = task;
		// Operator precedence makes this: has a component XML URL, or has both a download path and
		// a shortcut.
		var installedComponents = (from t in AllTreeItems where t?.IsInstalled ?? false select t.DatabaseComponent).Where((DatabaseComponent d) => { return !string.IsNullOrEmpty(d.ComponentXmlURL) || !string.IsNullOrEmpty(d.DownloadPathURL) && !string.IsNullOrEmpty(d.Shortcut); });
		foreach (DatabaseComponent ic in new List<DatabaseComponent>(installedComponents))
		{
			try {
				// Without an explicit XML URL the download path is combined with the shortcut plus
				// .xml, e.g. shortcut abc gives abc.xml; a malformed URL throws and that component
				// is skipped by the empty catch.
				Uri url = !string.IsNullOrEmpty(ic.ComponentXmlURL) ? new Uri(ic.ComponentXmlURL) : UrlHelper.UrlCombine(new Uri(ic.DownloadPathURL), ic.Shortcut + ".xml");
				cont = cont.ContinueWith((Task t) => {
					this.DownloadComponentXml(url, (ComponentTreeItem) null);
				} );
				}
			catch {
			}
		}
		// Copied to a list so the set of queued folders is fixed before any download adds items.
		foreach (ComponentTreeItem treeItem in new List<ComponentTreeItem>(AllTreeItems.Where((t) => {return t?.IsInstalled == true && !string.IsNullOrEmpty(t.DownloadPathUrl);})))
		{
			cont = cont.ContinueWith((Task t) => {
				this.DownloadIndexXml(new Uri(treeItem.DownloadPathUrl));
			});
		}
		if (indexXmlUrl != (Uri) null)
			cont = cont.ContinueWith((Task t) => { this.DownloadIndexXml (indexXmlUrl); } );
		if (componentXmlUrl != (Uri) null)
			cont = cont.ContinueWith((Task t) => { this.DownloadComponentXml (componentXmlUrl, (ComponentTreeItem) null); } );
		// The chain head is still the bare task only when no continuation was appended.
		if (cont == task) {
			CustomMessageBox.ShowMessageBoxInTaskbar(new Sylenix.Utils.LocString("UpdateCenter_Error_NoDownloadLocationSpecified", "No download location is specified,\nneither in fmAppClass_UpdateCenter.xml\nnor in any of the installed components."), (InformationBoxIcon) 1);
			this.IsXmlDownloadDone = true;
			l.Log_Debug("nothing to download", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 576, "StartXmlDownload");
			return (Task) null;
		}
		Task t1 = cont.ContinueWith(this.AfterDownloadXml);
		// The chain only runs once the head task is started here; before this nothing is
		// downloaded.
		BackgroundThreads.AddAndStart (task);
		l.Log_Debug(string.Format("CurrentApplication.Version={0}", (object) this.CurrentApplication.Version), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 582, "StartXmlDownload");
		l.Log_Debug("passed", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 583, "StartXmlDownload");
		return t1;
	}

	/// <summary>
	/// Downloads and parses one component XML, lowercases its ids, skips it if it needs a newer
	/// application version, then creates or updates the matching tree item, sets its package and
	/// XML locations, and recurses into its index and children. Parse failures are logged and end
	/// this branch only.
	/// </summary>
	private void DownloadComponentXml(Uri url, ComponentTreeItem parent)
	{
		void MakeLowercase(List<string> list)
		{
			int count = list?.Count ?? 0;
			for (int i = 0; i < count; i++)
				list[i] = list[i].ToLower();
		}

		Logger l = new Logger(this.GetType(), "DownloadComponentXml");
		l.Log_Debug(string.Format("entered url:{0}", (object) url), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 590, "DownloadComponentXml");
		// Also records the URL, so a skipped or failing XML is never retried in the same session.
		if (this.IsAlreadyDownloaded(url))
		{
			l.Log_Debug(string.Format("already downloaded url:{0}", (object) url), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 600, "DownloadComponentXml");
			return;
		}
		SerializableComponent component;
		try {
			component = SerializableComponent.LoadFromString<SerializableComponent>(this.CurrentApplication.DownloadString(url));
			}
		catch (Exception e)
		{
			l.Log_Debug("Exception in LoadFromString(): " + e.Message, (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 612, "DownloadComponentXml");
			return;
		}
		 // Ids and references are lowercased so the exact string comparisons used for parents,
		 // requirements and enabling match regardless of case.
		 MakeLowercase(component.Children);
		 MakeLowercase(component.Enables);
		 component.Id = component.Id?.ToLower();
		 component.Parent = component.Parent?.ToLower();
		 MakeLowercase(component.Requires);

		Version minHdVersion = null;
		try
		{
			// A missing or unparsable minimum version throws, leaving minHdVersion null, and no
			// version check is applied.
			minHdVersion = new Version(component.MinHdVersion);
			if(minHdVersion > CurrentApplication.Version)
				return;
		}
		catch
		{
			// no minimum version -> nothing to check
		}
		var parentId = component.Parent;
		if (!string.IsNullOrEmpty(parentId))
		{
			// A parent named in the XML overrides the one passed by the caller, but only if it is
			// already in the tree.
			ComponentTreeItem p = this.AllTreeItems.FirstOrDefault((t) => { return t.Id == parentId; });
			if (p != null)
				parent = p;
		}

		// Try to find an existent component tree item
		ComponentTreeItem treeItem = this.AllTreeItems.FirstOrDefault((t) => { return t.Id == component.Id; });
		// Tree changes go through the application's dispatch so collection changes happen where
		// the bindings expect them.
		CurrentApplication.Dispatch(() => {
			if (treeItem == null)
			{
				if (parent == null)
				{
					treeItem = new ComponentTreeItem(component);
					Items.Add(treeItem);
					this.SetRequiredComponentsAndUpdateVisibility();
				}
				else
				{
					treeItem = parent.AddNewTreeItem(component);
					this.SetRequiredComponentsAndUpdateVisibility();
				}
				treeItem.PropertyChanged += new PropertyChangedEventHandler(this.TreeItem_PropertyChanged);
				parent?.RaiseChildrenNotInstalledChanged();
			    NotifyItemsPropertyChanged(TimeSpan.FromSeconds(1));
			}
			else if ((treeItem.SerializableComponent == null)
			         || (minHdVersion != null) && (minHdVersion > treeItem.MinHdVersion))
			{
				treeItem.SerializableComponent = component;
				this.SetRequiredComponentsAndUpdateVisibility();
			}
		});
		Uri indexXmlUrl = null;
		string packageDownloadLocation = null;
		// With a download location, the location (absolute, or resolved against the XML URL) gets
		// the XML file name appended and the package URL and an index.xml beside it are derived
		// from that; without one, the package sits next to the XML.
		if (!string.IsNullOrEmpty(component.DownloadLocation))
		{
			packageDownloadLocation = UrlHelper.IsAbsoluteUrl(component.DownloadLocation)
				? component.DownloadLocation
				: UrlHelper.GetAbsoluteUrl(url, component.DownloadLocation).AbsoluteUri;
			packageDownloadLocation = UrlHelper.UrlCombine(packageDownloadLocation, Path.GetFileName(url.AbsoluteUri));
			indexXmlUrl = UrlHelper.GetAbsoluteUrl(new Uri(packageDownloadLocation), IndexXmlFilename);
		}
		else
		{
			packageDownloadLocation = url.AbsoluteUri;
		}
		try
		{
			// Replaces the extension, e.g. a location ending in comp.xml becomes comp.zip.
			treeItem.PackageDownloadLocation = new Uri(Path.ChangeExtension(packageDownloadLocation, "zip"));
			treeItem.XmlDownloadLocation = url;
		}
		catch (Exception e)
		{
			l.Log_Debug("Exception in packageDownloadLocation; value: " + packageDownloadLocation + "; message: " + e.Message, (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 702, "DownloadComponentXml");
		}

		if (indexXmlUrl != (Uri) null)
			DownloadIndexXml(indexXmlUrl);
		// Children are resolved relative to this XML and attached under this item.
		foreach (string child in component.Children)
			DownloadComponentXml(UrlHelper.GetAbsoluteUrl(url, child), treeItem);
		l.Log_Debug("passed", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 716, "DownloadComponentXml");
	}

	/// <summary>
	/// Raises the Items change at most once per timeout; calls within the timeout after the last
	/// raise are dropped, e.g. with one second, calls at 0.0 s and 0.4 s raise only once.
	/// </summary>
	private void NotifyItemsPropertyChanged(TimeSpan timeout)
	{
		var now = DateTime.Now;
		if (now - mLastTime < timeout)
			return;
		mLastTime = now;
		NotifyPropertyChanged(nameof(Items));
	}

	/// <summary>
	/// Checks and records in one step, so the first call for a URL returns false and every later
	/// one returns true.
	/// </summary>
	private bool IsAlreadyDownloaded(Uri url)
	{
		string s = url.Host + url.AbsolutePath;
		if (mDownloadedXmls.Contains(s))
			return true;
		mDownloadedXmls.Add(s);
		return false;
	}

	private void DownloadIndexXml(Uri url)
	{
		Logger l = new Logger(this.GetType(), "DownloadIndexXml");
		l.Log_Debug(string.Format("entered url:{0}", (object) url), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 745, "DownloadIndexXml");
		// A last segment without a dot is treated as a folder, e.g. a folder path ending updates/
		// becomes updates/index.xml.
		if (!(url.Segments.Last().Contains<char>('.'))) {
			url = UrlHelper.UrlCombine(url, IndexXmlFilename);
		}
		if (IsAlreadyDownloaded(url))
		{
			l.Log_Debug(string.Format("already downloaded url:{0}", (object) url), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 759, "DownloadIndexXml");
			return;
		}
		SerializableIndex index;
		try
		{
			index = SerializableIndex.LoadFromString<SerializableIndex>(
				this.CurrentApplication.DownloadString(url)
				);
		}
		catch (Exception e)
		{
			l.Log_Debug(string.Format("Exception in {0}({1}): {2}", (object) "LoadFromString", (object) url, (object) e.Message), (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 770, "DownloadIndexXml");
			return;
		}
		foreach (Item item in index.Items)
		{
			// Component entries are fetched as root-level components, Index entries as nested
			// folders with their own index.xml; other item types are ignored.
			switch (item.Type) {
			case ItemType.Component:
				this.DownloadComponentXml (UrlHelper.GetAbsoluteUrl(url, item.Name), (ComponentTreeItem) null);
				break;
			case ItemType.Index:
				this.DownloadIndexXml (new Uri(UrlHelper.UrlCombine(UrlHelper.GetAbsoluteUrl(url, item.Name).AbsoluteUri, IndexXmlFilename)));
				break;
			}
		}
		l.Log_Debug("passed", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 789, "DownloadIndexXml");
	}

	private void UpdateInstalledPasswords()
	{
		// Gathers the encrypted password and any non-empty release passwords of every installed
		// item; a null release list is treated as empty.
		foreach(var item in AllTreeItems.Where((i) => {return i.IsInstalled;}))
		{
			var encpw = item.EncryptedPassword;
			if (!string.IsNullOrEmpty(encpw))
				this.mPasswords.Add(encpw);

		    var refencpw = item.EncryptedReleasePasswords?.Where((p) => {return !string.IsNullOrEmpty(p);});

            foreach (var rencpw in refencpw ?? Enumerable.Empty<string>())
		        this.mPasswords.Add(rencpw);
		}
	}

	/// <summary>
	/// An item passes when it has no password or its password is in the set, and every required
	/// item passes as well, checked recursively.
	/// </summary>
	private bool IsPasswordOk(ComponentTreeItem treeItem)
	{
		if(!string.IsNullOrEmpty(treeItem?.SerializableComponent?.Password))
			if(!this.mPasswords.Contains(treeItem.SerializableComponent.Password))
				return false;
		foreach (var reqTreeItem in treeItem.Requires)
		{
			if(!this.IsPasswordOk(reqTreeItem))
				return false;
		}
		return true;
	}

	/// <summary>
	/// No enablers means always enabled; otherwise at least one enabler must be installed.
	/// </summary>
	private bool IsEnabled(ComponentTreeItem treeItem)
	{
		if (treeItem.EnabledBy.Count == 0) // automatically enabled, no special prerequisites
			return true;

		foreach (var enablingTreeItems in treeItem.EnabledBy)
			if (enablingTreeItems.IsInstalled)
				return true;
		return false;
	}

	/// <summary>
	/// Visible in the not-installed list only if the item has component XML, is not installed or
	/// still has uninstalled children, has at least one visible uninstalled child when it has any,
	/// is enabled and passes the password check. When the parent is installed, its visibility is
	/// recomputed too, walking upward.
	/// </summary>
	private void SetTreeItemVisibility(ComponentTreeItem treeItem, IEnumerable<ComponentTreeItem> allTreeItems)
	{
		treeItem.IsVisibleInNotInstalled =
				(treeItem.SerializableComponent != null)
				&& (!treeItem.IsInstalled || treeItem.ChildrenNotInstalled.Any())
				&& (!treeItem.ChildrenNotInstalled.Any() ||
				    !treeItem.ChildrenNotInstalled.All(t => !t.IsVisibleInNotInstalled)) &&
				this.IsEnabled(treeItem) &&
				this.IsPasswordOk(treeItem)
			;
		var parentTreeItem = allTreeItems.FirstOrDefault((t) => { return t.Children.Contains(treeItem); });
		if ((parentTreeItem != null) && parentTreeItem.IsInstalled)
			SetTreeItemVisibility(parentTreeItem, allTreeItems);
	}

	/// <summary>
	/// Runs as the last continuation on a background thread: marks downloads done, saves the update
	/// timestamp if any remote component XML was found, recomputes passwords and visibility via
	/// dispatch, then refreshes all command states and raises XmlDownloadDone.
	/// </summary>
	private void AfterDownloadXml(Task task)
	{
		Logger l = new Logger(this.GetType(), "AfterDownloadXml");
		l.Log_Debug("entered", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 873, "AfterDownloadXml");
		this.IsXmlDownloadDone = true;
		var allTreeItems = this.AllTreeItems;
		if (allTreeItems.Any((t) => { return t.FoundRemoteComponentXml; }))
			this.CurrentApplication.SaveLastUpdateTimestamp();
		// We must update installed passwords
		this.CurrentApplication.Dispatch(() => {
			UpdateInstalledPasswords();
			foreach (var t in allTreeItems.Where((t) => { return !t.IsInstalled; }))
				SetTreeItemVisibility(t, allTreeItems);
			this.NotifyPropertyChanged ("Items");
		});
		UpdateAllCommand?.RaiseCanExecuteChanged ();
		UpdateCommand?.RaiseCanExecuteChanged ();
		UninstallCommand?.RaiseCanExecuteChanged ();
		InstallCommand?.RaiseCanExecuteChanged ();
		XmlDownloadDone?.Invoke(this, EventArgs.Empty);
		l.Log_Debug("passed", (LogObj) null, "C:\\Development\\8.1.xx\\hyperDENT\\projects\\melreLor\\Controls\\ContentPageSelectComponentsViewModel.cs", 900, "AfterDownloadXml");
	}

	/// <summary>
	/// Gates every command except password entry; set either at the end of the download chain or
	/// when there was nothing to download.
	/// </summary>
	public bool IsXmlDownloadDone
	{
		get { return mIsXmlDownloadDone; }
		set
		{
			if (mIsXmlDownloadDone != value)
			{
				mIsXmlDownloadDone = value;
				this.NotifyPropertyChanged();
			}
		}
	}
	#endregion

	#region Tree structure

	/// <summary>
	/// For each item with component XML, links its required items and adds it to the EnabledBy of
	/// items it enables, matching by id; ids not found in the tree are ignored. Each child also
	/// gains its parent as a requirement, then every item's visibility is recomputed.
	/// </summary>
	private void SetRequiredComponentsAndUpdateVisibility()
	{
		// A list snapshot, because AllTreeItems is lazy and is searched many times below.
		var allTreeItems = this.AllTreeItems.ToList();
		var treeItemsWithComponentXml = allTreeItems.Where((t) => { return t.SerializableComponent != null; });
		foreach (var t in treeItemsWithComponentXml)
		{
			// also fill the requires properties and the enabled by properties
			foreach (var r in t.SerializableComponent.Requires.Select(r => allTreeItems.FirstOrDefault((rt) => { return rt.Id == r; })))
			{
				if (r != null)
					t.Requires.Add(r);
			}
			foreach (var e in t.SerializableComponent.Enables.Select(e => allTreeItems.FirstOrDefault((rt) => { return rt.Id == e; })).WhereNotNull())
			{
				e.EnabledBy.Add(t);
			}
			// we must also set the Requires property of all children
			foreach (var c in t.Children)
			{
				if (c != null)
					c.Requires.Add(t);
			}
		}

		// also check now, whether the visibility has to be changed
		foreach (var t in allTreeItems)
			SetTreeItemVisibility(t, allTreeItems);
	}
	#endregion
}
}
