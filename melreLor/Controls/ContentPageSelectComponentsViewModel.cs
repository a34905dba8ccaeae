/*
 * Manages a two-tree component list, one tree for installed and one for not-installed components.
 * It builds tree items from the locally installed components, then on load downloads remote
 * component and index XML in a chained background task to add or refresh items. Visibility in the
 * not-installed tree depends on the install state, the item's not-installed children, whether an
 * installed item enables it, and whether its password and every required item's password are among
 * the collected encrypted passwords. Install and uninstall expand the checked items along the
 * Requires and EnabledBy links, ask before touching extra items, then call the application and
 * refresh visibility and command states. Every command except password entry stays disabled until
 * IsXmlDownloadDone is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using Sylenix.DentalDB;
using Sylenix.Utils;
using draviLio.Serialization;
using SerializableBase = draviLio.Serialization.SerializableBase;
using melreLor.AppLogic;
using landaRex;
using zalviNor.Commands;
using zalviNor.DataBinding;
using zalviNor.Utilities;
using InfoBox;

namespace melreLor.Controls
	{
	/// <summary>
	/// Bindings depend on the change notifications raised through NotifyPropertyChangedBase for
	/// Items, both selections, the layout heights and IsXmlDownloadDone.
	/// </summary>
	public sealed class ContentPageSelectComponentsViewModel : NotifyPropertyChangedBase
		{
		public ContentPageSelectComponentsViewModel()
			{
			var l = new Logger(GetType(), ".ctor");
			l.Log_Debug("entered");
			try { 
				var installed = new DatabaseComponentSet().GetAll();
				l.Log_Debug("installed components successfully read, creating installed tree items");
				// Only installed components without a Parent become roots in Items.
				foreach (var item in installed.Where(c => (c?.Parent == null)))
					Items.Add(new ComponentTreeItem(item));
					}
			catch (Exception exc) { l.Log_Debug(exc.Message); }
			// Collecting passwords and attaching handlers both walk AllTreeItems, so they must
			// follow the root creation; items added later by downloads attach the handler in
			// DownloadComponentXml.
			UpdateInstalledPasswords();
			foreach (var item in AllTreeItems)
				item.PropertyChanged += TreeItem_PropertyChanged;
			// The commands are created after the handlers are attached, and the handlers use ?. on
			// them, so a change raised before this point does nothing.
			UpdateAllCommand    = new(Execute_UpdateAllCommand		, CanExecute_UpdateAllCommand);
			UpdateCommand		= new(Execute_UpdateCommand			, CanExecute_UpdateCommand);
			UninstallCommand	= new(Execute_UninstallCommand		, CanExecute_UninstallCommand);
			InstallCommand		= new(Execute_InstallCommand		, CanExecute_InstallCommand);
			// Password entry has no CanExecute check and is usable before the download finishes.
			EnterPasswordCommand= new(Execute_EnterPasswordCommand	, null);
			l.Log_Debug("passed");
			}

		public Task OnLoaded()
			{
			var app = App.Instance;
			// Returns null instead of a task when there is no App.Instance; StartXmlDownload can
			// also return null, so callers must check before awaiting.
			return (app == null) ? null : StartXmlDownload(app.IndexXmlUrl, app.RootComponentUrl);
			}

		public RelayCommand UpdateAllCommand { get; set; }

		public void Execute_UpdateAllCommand()
			{
			var app = App.Instance;
			// Takes every installed item with an available update, whatever its check state;
			// updates pass true to InstallComponents, while installation passes false.
			if (app.InstallComponents(TreeItemsForUpdateAll, true))
				{
				// Raising Items makes bindings re-read the tree after the install changed item
				// state.
				NotifyPropertyChanged(nameof(Items));
				var message = AddHyperDentRunning(new LocString("UpdateCenter_Message_UpdateSuccessfullyDone", "Component update successfully done."));
				if (app.AppUiMode == Shared.UiMode.Silent)
					CustomMessageBox.ShowMessageBoxInTaskbar(message, InformationBoxIcon.Information);
				else
					CustomMessageBox.ShowMessageBoxInTaskbar(message, InformationBoxIcon.Information);
				}
			}

		public bool CanExecute_UpdateAllCommand()
			{
			// Stays false until AfterDownloadXml or the no-source path sets IsXmlDownloadDone.
			return IsXmlDownloadDone && TreeItemsForUpdateAll.Any();
			}

		public IEnumerable<ComponentTreeItem> TreeItemsForUpdateAll { get {
			// A lazy query, re-evaluated on each access against the current item state.
			return AllTreeItems.Where(t => t.IsInstalled && t.IsUpdateAvailable);
			} }

		public RelayCommand UpdateCommand { get; set; }

		private void Execute_UpdateCommand()
			{
			if (App.Instance.InstallComponents(TreeItemsForUpdate, true))
				{
				NotifyPropertyChanged(nameof(Items));
				var message = AddHyperDentRunning(new LocString("UpdateCenter_Message_UpdateSuccessfullyDone", "Component update successfully done."));
				CustomMessageBox.ShowMessageBoxInTaskbar(message, InformationBoxIcon.Information);
				}
			}

		private bool CanExecute_UpdateCommand()
			{
			return IsXmlDownloadDone && TreeItemsForUpdate.Any();
			}

		/// <summary>
		/// Narrows the update-all set to the items checked in the installed tree.
		/// </summary>
		private IEnumerable<ComponentTreeItem> TreeItemsForUpdate { get { return TreeItemsForUpdateAll.Where(t => t.IsCheckedInInstalled); } }

		public RelayCommand UninstallCommand { get; set; }

		/// <summary>
		/// Uninstalling an item also removes installed items that lose every enabler and installed
		/// items that require it, transitively; extras that were not checked need the user's
		/// confirmation.
		/// </summary>
		private void Execute_UninstallCommand()
			{
			var log = new Logger(GetType(), nameof(Execute_UninstallCommand));
			//
			// Put items that are checked for uninstallation and items that need to be uninstalled
			// because of the deleted ones in a set, allTobeDeleted.
			//
			var allTobeDeleted = new HashSet<ComponentTreeItem>();
			foreach (var treeItem in TreeItemsForUninstall)
				{
				// A fresh path list per checked item makes cycle detection follow only the current
				// recursion chain; any cycle aborts the whole command with an error box before
				// anything is uninstalled.
				var recentItems = new List<string>();
				try { AddEnabledItems(treeItem, allTobeDeleted, recentItems); }
				catch (Exception exc)
					{
					log.Log_Debug("Exception in AddEnabledItems(): " + exc.Message);
					CustomMessageBox.ShowMessageBox(exc.Message, InformationBoxIcon.Error);
					return;
					}
				}
			// 
			// CHECK: Ask the user for permission, but only if on item not checked for deletion needs to
			// be deleted.
			//
			var enabledButNotCheckedForDeletion = allTobeDeleted.Except(TreeItemsForUninstall);
			// Except is lazy, so the set is taken against the current check state each time it is
			// enumerated; the dialog lists the extras sorted by title.
			if (enabledButNotCheckedForDeletion.Any() 
				&& (AskUserForPermission(enabledButNotCheckedForDeletion.OrderBy(t => t.Title), true) == false))
				return;
			//
			// Uninstall the files.
			//
			var itemsToUninstall = new List<ComponentTreeItem>(allTobeDeleted.Union(TreeItemsForUninstall));
			App.Instance.UninstallComponents(itemsToUninstall);
			//
			// Update the tree view.
			//
			foreach (var treeItem in itemsToUninstall)
				{
				// Clearing the checks and selection keeps uninstalled items from being targeted
				// again; the bound selection is cleared before the item's own flag.
				treeItem.IsCheckedInInstalled = false;
				treeItem.IsCheckedInNotInstalled = false;
				if (treeItem.IsSelectedInInstalled)
					{
					SelectedItemInstalled = null;
					treeItem.IsSelectedInInstalled = false;
					}
				}

			// Two full passes are made because an item's visibility reads its not-installed
			// children's IsVisibleInNotInstalled, and a child visited after its parent only has
			// its new value in time for the second pass.
			var all = AllTreeItems;
			foreach (var item in all)
				SetTreeItemVisibility(item, all);
			foreach (var item in all)
				SetTreeItemVisibility(item, all);
			NotifyPropertyChanged(nameof(Items));
			CustomMessageBox.ShowMessageBoxInTaskbar(AddHyperDentRunning(new LocString("UpdateCenter_Message_UninstallationSuccessfullyDone", "Component uninstallation successfully done.")), InformationBoxIcon.Information);
			}

		private bool CanExecute_UninstallCommand()
			{
			return IsXmlDownloadDone && TreeItemsForUninstall.Any();
			}

		private IEnumerable<ComponentTreeItem> TreeItemsForUninstall { get { return AllTreeItems.Where(t => t.IsInstalled && t.IsCheckedInInstalled); } }

		/// <summary>
		/// True when the item has no enablers at all, or when some enabler is installed, is not
		/// toDelItem and is not queued in toDelItems. Example: item enabled by installed A and B;
		/// deleting A with B not queued gives true and the item stays; with B already queued it
		/// gives false and the item is removed too.
		/// </summary>
		private bool IsStillEnabled(ComponentTreeItem item, ComponentTreeItem toDelItem, HashSet<ComponentTreeItem> toDelItems)
			{
			bool isStillEnabled = (item.EnabledBy.Count() < 1);
			foreach (var enabledByItem in item.EnabledBy)
				{
				var installed = AllTreeItems.Where(t => t.IsInstalled);
				if (installed.Contains(enabledByItem) && (enabledByItem != toDelItem) && (toDelItems.Contains(enabledByItem) == false))
					// not on deletion list and not this item
					return true;
				}
			return isStillEnabled;
			}

		/// <summary>
		/// Adds each installed item that treeItem enables and that has no other surviving enabler,
		/// plus each installed item that requires treeItem, then recurses into every added item.
		/// recentItems holds the IDs on the current path; meeting one again means a cycle and
		/// throws a translated message. The ID is popped on return, so the same item can still be
		/// reached along another branch.
		/// </summary>
		private void AddEnabledItems(ComponentTreeItem treeItem, HashSet<ComponentTreeItem> enabledItems, List<string> recentItems)
			{
			if (recentItems.Contains(treeItem.Id))
				throw new Exception(MultiLanguageUtil.TranslateStringID("UpdateCenter_Error_UninstallationImpossible", "Uninstallation impossible due to a feedback loop in the required components."));
			recentItems.Add(treeItem.Id);
			foreach (var item in AllTreeItems.Where(t => t.IsInstalled && t.EnabledBy.Contains(treeItem)))
				{
				if (IsStillEnabled(item, treeItem, enabledItems) == false)
					{
					enabledItems.Add(item);
					AddEnabledItems(item, enabledItems, recentItems);
					}
				}
			// Here Requires is matched by Id rather than by reference, and items that require the
			// removed one are queued with no further check.
			foreach (var required in AllTreeItems.Where(t => t.IsInstalled && t.Requires.Select(r => r.Id).Contains(treeItem.Id)))
				{
				enabledItems.Add(required);
				AddEnabledItems(required, enabledItems, recentItems);
				}
			recentItems.RemoveAt(recentItems.Count - 1);
			}

		public RelayCommand InstallCommand { get; set; }

		/// <summary>
		/// Mirrors uninstall: checked, visible, not-installed items are extended with every
		/// not-installed item they require, transitively, and extras need the user's confirmation
		/// before InstallComponents runs.
		/// </summary>
		private void Execute_InstallCommand()
			{
			var log = new Logger(GetType(), nameof(Execute_InstallCommand));
			//
			// Put items that are checked for installation and items that need to be installed
			// because of the checked ones in a set, allTobeInstalled.
			//
			var allTobeInstalled = new HashSet<ComponentTreeItem>();
			foreach (var treeItem in TreeItemsForInstall)
				{
				var recentItems = new List<string>();
				try { AddRequiredItems(treeItem, allTobeInstalled, recentItems); }
				catch (Exception exc)
					{
					log.Log_Debug("Exception in AddRequiredItems(): " + exc.Message);
					CustomMessageBox.ShowMessageBox(exc.Message, InformationBoxIcon.Error);
					return;
					}
				}
			// 
			// CHECK: Ask the user for permission, but only if on item not checked for installation needs to
			// be installed.
			//
			var notCheckedForInstallation = allTobeInstalled.Except(TreeItemsForInstall);
			if (notCheckedForInstallation.Any() 
				&& (AskUserForPermission(notCheckedForInstallation.OrderBy(t => t.Title), false) == false))
				return;
			//
			// Install updated files.
			//
			var itemsToInstall = new List<ComponentTreeItem>(allTobeInstalled.Union(TreeItemsForInstall));
			// The tree is updated only when InstallComponents reports success; on failure no
			// checks are cleared and no message is shown here.
			if (App.Instance.InstallComponents(itemsToInstall, false))
				{ 
				//
				// Update the tree view.
				//
				foreach (var treeItem in itemsToInstall)
					{
					treeItem.IsCheckedInInstalled = false;
					treeItem.IsCheckedInNotInstalled = false;
					if (treeItem.IsSelectedInNotInstalled)
						{
						SelectedItemNotInstalled = null;
						treeItem.IsSelectedInNotInstalled = false;
						}
					// Expanding the parent in the installed tree shows the newly installed child
					// there.
					var parent = AllTreeItems.FirstOrDefault(t => t.Children.Contains(treeItem));
					if ((parent != null) && (parent.IsExpandedInInstalled == false))
						parent.IsExpandedInInstalled = true;
					}

				new DatabaseComponentSet().GetAll();
				// Passwords of the newly installed items join the known set, so items needing the
				// same passwords can become visible in the following pass.
				UpdateInstalledPasswords();

				var all = AllTreeItems;
				foreach (var item in all)
					SetTreeItemVisibility(item, all);
				//
				// 1. Problem:
				//    Notify installation command not executable. 
				//    The bellow code defines all tree items in the "Not Installed Components" tree view 
				//    with a given password, and several button commands become executable. 
				//    Unfortunately these components were already installed so obviously we cannot 
				//    re-install them.
				//    Adding the following line fixed that issue.
				// 
				NotifyPropertyChanged(nameof(Items));

				// Install state changed, so update availability and the install set must be
				// re-evaluated by the buttons.
				UpdateAllCommand?.RaiseCanExecuteChanged();
				InstallCommand?.RaiseCanExecuteChanged();
				CustomMessageBox.ShowMessageBoxInTaskbar(AddHyperDentRunning(new LocString("UpdateCenter_Message_InstallationSuccessfullyDone", "Component installation successfully done.")), InformationBoxIcon.Information);
				}
			}

		/// <summary>
		/// Returns the localized message and, when at least one process of either of two fixed
		/// names runs, appends a localized warning after a blank line; the counts of both names are
		/// summed, so one process of each gives 2.
		/// </summary>
		private string AddHyperDentRunning(LocString locString)
			{
			string message = locString.GetString();
			int hdInstances = Process.GetProcessesByName("fmHyperDent").Length + Process.GetProcessesByName("fmHyperDentCP").Length;
			if (hdInstances > 0)
				{
				string warning = new LocString(
					"UpdateCenter_Message_HyperDentRunning", 
					"An instance of hyperDENT is currently running.\nChanges will not take effect until hyperDENT is restarted.").GetString();
				message += "\n\n" + warning;
				}
			return message;
			}

		private bool CanExecute_InstallCommand()
			{ 
			return IsXmlDownloadDone && TreeItemsForInstall.Any();
			}

		/// <summary>
		/// Only items visible in the not-installed tree count, so a checked item hidden by a
		/// missing password or enabler is not installed.
		/// </summary>
		private IEnumerable<ComponentTreeItem> TreeItemsForInstall 
			{ get { return AllTreeItems.Where(t => (t.IsInstalled == false)  && t.IsCheckedInNotInstalled && t.IsVisibleInNotInstalled);	} }

		/// <summary>
		/// Builds the dialog text: a singular or plural heading chosen by whether a second item
		/// exists (Skip(1).Any()), one bulleted line per title, a blank line, then the question.
		/// Returns true only for OK.
		/// </summary>
		private bool AskUserForPermission(IEnumerable<ComponentTreeItem> items, bool isUninstall)
			{
			var recentItems = new StringBuilder();

			if (isUninstall)
				{ 
				if (items.Skip(1).Any())
					recentItems.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_EnabledComponents", "The following enabled components need to be uninstalled:"));
				else
					recentItems.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_EnabledComponent", "The following enabled component needs to be uninstalled:"));
				}
			else
				{ 
				if (items.Skip(1).Any())
					recentItems.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_RequiredComponents", "The following required components need to be installed:"));
				else
					recentItems.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_RequiredComponent", "The following required component needs to be installed:"));
				}
			
			foreach (var title in items.Select(t => t.Title))
				recentItems.AppendLine("• " + title);
			recentItems.AppendLine();
			recentItems.AppendLine(MultiLanguageUtil.TranslateStringID("UpdateCenter_Message_DoYouWishToProceed", "Do you wish to proceed?"));

			var result = CustomMessageBox.ShowMessageBox(recentItems.ToString(), InformationBoxButtons.OKCancel, InformationBoxIcon.Question);
			return (result == InformationBoxResult.OK);
			}

		/// <summary>
		/// Adds each not-installed item that treeItem requires, directly or transitively; installed
		/// requirements are skipped and their own requirements are not followed. An ID seen again
		/// on the current path throws, as in AddEnabledItems.
		/// </summary>
		private void AddRequiredItems(ComponentTreeItem treeItem, HashSet<ComponentTreeItem> requiredItems, List<string> recentItems)
			{
			if (recentItems.Contains(treeItem.Id))
				throw new Exception(MultiLanguageUtil.TranslateStringID("UpdateCenter_Error_InstallationImpossible", "Installation impossible due to a feedback loop in the required components."));
			recentItems.Add(treeItem.Id);
			foreach (var item in treeItem.Requires.Where(r => (r.IsInstalled == false)))
				{
				requiredItems.Add(item);
				AddRequiredItems(item, requiredItems, recentItems);
				}
			recentItems.RemoveAt(recentItems.Count - 1);
			}

		public RelayCommand EnterPasswordCommand { get; set; }

		/// <summary>
		/// The last show-password choice, passed to the next password window so it opens the same
		/// way.
		/// </summary>
		private bool mShowPassword;
		/// <summary>
		/// The password box is unique for all components.
		/// </summary>
		private readonly HashSet<string> mPasswords = new HashSet<string>();

		/// <summary>
		/// The entered password is stored encrypted, because IsPasswordOk compares against the
		/// encrypted values that UpdateInstalledPasswords collects.
		/// </summary>
		private void Execute_EnterPasswordCommand()
			{
			var window = new EnterPasswordWindow(mShowPassword) { Owner = App.Instance.MainWindow };
			var dialogResult = window.ShowDialog();
			mShowPassword = window.ViewModel.ShowPassword;
			if (dialogResult == true)
				{
				mShowPassword = window.ViewModel.ShowPassword;
				mPasswords.Add(DatabaseComponent.EncryptPassword(window.ViewModel.Password));
				//
				// Determine how many items can benefit from a new password, because an item may have 
				// more than one required component that needs a password and multiple password 
				// may be entered in this session.
				//
				var allTreeItems = AllTreeItems;
				if (allTreeItems != null)
					{
					List<bool> visibleBefore;
					List<bool> visibleAfter = new List<bool>(allTreeItems.Select(t => t.IsVisibleInNotInstalled));
					// Re-evaluates hidden items until a pass changes nothing or all are visible.
					// Example: a hidden not-installed parent P whose child C was blocked by a
					// password; if P is visited before C, P stays hidden in the first pass and
					// becomes visible in the second, once C is visible.
					do
						{
						visibleBefore = visibleAfter;
						foreach (var treeItem in allTreeItems.Where(t => (t.IsVisibleInNotInstalled == false)))
							SetTreeItemVisibility(treeItem, allTreeItems);
						visibleAfter = new List<bool>(AllTreeItems.Select(t => t.IsVisibleInNotInstalled));
						if (visibleAfter.SequenceEqual(visibleBefore))
							break;
						}
					while (visibleAfter.All(v => v) == false);
					}

				// Newly visible items can make a checked item installable.
				InstallCommand?.RaiseCanExecuteChanged();
				}
			}

		#region "XML Download"

		/// <summary>
		/// Raised at the end of AfterDownloadXml; the early no-source path in StartXmlDownload sets
		/// IsXmlDownloadDone without raising it.
		/// </summary>
		public event EventHandler XmlDownloadDone;

		#endregion

		#region "Layout"

		/// <summary>
		/// Line counts for the description and version areas of each tree; each setter also raises
		/// the matching Height property, so the grid row resizes.
		/// </summary>
		private int mLinesDescriptionInstalled;
		public int LinesDescriptionInstalled
			{
			get { return mLinesDescriptionInstalled; }
			set
				{
				if (mLinesDescriptionInstalled != value)
					{
					mLinesDescriptionInstalled = value;
					NotifyPropertyChanged(nameof(LinesDescriptionInstalled));
					NotifyPropertyChanged(nameof(HeightDescriptionInstalled));
					}
				}
			}

		/// <summary>
		/// Turns the line count into a star-sized row clamped at zero: 3 gives 3*, -2 gives 0*.
		/// </summary>
		public GridLength HeightDescriptionInstalled 
			{ get { return new GridLength(Math.Max(0, mLinesDescriptionInstalled), GridUnitType.Star); } }

		private int mLinesVersionInstalled;
		public int LinesVersionInstalled
			{
			get { return mLinesVersionInstalled; }
			set
				{
				if (mLinesVersionInstalled != value)
					{
					mLinesVersionInstalled = value;
					NotifyPropertyChanged(nameof(LinesVersionInstalled));
					NotifyPropertyChanged(nameof(HeightVersionInstalled));
					}
				}
			}

		public GridLength HeightVersionInstalled
			{ get { return new GridLength(Math.Max(0, mLinesVersionInstalled), GridUnitType.Star); } }

		private int mLinesDescriptionNotInstalled;
		public int LinesDescriptionNotInstalled
			{
			get { return mLinesDescriptionNotInstalled; }
			set
				{
				if (mLinesDescriptionNotInstalled != value)
					{
					mLinesDescriptionNotInstalled = value;
					NotifyPropertyChanged(nameof(LinesDescriptionNotInstalled));
					NotifyPropertyChanged(nameof(HeightDescriptionNotInstalled));
					}
				}
			}

		public GridLength HeightDescriptionNotInstalled
			{ get { return new GridLength(Math.Max(0, mLinesDescriptionNotInstalled), GridUnitType.Star); } }

		private int mLinesVersionNotInstalled;
		public int LinesVersionNotInstalled
			{
			get { return mLinesVersionNotInstalled; }
			set
				{
				if (mLinesVersionNotInstalled != value)
					{
					mLinesVersionNotInstalled = value;
					NotifyPropertyChanged(nameof(LinesVersionNotInstalled));
					NotifyPropertyChanged(nameof(HeightVersionNotInstalled));
					}
				}
			}

		public GridLength HeightVersionNotInstalled
			{ get { return new GridLength(Math.Max(0, mLinesVersionNotInstalled), GridUnitType.Star); } }

		#endregion

		#region "Items"

		/// <summary>
		/// Holds only the roots; children are reached through each item's DescendantsOrSelf.
		/// </summary>
		public ObservableCollection<ComponentTreeItem> Items { get; } = new ObservableCollection<ComponentTreeItem>();

		/// <summary>
		/// Flattens every root with its descendants; lazy, so each enumeration reflects the tree at
		/// that moment.
		/// </summary>
		private IEnumerable<ComponentTreeItem> AllTreeItems { get { return Items?.SelectMany(i => i.DescendantsOrSelf); } }

		private ComponentTreeItem mSelectedItemInstalled;
		public ComponentTreeItem SelectedItemInstalled
			{
			get { return mSelectedItemInstalled; }
			set
				{
				if (mSelectedItemInstalled != value)
					{
					mSelectedItemInstalled = value;
					NotifyPropertyChanged(nameof(SelectedItemInstalled));
					}
				}
			}

		private ComponentTreeItem mSelectedItemNotInstalled;
		public ComponentTreeItem SelectedItemNotInstalled
			{
			get { return mSelectedItemNotInstalled; }
			set
				{
				if (mSelectedItemNotInstalled != value)
					{
					mSelectedItemNotInstalled = value;
					NotifyPropertyChanged(nameof(SelectedItemNotInstalled));
					}
				}
			}

		/// <summary>
		/// The time the tree's items has been notified about a property change the last time.
		/// This members hold a timestamp that it is used to update the tree items' visibilities
		/// in a given time interval (only the last update is considered, the previous ones are discarded).
		/// </summary>
		private DateTime mLastTime;

		/// <summary>
		/// Routes each item change to the commands whose CanExecute reads that property; checking
		/// an item in the not-installed tree also expands it so its children show.
		/// </summary>
		private void TreeItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
			if (e.PropertyName == nameof(ComponentTreeItem.IsCheckedInInstalled))
				{
				UpdateCommand?.RaiseCanExecuteChanged();
				UninstallCommand?.RaiseCanExecuteChanged();
				}
			else if (e.PropertyName == nameof(ComponentTreeItem.IsCheckedInNotInstalled))
				{
				InstallCommand?.RaiseCanExecuteChanged();
				if (sender is ComponentTreeItem tvi)
					{
					if (tvi.IsCheckedInNotInstalled && (tvi.IsExpandedInNotInstalled == false))
						tvi.IsExpandedInNotInstalled = true;
					}
				}
			else if (e.PropertyName == nameof(ComponentTreeItem.IsUpdateAvailable))
				{ 
				UpdateAllCommand?.RaiseCanExecuteChanged();
				}
			}

		#endregion

		#region "Get remote xml"

		/// <summary>
		/// Builds a chain of continuations on an unstarted empty task: component XML of installed
		/// components, indexes of installed download paths, then the application's own index and
		/// root component. Nothing runs until the first task is handed to BackgroundThreads, so the
		/// downloads run one after another in that order. ContinueWith runs each step even when the
		/// previous one faulted.
		/// </summary>
		private Task StartXmlDownload(Uri indexXmlUrl, Uri componentXmlUrl)
			{
			var log = new Logger(GetType(), nameof(StartXmlDownload));
			log.Log_Debug($"entered indexXmlUrl:{indexXmlUrl} componentXmlUrl:{componentXmlUrl}");
			var task = new Task(() => {});
			var onFinished = task;
			// A component qualifies with either its own component XML URL or a download path
			// together with a shortcut.
			var downloadRoots = new List<DatabaseComponent>((AllTreeItems?.Where(t => (t?.IsInstalled == true))
				.Select(t => t.DatabaseComponent)
				.Where(d => ((string.IsNullOrEmpty(d.ComponentXmlURL) == false) 
				|| ((string.IsNullOrEmpty(d.DownloadPathURL) == false) && (string.IsNullOrEmpty(d.Shortcut) == false))))) 
				?? Enumerable.Empty<DatabaseComponent>());
			foreach (var item in downloadRoots)
				{
				// The component is identified by its component XML URL, primarily. In the absence of 
				// components specific XML file, we use the root URL (the URL of the index.xml file) 
				// and the shortcut.
				try
					{ 
					// A malformed URL throws in the Uri constructor and that component is skipped.
					var url = !string.IsNullOrEmpty(item.ComponentXmlURL) 
						? new Uri(item.ComponentXmlURL) 
						: new Uri(item.DownloadPathURL).UrlCombine(item.Shortcut + ".xml");
					// url is declared inside the loop, so each continuation captures its own
					// address.
					onFinished = onFinished.ContinueWith(t => DownloadComponentXml(url, null));
					}
				catch { } // avoid crashing when invalid URL is found
				}
			// Several items may share a download directory; IsAlreadyDownloaded turns the repeated
			// index fetches into no-ops.
			foreach (var treeItem in new List<ComponentTreeItem>(AllTreeItems?.Where(t => (t?.IsInstalled == true) 
				&& (string.IsNullOrEmpty(t.DownloadPathUrl) == false))) ?? Enumerable.Empty<ComponentTreeItem>())
				{ 
				// The handling of download root paths is directory based instead of component based and so
				// multiple components may be installed from the same directory, but this does not matter
				// in this case.
				onFinished = onFinished.ContinueWith(t => DownloadIndexXml(new Uri(treeItem.DownloadPathUrl)));
				}
			if (indexXmlUrl != null)
				onFinished = onFinished.ContinueWith(t => DownloadIndexXml(indexXmlUrl));
			if (componentXmlUrl != null)
				onFinished = onFinished.ContinueWith(t => DownloadComponentXml(componentXmlUrl, null));
			// The chain is unchanged only when no source was found; then an error is shown,
			// downloading counts as done so the commands can enable, and null is returned.
			if (onFinished == task)
				{
				CustomMessageBox.ShowMessageBoxInTaskbar(new LocString("UpdateCenter_Error_NoDownloadLocationSpecified", "No download location is specified,\nneither in fmAppClass_UpdateCenter.xml\nnor in any of the installed components.").GetString(), InformationBoxIcon.Error);
				IsXmlDownloadDone = true;
				log.Log_Debug("nothing to download");
				return null;
				}

			// The returned task ends after AfterDownloadXml, not just after the last download.
			var endOfDownload = onFinished.ContinueWith(t => AfterDownloadXml(t));
			BackgroundThreads.AddAndStart(task);
			log.Log_Debug($"CurrentApplication.Version={App.Instance.Version}");
			log.Log_Debug("passed");
			return endOfDownload;
			}

		/// <summary>
		/// Fetches and parses one component XML, lower-cases its IDs, drops it when it needs a
		/// newer application version, then on the UI thread adds a tree item (under the parent
		/// named in the XML, else the given parent, else as a root) or refreshes an existing one.
		/// It then sets the item's package and XML locations and follows an index derived from
		/// DownloadLocation.
		/// </summary>
		private void DownloadComponentXml(Uri url, ComponentTreeItem parent)
			{ 
			var log = new Logger(GetType(), nameof(DownloadComponentXml));
			log.Log_Debug($"entered url:{url}");
			var app = App.Instance;

			// The URL is recorded before the fetch, so a URL whose fetch or parse fails is not
			// retried in this session.
			if (IsAlreadyDownloaded(url))
				{
				log.Log_Debug($"already downloaded url:{url}");
				return;
				}

			SerializableComponent component;
			try { component = app.DownloadString(url).LoadFromString<SerializableComponent>(); }
			catch (Exception exc) { log.Log_Debug("Exception in LoadFromString(): " + exc.Message); return; }

			void makeLowercase(List<string> list)
				{
				for (int r = 0, n = list?.Count ?? 0; r < n; r++)
					list[r] = list[r].ToLower();
				}
			// Lower-casing IDs, Parent and the link lists lets the Id comparisons here and in
			// SetRequiredComponentsAndUpdateVisibility match however the XML writes them, provided
			// tree IDs are lower case too.
			makeLowercase(component.Enables);
			component.Id     = component.Id?.ToLower();
			component.Parent = component.Parent?.ToLower();
			makeLowercase(component.Requires);

			// MinHdVersion is only used to avoid showing component that cannot be installed. 
			// This can happen only if the min version is greater than the current version. 
			System.Version minHdVersion = null;
			// A missing or unparsable MinHdVersion throws and is ignored, leaving minHdVersion
			// null and the component shown; only a parsed version above the application's drops
			// it.
			try
				{ 
				minHdVersion = new System.Version(component.MinHdVersion);
				if (minHdVersion > app.Version)
					return;
				}
			catch {} // do nothing.

			var parentId = component.Parent;
			if (string.IsNullOrEmpty(parentId) == false)
				{
				var treeItemParent = AllTreeItems.FirstOrDefault(t => t.Id == parentId);
				if (treeItemParent != null)
					parent = treeItemParent;
				}

			var treeItem = AllTreeItems.FirstOrDefault(t => t.Id == component.Id);
			// treeItem is captured by the lambda and assigned inside it; the location assignments
			// below use the same variable.
			app.Dispatch(() =>
				{
				// request the new component on the GUI thread if not yet loaded
				if (treeItem == null)
					{
					if (parent == null)
						{
						treeItem = new ComponentTreeItem(component);
						Items.Add(treeItem);
						SetRequiredComponentsAndUpdateVisibility();
						}
					else
						{
						treeItem = parent.AddNewTreeItem(component);
						SetRequiredComponentsAndUpdateVisibility();
						}
					treeItem.PropertyChanged += TreeItem_PropertyChanged;
					parent?.RaiseChildrenNotInstalledChanged();
					// Throttled so a burst of added items raises Items at most once per second.
					NotifyItemsPropertyChanged(TimeSpan.FromSeconds(1));
					}
				else
					{
					// && binds tighter than ||: the item takes the new data when it has none yet,
					// or when the downloaded MinHdVersion is higher than its current one.
					if (treeItem.SerializableComponent == null || minHdVersion != null && minHdVersion > treeItem.MinHdVersion)
						{
						treeItem.SerializableComponent = component;
						SetRequiredComponentsAndUpdateVisibility();
						}
					}
				});

			Uri urlIndex = null;
			string packageDownloadLocation = null;
			// A download location, absolute or resolved against this XML's URL, gets the XML file
			// name appended, and the index.xml resolved against it is followed; without one, the
			// package is expected beside the XML.
			if (string.IsNullOrEmpty(component.DownloadLocation) == false)
				{
				// Handle the case when the DownloadLocation is relative
				packageDownloadLocation = UrlHelper.IsAbsoluteUrl(component.DownloadLocation) 
					? component.DownloadLocation 
					: UrlHelper.GetAbsoluteUrl(url, component.DownloadLocation).AbsoluteUri;
				packageDownloadLocation = packageDownloadLocation.UrlCombine(Path.GetFileName(url.AbsoluteUri));
				urlIndex = UrlHelper.GetAbsoluteUrl(new Uri(packageDownloadLocation), IndexXmlFilename);
				}
			else
				packageDownloadLocation = url.AbsoluteUri;

			// Any exception here is only logged, leaving the item's locations as they were.
			try
				{
				// Path.ChangeExtension swaps the extension, so a name ending in comp.xml becomes
				// comp.zip.
				treeItem.PackageDownloadLocation = new Uri(Path.ChangeExtension(packageDownloadLocation, "zip"));
				treeItem.XmlDownloadLocation     = url;
				}
			catch (Exception exc) { log.Log_Debug($"Exception in packageDownloadLocation; value: {packageDownloadLocation}; message: " + exc.Message); }

			if (urlIndex != null)
				DownloadIndexXml(urlIndex);

			log.Log_Debug("passed");
			}

		/// <summary>
		/// Raises Items only if at least timeout has passed since the last raise, and drops the
		/// other calls. With one second, calls at 0.0s, 0.4s and 1.2s raise at 0.0s and 1.2s.
		/// mLastTime starts at DateTime.MinValue, so the first call raises.
		/// </summary>
		private void NotifyItemsPropertyChanged(TimeSpan timeout)
			{
			var dtNow = DateTime.Now;
			if (dtNow - mLastTime >= timeout) // update every second
				{
				mLastTime = dtNow;
				NotifyPropertyChanged(nameof(Items));
				}
			}

		private readonly List<string> mDownloadedXmls = new List<string>();

		/// <summary>
		/// Keys on host plus path, so URLs differing only in scheme, port or query count as the
		/// same file; checking and recording happen in one step.
		/// </summary>
		private bool IsAlreadyDownloaded(Uri url)
			{
			string hostAndPath = url.Host + url.AbsolutePath;
			if (mDownloadedXmls.Contains(hostAndPath) == true)
				return true;
			mDownloadedXmls.Add(hostAndPath);
			return false;
			}

		const string IndexXmlFilename = "index.xml";

		/// <summary>
		/// A last segment without a dot is treated as a directory and gets index.xml appended. File
		/// entries are fetched as component XML relative to the index and Directory entries as that
		/// directory's index, recursively; IsAlreadyDownloaded stops repeated visits.
		/// </summary>
		private void DownloadIndexXml(Uri url)
			{
			var log = new Logger(GetType(), nameof(DownloadIndexXml));
			log.Log_Debug($"entered url:{url}");
			if (url.Segments.Last().Contains('.') == false)
				url = url.UrlCombine(IndexXmlFilename);

			if (IsAlreadyDownloaded(url))
				{
				log.Log_Debug($"already downloaded url:{url}");
				return;
				}

			SerializableIndex index;
			try { index = App.Instance.DownloadString(url).LoadFromString<SerializableIndex>(); }
			catch (Exception exc) { log.Log_Debug($"Exception in {nameof(SerializableBase.LoadFromString)}({url}): {exc.Message}"); return; }

			foreach (var item in index.Items)
				{
				switch (item.Type)
					{
					case ItemType.File:
						DownloadComponentXml(UrlHelper.GetAbsoluteUrl(url, item.Name), null);
						break;
					case ItemType.Directory:
						DownloadIndexXml(new Uri(UrlHelper.GetAbsoluteUrl(url, item.Name).AbsoluteUri.UrlCombine(IndexXmlFilename)));
						break;
					}
				}
			log.Log_Debug("passed");
			}

		/// <summary>
		/// Adds the encrypted password and each non-empty release password of every installed item;
		/// the set only grows, so passwords stay known after an uninstall.
		/// </summary>
		private void UpdateInstalledPasswords()
			{
			var allTreeItems = AllTreeItems.Where(i => i.IsInstalled);
			foreach (var item in allTreeItems)
				{
				var p = item.EncryptedPassword;
				if (string.IsNullOrEmpty(p) == false)
					mPasswords.Add(p);
				var pp = item.EncryptedReleasePasswords?.Where(pw => (string.IsNullOrEmpty(pw) == false));
				foreach (var ppp in pp ?? Enumerable.Empty<string>())
					mPasswords.Add(ppp);
				}
			}

		/// <summary>
		/// Passes when the item has no password or a known one and every item it requires passes
		/// too, recursively. Example: C requires B, whose password is unknown, so C fails even
		/// though its own password is known.
		/// </summary>
		private bool IsPasswordOk(ComponentTreeItem treeItem)
			{
			var item = treeItem?.SerializableComponent;
			if ((item != null) && string.IsNullOrEmpty(item.Password) == false && (mPasswords.Contains(item.Password) == false))
				return false;
			foreach (var dependency in treeItem.Requires)
				{
				if (IsPasswordOk(dependency) == false)
					return false;
				}
			return true;
			}

		/// <summary>
		/// An item with no enablers is enabled; otherwise at least one enabler must be installed.
		/// </summary>
		private bool IsEnabled(ComponentTreeItem treeItem)
			{ 
			if (treeItem.EnabledBy.Count == 0) // empty list
				return true;
			foreach (var enabledByItem in treeItem.EnabledBy)
				{
				if (enabledByItem.IsInstalled == true)
					return true;
				}
			return false;
			}

		/// <summary>
		/// Visible only with downloaded data and when: it is not installed or has not-installed
		/// children; it has no not-installed children or at least one of them is visible; it is
		/// enabled; its passwords pass. Example: an installed item whose two not-installed children
		/// are hidden is hidden; once one child shows, it shows as that child's container. An
		/// installed parent is then re-evaluated to follow the change.
		/// </summary>
		private void SetTreeItemVisibility(ComponentTreeItem treeItem, IEnumerable<ComponentTreeItem> allTreeItems)
			{
			treeItem.IsVisibleInNotInstalled = (treeItem.SerializableComponent != null)
				? ((treeItem.IsInstalled == false || treeItem.ChildrenNotInstalled.Any()) 
				&& (treeItem.ChildrenNotInstalled.Any() == false 
				|| treeItem.ChildrenNotInstalled.All(t => (t.IsVisibleInNotInstalled == false)) == false) 
				&& IsEnabled(treeItem) && IsPasswordOk(treeItem))
				: false;
			var parentTreeItem = allTreeItems.FirstOrDefault(t => t.Children.Contains(treeItem));
			if (parentTreeItem != null && parentTreeItem.IsInstalled)
				SetTreeItemVisibility(parentTreeItem, allTreeItems);
			}

		/// <summary>
		/// Runs as the last continuation, off the UI thread: marks the download done, saves the
		/// update timestamp when any item found its remote XML, and dispatches the password and
		/// visibility refresh for not-installed items to the UI thread.
		/// </summary>
		private void AfterDownloadXml(Task task)
			{
			var log = new Logger(GetType(), nameof(AfterDownloadXml));
			log.Log_Debug("entered");
			IsXmlDownloadDone = true;

			var app = App.Instance;
			var allTreeItems = AllTreeItems;
			if (allTreeItems.Any(t => t.FoundRemoteComponentXml))
				app.SaveLastUpdateTimestamp();

			app.Dispatch(() =>
				{
				UpdateInstalledPasswords();
				foreach (var item in allTreeItems.Where(t => (t.IsInstalled == false)))
					SetTreeItemVisibility(item, allTreeItems);
				NotifyPropertyChanged(nameof(Items));
				});

			UpdateAllCommand?.RaiseCanExecuteChanged();
			UpdateCommand?.RaiseCanExecuteChanged();
			UninstallCommand?.RaiseCanExecuteChanged();
			InstallCommand?.RaiseCanExecuteChanged();
			// Listeners learn of completion only after the commands have been told to re-query.
			XmlDownloadDone?.Invoke(this, new EventArgs());
			log.Log_Debug("passed");
			}

		/// <summary>
		/// If set to false the download is not completed so that no changes must be made to visibility
		/// or version of any component tree view item. 
		/// </summary>
		public bool IsXmlDownloadDone
			{
			get { return mIsXmlDownloadDone; }
			set 
				{ 
				if (mIsXmlDownloadDone != value)
					{
					mIsXmlDownloadDone = value;
					NotifyPropertyChanged(nameof(IsXmlDownloadDone));
					}
				}
			}

		private bool mIsXmlDownloadDone;
		/// <summary>
		/// Turns the ID lists in each item's downloaded data into links: Requires IDs become
		/// Requires references, Enables IDs add the item to the target's EnabledBy, and every child
		/// requires its parent, so installing a child also pulls in a not-installed parent. IDs
		/// with no matching item are dropped, and all visibility is recomputed afterwards.
		/// </summary>
		private void SetRequiredComponentsAndUpdateVisibility()
			{
			// A snapshot list avoids re-running the flattening query for every lookup in the loops
			// below.
			var allTreeItems = AllTreeItems.ToList();
			foreach (var treeItem in allTreeItems.Where(t => (t.SerializableComponent != null)))
				{
				foreach (var item in treeItem.SerializableComponent.Requires
					.Select(r => allTreeItems.FirstOrDefault(t => t.Id == r)).Where(i => (i != null)))
					treeItem.Requires.Add(item);
				foreach (var item in treeItem.SerializableComponent.Enables
					.Select(e => allTreeItems.FirstOrDefault(t => t.Id == e)).WhereNotNull())
					item.EnabledBy.Add(treeItem);

				foreach (var child in treeItem.Children)
					{
					if (child != null)
						child.Requires.Add(treeItem);
					}
				}

			foreach (var item in allTreeItems)
				SetTreeItemVisibility(item, allTreeItems);
			}
		#endregion
		}
	}
