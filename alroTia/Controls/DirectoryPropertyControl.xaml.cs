/*
 * Shows a directory path with two commands: one copies the path to the clipboard and one opens it
 * in Windows Explorer. The control binds to itself, and both commands do nothing when
 * DirectoryPath is empty.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Sylenix.Utils;
using zalviNor.Commands;

namespace alroTia.Controls
{
  /// <summary>
  /// Interaction logic for DirectoryPropertyControl.xaml
  /// </summary>
  public partial class DirectoryPropertyControl : UserControl
  {
    public string DirectoryPath { get; set; } = string.Empty;

    public DirectoryPropertyControl()
    {
      InitializeComponent();
      // Setting DataContext to the control itself lets the XAML bind directly to DirectoryPath and
      // the two commands.
      this.DataContext = this;

      CopyDirPathCommand = new RelayCommand(Execute_CopyDirPath);
      OpenDirPathCommand = new RelayCommand(Execute_OpenDirPath);
    }
     
    #region Command Helpers

    public RelayCommand CopyDirPathCommand { get; set; }

    public void Execute_CopyDirPath()
    {
      string path = DirectoryPath;
      if (!String.IsNullOrEmpty(path))
        Clipboard.SetText(path);
    }
    
    public RelayCommand OpenDirPathCommand { get; set; }

    public void Execute_OpenDirPath()
    {
      string path = DirectoryPath;
      if (!String.IsNullOrEmpty(path))
      {
        try
        {
          string dir = path;
          // Any quotes inside the path are removed, and the whole path is wrapped in one pair of
          // quotes. This keeps a path with spaces as a single Explorer argument. If launching
          // fails, the exception is swallowed.
          Process.Start("explorer.exe", "\"" + dir.Replace("\"", string.Empty) + "\"");
        } 
        catch (Exception ) 
        {
        }
      }
    }

    #endregion
  }
}
