using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ProgLib.Controls
{
	/// <summary>What a screen with a scroll view is doing to its rows.</summary>
	public enum ControllerState
	{
		None,
		Adding,
		Add,
		Deleting
	}

	/// <summary>
	/// Binds a screen to a collection of entries and the row of it that is active.
	/// </summary>
	public class DataBinder
	{
		public IEnumerable DataCollection { get; set; }

		public int ActiveRow { get; set; }

		/// <summary>The values of the entry at the row, from its field at the index on.</summary>
		public List<object> GetValues(int index)
		{
			var row = DataCollection?.Cast<object>().ElementAtOrDefault(ActiveRow);
			return row?.GetType().GetProperties().Skip(index).Select(p => p.GetValue(row)).ToList() ?? new List<object>();
		}
	}
}
