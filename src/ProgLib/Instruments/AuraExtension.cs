using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Bridges;
using Newtonsoft.Json.Linq;

namespace ProgLib.Instruments
{
	/// <summary>The bridge's answers as rows: each row its columns' values in order.</summary>
	public static class AuraExtension
	{
		public static List<Row> List(this BrideDex.Aura.Response.Single single) =>
			(single.Rows ?? new List<object>()).Select(row => new Row { Columns = JObject.FromObject(row).Properties().Select((column, i) => new RowColumn { Column = i, Value = ((JValue)column.Value).Value }).ToList() }).ToList();

		public static List<Row> List(this BrideDex.Aura.Response.Matrix matrix) =>
			(matrix.Tables ?? new List<BrideDex.Aura.Response.Table>()).SelectMany(table => table.Rows).Select(row => new Row { Order = row.Order, Columns = row.Columns.Select(column => new RowColumn { Column = column.Column, Value = column.Value }).ToList() }).ToList();

		/// <summary>A button's name as the user reads it.</summary>
		public static string DisplayName(this EvviVio.Enumeration.ButtonType buttonType) => buttonType.ToString();
	}
}
