using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Data;
using ProgLib.Controls;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// A grid of the rows of a query's result, given as XML: an element a row, and in it an element
	/// a column.
	/// </summary>
	public class TabularDataScreenController : MainGridScreenController
	{
		public static TabularDataScreenController New(string xml)
		{
			var rows = XElement.Parse(xml).Elements()
				.Select(row => row.Elements().ToDictionary(column => XmlConvert.DecodeName(column.Name.LocalName), column => (object)column.Value))
				.ToList();
			return new TabularDataScreenController
			{
				Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows, ButtonType.Send } },
				DataController = new TabularDataController { Rows = rows }
			};
		}

		/// <summary>The result's rows under its columns, each 100 points wide.</summary>
		class TabularDataController : TableDataController
		{
			List<string> Names => ((IDictionary<string, object>)Rows.Cast<object>().FirstOrDefault())?.Keys.ToList() ?? new List<string>();

			public override List<string> ColumnHeaders => Names;

			public override List<string> ColumnNames => Names;

			public override List<int> ColumnWidths => Names.Select(name => TableColumnWidth._100px).ToList();
		}
	}
}
