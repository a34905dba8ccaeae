/*
 * Pairs a component tree item, fixed at construction, with a sync mode that can be changed later;
 * the debugger shows it as "Mode: item".
 */
using System.Diagnostics;

namespace melreLor.Controls
{
  [DebuggerDisplay("{Mode,nq}: {TreeItem}")]
  public class SyncItem
  {
    public ComponentTreeItem TreeItem { get; }
    public SyncMode Mode { get; set; }

    public SyncItem( ComponentTreeItem treeItem, SyncMode mode )
    {
      TreeItem = treeItem;
      Mode = mode;
    }
  }
}
