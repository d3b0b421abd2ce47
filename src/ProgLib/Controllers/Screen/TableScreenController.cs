using System;
using EvviVio.Model.Screens;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// A grid of a database's tables on a table screen (TableScreenData): its controls by Guid, and
	/// the Guids of the buttons that add and edit a table.
	/// </summary>
	public class TableScreenController : MainGridScreenController
	{
		public TableScreenData TableScreenData => Screen as TableScreenData;

		public Guid AddedButtonGuid { get; set; }

		public Guid EditedButtonGuid { get; set; }
	}
}
