using EvviVio.Model.Screens;
using Foundation;

namespace ProgLib.SqlServer
{
	/// <summary>
	/// The add/edit screen of a column of the table: the table's screen for that column, the table
	/// data it edits, and the column's type with its size once picked.
	/// </summary>
	[Register ("TableColumnAddEditScreenController")]
	public class TableColumnAddEditScreenController : SqlServerTableAddEditScreenController
	{
		public TableData EditTableData { get; set; }

		/// <summary>The column's type, as picked with its size.</summary>
		public string TypeSize { get; private set; }

		public void UpdateTypeSize (string typeSize)
		{
			TypeSize = typeSize;
		}
	}
}
