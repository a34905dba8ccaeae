using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using zalviNor.Commands;
using zalviNor.Image;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A menu entry that runs the program's command of its command name. A choice item shows a
    /// check mark while the command's goal is active; with HideOnDisabled it is hidden while the
    /// command cannot run.
    /// </summary>
    public class CommandMenuItem : MenuItem
    {
        private string mCommandName;
        private string mImageSrc;

        public CommandMenuItem()
        {
            IsEnabledChanged += (s, e) => UpdateVisibility();
        }

        public string CommandName
        {
            get { return mCommandName; }
            set
            {
                mCommandName = value;
                if (ItemCommand == null && !string.IsNullOrEmpty(value))
                {
                    ItemCommand = Globals.GetInstance()?.GetCommand(value);
                }
            }
        }

        /// <summary>
        /// The command the entry runs.
        /// </summary>
        public ICommand ItemCommand
        {
            get { return Command; }
            set
            {
                if (Command is GenericCommand old)
                {
                    old.IsChoiceChecked -= OnIsChoiceChecked;
                }
                Command = value;
                if (value is GenericCommand generic)
                {
                    generic.IsChoice = IsChoiceItem;
                    generic.IsChoiceChecked += OnIsChoiceChecked;
                }
            }
        }

        public bool IsChoiceItem
        {
            get { return IsCheckable; }
            set
            {
                IsCheckable = value;
                if (Command is GenericCommand generic)
                {
                    generic.IsChoice = value;
                }
            }
        }

        public bool CheckDynamicVisuals { get; set; }

        private bool mHideOnDisabled;

        public bool HideOnDisabled
        {
            get { return mHideOnDisabled; }
            set
            {
                mHideOnDisabled = value;
                UpdateVisibility();
            }
        }

        public string ImageSrc
        {
            get { return mImageSrc; }
            set
            {
                mImageSrc = value;
                var source = ImageHandler.GetImage(value);
                Icon = source == null ? null : new System.Windows.Controls.Image { Source = source, Width = 16, Height = 16 };
            }
        }

        private void OnIsChoiceChecked(GenericCommand sender, bool isChecked)
        {
            IsChecked = isChecked;
        }

        private void UpdateVisibility()
        {
            Visibility = HideOnDisabled && !IsEnabled ? Visibility.Collapsed : Visibility.Visible;
        }
    }

    /// <summary>
    /// A menu entry that opens a group of entries.
    /// </summary>
    public class GroupMenuItem : MenuItem
    {
        private string mImageSrc;

        public string GroupName
        {
            get { return Header as string; }
            set { Header = value; }
        }

        public string ImageSrc
        {
            get { return mImageSrc; }
            set
            {
                mImageSrc = value;
                var source = ImageHandler.GetImage(value);
                Icon = source == null ? null : new System.Windows.Controls.Image { Source = source, Width = 16, Height = 16 };
            }
        }
    }

    /// <summary>
    /// A context menu built from a menu set. With FirstGroupLevelOpened its top-level groups show
    /// their entries in place, under a group title.
    /// </summary>
    public class CommandContextMenu : ContextMenu
    {
        public bool HideOnDisabled { get; set; }

        public bool FirstGroupLevelOpened { get; set; }

        /// <summary>
        /// Replaces every top-level group by its title and its entries.
        /// </summary>
        public void SetFirstGroupLevelOpened()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (!(Items[i] is GroupMenuItem group))
                {
                    continue;
                }
                object[] children = new object[group.Items.Count];
                group.Items.CopyTo(children, 0);
                group.Items.Clear();
                Items.RemoveAt(i);
                Items.Insert(i, new SeparatorGroupMenuItem { GroupName = group.GroupName });
                foreach (object child in children)
                {
                    Items.Insert(++i, child);
                }
            }
        }
    }
}
