using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Details;

namespace ProgLib.Model
{
	public enum ActionType { Query }

	public enum AreaType { Rows }

	public enum LocationType { Body }

	/// <summary>A bridge's name by the action it serves; it stands for that name.</summary>
	public class BridgeName
	{
		readonly ActionType actionType;

		public BridgeName(ActionType actionType)
		{
			this.actionType = actionType;
		}

		public static implicit operator string(BridgeName bridgeName) => bridgeName.actionType.ToString();
	}

	/// <summary>
	/// A command of a script: its query at its position in the script, with the result's columns
	/// (the first array, their names) and rows.
	/// </summary>
	public partial class Command
	{
		readonly Query query;
		readonly int position;
		readonly List<BArray> columns, rows;

		public Command(Query query, int position, object parameters, List<BArray> columns, List<BArray> rows, TableType tableType = TableType.All)
		{
			this.query = query;
			this.position = position;
			this.columns = columns;
			this.rows = rows;
		}

		/// <summary>
		/// The result's rows, a dictionary each by the columns' names, and last the command's own:
		/// its text under the first column and its position under the second.
		/// </summary>
		public List<BDictionary> ToAllMethods(ActionType actionType)
		{
			var names = columns.First();
			return rows.Append(new BArray { query.QueryText ?? query.NonQuery, position }).Select(row =>
			{
				var method = new BDictionary();
				for (int i = 0; i < names.Count; i++)
					method[names[i].ToString()] = row[i];
				return method;
			}).ToList();
		}
	}

	/// <summary>A response made here, not by the bridge: its methods and its result dictionary.</summary>
	public class ResponseMessage
	{
		public List<BDictionary> AllBridgeMethods { get; set; }

		public BDictionary ResultDictionary { get; set; }
	}
}
