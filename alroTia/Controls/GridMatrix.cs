/*
 * A Grid that builds its own row and column definitions from two integer dependency properties,
 * RowCount and ColumnCount. Changing either property runs a change callback that calls
 * UpdateGridMatrix, which throws away all existing definitions and creates that many Auto-sized
 * rows and columns. Both properties default to 1, and the constructor does not build anything, so
 * the grid has no definitions until a property changes or UpdateGridMatrix is called directly.
 */
using System.Windows;
using System.Windows.Controls;

namespace alroTia.Controls
{
    public class GridMatrix : Grid
	{
        public GridMatrix()
            : base()
        {

        }

        public int RowCount
        {
			get
			{
                return (int)GetValue(RowCountProperty);
			}
			set
			{
                SetValue(RowCountProperty, value);
			}
        }

        /// <summary>
        /// Inherits lets descendant elements pick up the value, and the change callback runs only
        /// when the effective value actually changes, so setting the same count again does not
        /// rebuild.
        /// </summary>
        public static readonly DependencyProperty RowCountProperty =
			DependencyProperty.Register("RowCount", typeof(int), typeof(GridMatrix),
				new FrameworkPropertyMetadata(1,
					FrameworkPropertyMetadataOptions.Inherits,
					OnRowCountChanged));

        private static void OnRowCountChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            GridMatrix grid = (GridMatrix)depObj;
            if (grid != null)
                grid.UpdateGridMatrix();
        }

        public int ColumnCount
        {
			get
			{
                return (int)GetValue(ColumnCountProperty);
			}
			set
			{
                SetValue(ColumnCountProperty, value);
			}
        }

        public static readonly DependencyProperty ColumnCountProperty =
			DependencyProperty.Register("ColumnCount", typeof(int), typeof(GridMatrix),
				new FrameworkPropertyMetadata(1,
					FrameworkPropertyMetadataOptions.Inherits,
					OnColumnCountChanged));

        private static void OnColumnCountChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs eventArgs)
        {
            GridMatrix grid = (GridMatrix)depObj;
            if (grid != null)
                grid.UpdateGridMatrix();
        }

        public void UpdateGridMatrix()
        {
            // Clearing first makes each call replace the layout rather than append to it; for
            // example, RowCount 3 and ColumnCount 2 give exactly three rows and two columns, and a
            // count of zero or less adds none.
            RowDefinitions.Clear();
            ColumnDefinitions.Clear();

            for (int i = 0; i < RowCount; ++i)
            {
                RowDefinition rowDef = new RowDefinition();
                // Auto sizes each row to its tallest child instead of sharing the space out in
                // star proportions.
                rowDef.Height = GridLength.Auto;
                RowDefinitions.Add(rowDef);
            }

            for (int j = 0; j < ColumnCount; ++j)
            {
                ColumnDefinition colDef = new ColumnDefinition();
                colDef.Width = GridLength.Auto;
                ColumnDefinitions.Add(colDef);
            }
        }
	}
}
