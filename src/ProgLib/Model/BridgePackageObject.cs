using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ProgLib.Model
{
	/// <summary>
	/// What a command does: Command lists the server's databases, Access a database's tables;
	/// Select reads a table's rows, Delete drops a table, Create makes one, Script runs a script.
	/// </summary>
	public enum CommandType { Command, Access, Select, Delete, Script, Create }

	public enum TableType { All }

	/// <summary>What a grid lists or a parent is; a set of flags.</summary>
	[System.Flags]
	public enum DetailsGroupType { Database = 1, UserArea = 2, DatabaseTable = 4 }

	public enum DetailMenuType { Database, UserArea }

	public static class DetailTypeExtension
	{
		extension(DetailMenuType menuType)
		{
			public bool IsDatabase => menuType == DetailMenuType.Database;
		}

		/// <summary>
		/// The kind of parent the bridge method opened: Access opens a database, any other a table.
		/// </summary>
		public static DetailsGroupType ToGroupType(this string method)
			=> method == nameof(CommandType.Access) ? DetailsGroupType.Database : DetailsGroupType.DatabaseTable;
	}

	/// <summary>
	/// A message to the bridge (MessageBridge): the bridge's method and its parameters.
	/// </summary>
	public abstract class BridgePackageObject
	{
		public string BridgeName => GetType().Name;

		public abstract string BridgeMethod { get; }

		public abstract List<object> Parameters { get; }
	}

	/// <summary>
	/// A command on the server's databases, by its type: Command asks for the databases the
	/// credential reaches; Access opens the named one, with its field values and table type.
	/// </summary>
	public class TableCommandMessage : BridgePackageObject
	{
		readonly CommandType commandType;
		readonly string name, fieldValues;
		readonly TableType tableType;

		public TableCommandMessage(CommandType commandType, string name = null, string fieldValues = null, TableType tableType = TableType.All, EvviVio.Model.Database.Bridge credential = null)
		{
			this.commandType = commandType;
			this.name = name;
			this.fieldValues = fieldValues;
			this.tableType = tableType;
		}

		public override string BridgeMethod => commandType.ToString();

		public override List<object> Parameters => commandType == CommandType.Command ? new List<object>() : new List<object> { name, fieldValues, tableType.ToString() };
	}

	/// <summary>
	/// A database of the server's list: the grid shows its DbName as its Name; as a named model
	/// its tap opens it and the search matches it.
	/// </summary>
	public class TableModel : EvviVio.Model.Bridges.Table
	{
		public object DbName { get => Name; set => Name = value?.ToString(); }
		public object Type { get; set; }
	}

	/// <summary>
	/// A bridge answer as the controllers read it: dictionaries (BDictionary) and arrays (BArray)
	/// of values.
	/// </summary>
	public class BDictionary : Dictionary<string, object>
	{
		public bool Has(string key) => ContainsKey(key);

		public static object From(object value)
		{
			switch (value)
			{
				case JObject dictionary:
					var result = new BDictionary();
					foreach (var property in dictionary.Properties())
						result[property.Name] = From(property.Value);
					return result;
				case JArray array:
					return new BArray(array.Select(From));
				case JValue plain:
					return plain.Value;
				default:
					return value;
			}
		}
	}

	/// <summary>
	/// A table of a database as a server kind's bridge lists it: its columns by name. It is a
	/// model, so a tap on its row opens it.
	/// </summary>
	public class TableRowModel : Dictionary<string, object>, EvviVio.Interfaces.IModel
	{
		public TableRowModel(IDictionary<string, object> values) : base(values) { }
	}

	public static class BValueExtension
	{
		extension(object value)
		{
			/// <summary>The value as a whole number.</summary>
			public int ToInt => System.Convert.ToInt32(value);
		}
	}

	public class BArray : List<object>
	{
		public BArray() { }

		public BArray(IEnumerable<object> items) : base(items) { }
	}
}
