using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Gui;
using EvviVio.Enumeration;
using ProgLib.Utility;

namespace ProgLib.Controllers.Screen
{
	public class ColumnSelectOrderScreenController : DetailScreenController
	{
		private Action<List<string>> onSave;
		private List<string> unselectedColumns = new List<string>();
		private List<string> selectedColumns = new List<string>();

		public static ColumnSelectOrderScreenController Construct()
		{
			return new ColumnSelectOrderScreenController();
		}

		public List<string> UnselectedColumns { set { unselectedColumns = value; } }
		public List<string> SelectedColumns { set { selectedColumns = value; } }
		public Action<List<string>> OnSave { set { onSave = value; } }

		/// <summary>
		/// A field a column, the unselected ones and then the selected ones in their order; a
		/// selected column's value is the text Save looks for.
		/// </summary>
		public override void LoadData(object data)
		{
			EntryFields = unselectedColumns.Select(name => (name, string.Empty))
				.Concat(selectedColumns.Select(name => (name, ApplicationHelper.TextHelper.Format(1837))))
				.Select(column => new EntryField { Header = column.name, ModelField = column.name, Value = column.Item2, Editable = true, EntryFieldType = EntryFieldType.Text })
				.ToList();
			Content.EntryFields = EntryFields;
			TableView?.ReloadData();
		}

		#region Public Methods
		/// <summary>
		/// Save this instance.
		/// </summary>
		public override void Save()
		{
			// Keeps, in ModelData order, the fields whose value equals the text for 1837; onSave
			// must be set before Save runs.
			var columns = Content.ModelData
							 .Where(field => field.Value == ApplicationHelper.TextHelper.Format(1837))
							 .Select(field => field.ModelField);
            onSave(columns.ToList());
		}
		#endregion
	}
}
