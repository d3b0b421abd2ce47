using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Data;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The table designer, which is also the create-table screen: the new table's columns in a
	/// grid; its Save creates the table (TableDefinitionDataController).
	/// </summary>
	public class TableDesignScreenController : MainGridScreenController
	{
		public TableDesignScreenController()
		{
			Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows, ButtonType.Save } };
		}

		/// <summary>The definition the designer edits: its data controller.</summary>
		public TableDefinitionDataController CurrentDataController
		{
			get => DataController as TableDefinitionDataController;
			set => DataController = value;
		}

		/// <summary>The screen follows the device's turns unless this is off.</summary>
		public bool EnableRotation { get; set; } = true;

		public override void OrientationChanged()
		{
			if (EnableRotation)
				base.OrientationChanged();
		}

		/// <summary>The screen no longer hears of the device's turns.</summary>
		public void UnsubscribeFrom()
		{
			RemoveObservers();
		}
	}
}
