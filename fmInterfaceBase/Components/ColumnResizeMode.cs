/*
 * Four column-sizing policies, from no resizing to distributing free width over nonfixed or unset
 * columns.
 */
namespace fmInterfaceBase.Components;

public enum ColumnResizeMode
{
    NoResize,
    FillFreeSpaceToLastNonfixedColumn,
    FillFreeSpaceUniformToAllNonfixedColumns,
    AllVisibleColumnsNotSetByUser
}
