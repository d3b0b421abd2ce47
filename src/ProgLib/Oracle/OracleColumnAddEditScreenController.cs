using EvviVio.Model.Screens;
using Foundation;

namespace ProgLib.Oracle
{
	/// <summary>
	/// The add/edit screen of a column of the table: the table's screen for that column, the table
	/// data it edits, and the column's type with its size once picked.
	/// </summary>
	[Register ("OracleColumnAddEditScreenController")]
	public class OracleColumnAddEditScreenController : OracleTableAddEditScreenController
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
