using System.Windows.Controls;
namespace MivoLix.Views
{
	/// <summary>
	/// Interaction logic for ReceiptsHistory.xaml
	/// </summary>
	public partial class ReceiptsHistory : UserControl
	{
		#region constructors
		/// <summary>
		/// Contructors instance for the <see cref="ReceiptsHistory"/> class. 
		/// </summary>
		public ReceiptsHistory()
		{
		}
		#endregion constructors

		#region Event Handler
		/// <summary>
		/// Handler CopyingRowClipboardContent event DataGrid
		/// Add cell have focus to clipboard content
		/// </summary>
		/// <param name="sender">The source object</param>
		/// <param name="e">the source event</param>
		private void ReceiptHistoryGrid_CopyingRowClipboardContent(object sender, DataGridRowClipboardEventArgs e)
		{
			DataGrid l_grid = sender as DataGrid;

			if (l_grid != null && l_grid.CurrentCell.Column != null)
			{
				//  Get cell index from cell dinamic to data grid control
				int index = l_grid.CurrentCell.Column.DisplayIndex;
				// The focused column's DisplayIndex is read before the row content is cleared,
				// because the kept cell comes from that content. The copied row then holds only
				// the focused cell.
				DataGridClipboardCellContent cell = e.ClipboardRowContent[index];

				//  Clear default copy
				e.ClipboardRowContent.Clear();

				//  Add cell have focus to clipboard
				e.ClipboardRowContent.Add(cell);
			}
		}
		#endregion Event Handler
	}
}
