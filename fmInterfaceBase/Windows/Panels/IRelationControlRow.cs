using System.Collections.Generic;
using System.Windows.Forms;

namespace fmInterfaceBase.Windows.Panels
{
	/// <summary>
	/// A control consisting of a label on the top and a list of items beneath. The items are check marked
	/// </summary>
	public interface IRelationControlRow
	{
		/// <summary>
		/// The Windows Forms control to place in a panel for this row.
		/// </summary>
		Control Element { get; }

		/// <summary>
		/// Total number of items
		/// </summary>
		int ItemCount { get; }

		/// <summary>
		/// Item at the row index
		/// <paramref name="index"></paramref> row index
		/// <returns> The item at the row index </returns>
		/// </summary>
		RelationItem GetItem( int index );

		/// <summary>
		/// Method to return the full set of the row's items
		/// <returns> The row's item set </returns>
		/// </summary>
		List<RelationItem> GetItems();

		/// <summary>
		/// Method to return checked items in the row's item set.
		/// <returns> A list of RelationItem that have been checked </returns>
		/// </summary>
		List<RelationItem> GetCheckedItems();

		/// <summary>
		/// Method to return unchecked items in the row's item set.
		/// <returns> A list of RelationItem that have been unchecked </returns>
		/// </summary>
		List<RelationItem> GetUncheckedItems();

		/// <summary>
		/// Method to check if the item's parent is checked in the internal ListView.
		/// </summary>
		/// <param name="item"> The item to check </param>
		/// <returns> True if the item's parent is checked </returns>
		bool IsParentChecked( RelationItem item );

		/// <summary>
		/// Method to check if the item's parent was expanded in the internal ListView.
		/// </summary>
		/// <param name="item"> The item to check </param>
		/// <returns> True if the item's parent was expanded </returns>
		bool WasParentExpanded( RelationItem item );

		/// <summary>
		/// Initialize the internal row's ListView columns to desired width
		/// </summary>
		void InitializeColumnWidth();

		/// <summary>
		/// Returns the name used as ID for the ViewState attribute used by InitializeColumnView method.
		/// </summary>
		string GetColumnStringID();

		/// <summary>
		/// Returns the name used for the subject that a label contains for the row with related items.
		/// </summary>
		string GetColumnStringName();

		/// <summary>
		/// Makes the ListView re-layout its contents.
		/// </summary>
		void PerformListViewLayout();

		/// <summary>
		/// Toggles active control row state
		/// </summary>
		void Enable( bool enable );

		/// <summary>
		/// Sets whether internal ListView shall have a sorted internal item list or whether it retains the exact add-order.
		/// <remarks> Default is False </remarks>
		/// </summary>
		bool Sorting { get; }

		/// <summary>
		/// Clears internal item list of ListView
		/// </summary>
		void ClearItemList();

		/// <summary>
		/// Display control
		/// </summary>
		void ShowControl( bool show );

		/// <summary>
		/// Handles desired first checked item
		/// </summary>
		void SetUserCheck( bool userCheck );

		/// <summary>
		/// Add item to internal ListView
		/// <param name="item"></param>
		/// </summary>
		void AddItem( RelationItem item );

		/// <summary>
		/// Pair with EndBuildMode around bulk AddItem calls; every Begin should be closed by an
		/// End.
		/// </summary>
		void BeginBuildMode();

		void EndBuildMode();
	}
}
