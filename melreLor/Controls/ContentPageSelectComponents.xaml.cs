/*
 * Code-behind for a component-selection page with two tree views, one for installed and one for
 * not-installed components. The constructor takes the view model from the DataContext after
 * InitializeComponent and calls its OnLoaded at once. The handlers pass selection changes and
 * Space-key toggles from the trees into the view model and its ComponentTreeItem objects.
 */
#region Using directives
using melreLor;
using System.Windows.Controls;
#endregion

namespace melreLor.Controls
{
	/// <summary>
	/// Interaction logic for ContentPageSelectComponents.xaml
	/// </summary>
	public sealed partial class ContentPageSelectComponents : UserControl
	{
		#region Constructors

		public ContentPageSelectComponents()
		{
			InitializeComponent();
			ViewModel = this.DataContext as ContentPageSelectComponentsViewModel;
			ViewModel.OnLoaded();
		}
		#endregion

		#region Properties

		public ContentPageSelectComponentsViewModel ViewModel
		{
			get;
			private set;
		}
		#endregion

		#region private event handlers

		/// <summary>
		/// Space toggles the installed-tree check state of the selected item; nothing happens when
		/// no ComponentTreeItem is selected.
		/// </summary>
		private void OnKeyUpInstalled(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Space)
			{
				TreeView treeView = sender as TreeView;
				ComponentTreeItem item = treeView.SelectedItem as ComponentTreeItem;
				if (item != null)
				{
					item.IsCheckedInInstalled = !item.IsCheckedInInstalled;
				}
			}
		}

		/// <summary>
		/// Only items not yet installed can be toggled here; a null selection gives null, which is
		/// not false, so it is skipped.
		/// </summary>
		private void OnKeyUpNotInstalled(object sender, System.Windows.Input.KeyEventArgs e)
		{
			if (e.Key == System.Windows.Input.Key.Space)
			{
				TreeView treeView = sender as TreeView;
				ComponentTreeItem item = treeView.SelectedItem as ComponentTreeItem;
				if (item?.IsInstalled == false)
				{
					item.IsCheckedInNotInstalled = !item.IsCheckedInNotInstalled;
				}
			}
		}

		private void OnSelectedItemChangedInstalled(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ViewModel.SelectedItemInstalled = (ComponentTreeItem)e.NewValue;
		}

		private void OnSelectedItemChangedNotInstalled(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
		{
			ViewModel.SelectedItemNotInstalled = (ComponentTreeItem)e.NewValue;
		}
		#endregion
	}
}
