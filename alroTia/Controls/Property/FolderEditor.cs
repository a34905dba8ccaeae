using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace alroTia.Controls.Property
{
    /// <summary>
    /// The property grid's editor of a directory property: the path as text, and a button that
    /// chooses the folder. It edits the Value of the property item it shows.
    /// </summary>
    public class FolderEditor : DockPanel
    {
        private readonly TextBox mText = new TextBox();

        public FolderEditor()
        {
            Button browse = new Button { Content = "...", Width = 24, Margin = new Thickness(2, 0, 0, 0) };
            browse.Click += OnBrowse;
            SetDock(browse, Dock.Right);
            Children.Add(browse);
            Children.Add(mText);
            mText.SetBinding(TextBox.TextProperty, new Binding("Value") { Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.LostFocus });
        }

        private void OnBrowse(object sender, RoutedEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog { SelectedPath = mText.Text })
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    mText.Text = dialog.SelectedPath;
                    mText.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
                }
            }
        }
    }
}
