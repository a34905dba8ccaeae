/*
 * Shows a vertical stack of message rows, one row per MessageItem. Each row is coloured by its
 * type, with the text on the left and one button per option docked on the right. AddMessage builds
 * a row and records it in mRows. A button click removes the row and then raises the item's static
 * click event, and RemoveMessageByIdentifier removes rows from outside. Each add, and each removal
 * that finds its row, raises MessagesChanged with whether any rows remain.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A stack of messages, each a coloured row of text and option buttons. A click on an option
    /// reports it (MessageItem.MessageItemClick) and removes the message.
    /// </summary>
    public class MessageBar : UserControl
    {
        /// <summary>
        /// hasMessages is true after an add, and after a removal it is true only while mRows still
        /// holds rows.
        /// </summary>
        public delegate void MessagesChangedHandler(MessageBar sender, bool hasMessages);
        public event MessagesChangedHandler MessagesChanged;

        private readonly StackPanel mPanel = new StackPanel();
        private readonly Dictionary<MessageItem, FrameworkElement> mRows = new Dictionary<MessageItem, FrameworkElement>();

        public MessageBar()
        {
            Content = mPanel;
        }

        public void AddMessage(MessageItem item)
        {
            // A null item is ignored and raises no MessagesChanged.
            if (item == null)
            {
                return;
            }
            var row = new DockPanel { Margin = new Thickness(2), Background = GetBrush(item.MessageType) };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal };
            // The buttons are added to the row before the text block, so the text block, as the
            // last child, fills the width the docked buttons leave.
            DockPanel.SetDock(buttons, Dock.Right);
            foreach (var option in item.Options)
            {
                var button = new Button { Content = option.Text, Margin = new Thickness(2), Padding = new Thickness(6, 1, 6, 1) };
                button.Click += (s, e) =>
                {
                    // The row is removed before the click is reported, so handlers of
                    // MessageItem.MessageItemClick already see the bar without this message.
                    RemoveMessage(item);
                    item.OnOptionClick(option);
                };
                buttons.Children.Add(button);
            }
            row.Children.Add(buttons);
            row.Children.Add(new TextBlock { Text = item.Message, TextWrapping = TextWrapping.Wrap, VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(4) });
            // MessageItem does not override equality, so each item object is its own key.
            mRows[item] = row;
            mPanel.Children.Add(row);
            MessagesChanged?.Invoke(this, true);
        }

        /// <summary>
        /// Removes the messages of that type created for the identifier.
        /// </summary>
        public void RemoveMessageByIdentifier(object identifier, MessageItemType type)
        {
            // The keys are copied first because RemoveMessage changes mRows, and changing a
            // dictionary while enumerating it directly throws.
            foreach (var item in new List<MessageItem>(mRows.Keys))
            {
                // The static object.Equals lets a null identifier match items whose Identifier is
                // also null.
                if (item.MessageType == type && Equals(item.Identifier, identifier))
                {
                    RemoveMessage(item);
                }
            }
        }

        private void RemoveMessage(MessageItem item)
        {
            // An item not in the bar, such as one already removed, is ignored and raises no
            // MessagesChanged.
            if (mRows.TryGetValue(item, out FrameworkElement row))
            {
                mPanel.Children.Remove(row);
                mRows.Remove(item);
                MessagesChanged?.Invoke(this, mRows.Count > 0);
            }
        }

        private static Brush GetBrush(MessageItemType type)
        {
            string key;
            switch (type)
            {
                case MessageItemType.Error:
                case MessageItemType.MachineConnectEndedError:
                    key = "hd-redBrush";
                    break;
                case MessageItemType.Warning:
                case MessageItemType.QuestionYesNoCancel:
                    key = "hd-yellowBrush";
                    break;
                case MessageItemType.Success:
                case MessageItemType.MachineConnectEndedSuccess:
                    key = "hd-greenBrush";
                    break;
                default:
                    key = "hd-gray-5Brush";
                    break;
            }
            // Falls back to a transparent row when Globals has no instance or the resource is not
            // a Brush; for example, Warning and QuestionYesNoCancel both look up "hd-yellowBrush".
            return Globals.GetInstance()?.GetResource(key) as Brush ?? Brushes.Transparent;
        }
    }
}
