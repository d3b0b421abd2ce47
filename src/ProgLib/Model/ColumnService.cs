using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Bridges;
using ProgLib.Controllers.Data;

namespace ProgLib.Model
{
	/// <summary>
	/// The names of a grid's columns: those its data controller has and those the grid shows.
	/// </summary>
	public class ColumnService
	{
		/// <summary>The data controller's columns that the grid does not show.</summary>
		public List<string> GetDynamicColumns(BaseDataController model)
		{
			return model.ColumnNames.Except(model.Columns.Select(column => column.Name)).ToList();
		}

		/// <summary>The names of the columns, in their order, as the data controller names them.</summary>
		public List<string> GetColumnNames(List<Column> columns, BaseDataController model)
		{
			return columns.Select(column => column.Name).Where(model.ColumnNames.Contains).ToList();
		}
	}
}
