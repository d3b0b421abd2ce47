using ProgLib.Controllers.DataSource;
using System;
using System.Collections.Generic;
using System.Linq;
using EvviVio.Model.Gui;

namespace ProgLib.Controllers.Screen
{
	public class ColumnSelectOrderScreenController : DetailScreenController
	{
		private Action<List<string>> onSave;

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
