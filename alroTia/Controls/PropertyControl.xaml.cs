/*
 * Wraps a property grid and a category list in a user control whose state lives in a
 * PropertyControlViewModel set as DataContext. The public properties pass through to that view
 * model and give null or false when it is absent. On first load the control hooks the host
 * window's Closing event, applies list styles and notifies the view model; when the window closes,
 * it notifies the view model again and unhooks. The grid's name column is sized once, to half the
 * grid's width, on the category list's first real layout.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using zalviNor.Controls.CustomControls;
using zalviNor.Utilities;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for PropertyControl.xaml
  /// </summary>
  public partial class PropertyControl : System.Windows.Controls.UserControl, zalviNor.Interfaces.IDestroyable
  {
    #region Construction and Destruction
    public PropertyControl()
    {
      InitializeComponent();
      // Properties reads through ViewModel, so this argument is null unless DataContext already
      // holds a PropertyControlViewModel; assign Properties afterwards to pass one in.
      this.DataContext = new PropertyControlViewModel(this.Properties);

      this.Loaded += OnLoaded;

      this.categoryList.SizeChanged += OnCategoryListSizeChanged;
    }

    public void OnLoaded(object sender, RoutedEventArgs e)
    {
      // One-shot, since a later Loaded would otherwise hook Closing again.
      this.Loaded -= this.OnLoaded;

      // Attach event listener to the parent window on closing.
      System.Windows.Window parent = System.Windows.Window.GetWindow(this);
      // The window's Closing event, not Destroy, triggers the view model's cleanup.
      parent.Closing += this.OnClosing;

      this.categoryList.Style = Globals.GetInstance().GetResource("ListViewListTemplate") as Style;
      this.categoryList.View = this.FindResource("Category_ListViewGridView_Details") as GridView;
      this.categoryList.ItemContainerStyle = this.FindResource("ListViewItemListContainerTemplate") as Style;

      // Notify
      if (this.ViewModel != null)
        this.ViewModel.OnLoaded();
    }

    private void OnCategoryListSizeChanged(object sender, SizeChangedEventArgs e)
    {
      // Ignores sizes under 10 wide, seen before layout settles. The first wider one detaches this
      // handler and sets the name column to half the grid's own width, so 400 gives 200; later
      // resizes leave it unchanged.
      if (e.NewSize.Width < 10)
        return;

      this.categoryList.SizeChanged -= OnCategoryListSizeChanged;

      if (this.propGrid != null)
        this.propGrid.NameColumnWidth = this.propGrid.ActualWidth / 2.0;
    }

    public void OnClosing(object sender, System.EventArgs e)
    {
      if (this.ViewModel != null)
        this.ViewModel.OnClosing();

      // Remove event listener
      System.Windows.Window parent = System.Windows.Window.GetWindow(this);
      // Unhooks through the same GetWindow lookup, so the control must still be in that window
      // when it closes.
      parent.Closing -= this.OnClosing;
    }
    #endregion

    #region Properties
    public PropertyControlViewModel ViewModel
    {
      get
      {
        if (this.DataContext == null)
          return null;
        return this.DataContext as PropertyControlViewModel;
      }
    }

    public List<string> ExceptCategories
    {
      get => this.ViewModel?.ExceptCategories;
      set
      {
        if (this.ViewModel != null)
          this.ViewModel.ExceptCategories = value;
      }
    }
    public bool ExceptAsOnly
    {
      get
      {
        if (this.ViewModel == null)
          return false;
        return this.ViewModel.ExceptAsOnly;
      }
      set
      {
        if (this.ViewModel != null)
          this.ViewModel.ExceptAsOnly = value;
      }
    }

    public Dictionary<string, string> CategoryIcons
    {
      get => this.ViewModel?.CategoryIcons;
      set
      {
        if (this.ViewModel != null)
          this.ViewModel.CategoryIcons = value;
      }
    }

    public Sylenix.Dental.Properties Properties
    {
      get => this.ViewModel?.Properties;
      set
      {
        if (this.ViewModel != null)
          this.ViewModel.Properties = value;
      }
    }
    #endregion

    #region IDestroyable
    /// <summary>
    /// Empty: cleanup runs on the window's Closing event instead.
    /// </summary>
    public void Destroy()
    {
    }
    #endregion
  }
}
