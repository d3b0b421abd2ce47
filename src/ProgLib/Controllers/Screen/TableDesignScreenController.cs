using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Data;
using UIKit;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// The table designer, which is also the create-table screen: the new table's name in the bar
	/// over the grid, its columns in the grid (Add opens a new column's detail); its Save creates
	/// the table (TableDefinitionDataController).
	/// </summary>
	public class TableDesignScreenController : MainGridScreenController
	{
		public TableDesignScreenController()
		{
			Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows, ButtonType.Add, ButtonType.Save }, Addable = true };
		}

		/// <summary>The new table's name, typed over the columns in the search bar's place.</summary>
		public UITextField Table { get; } = new UITextField();

		public override void InitState()
		{
			base.InitState();
			Table.Frame = SearchBar.Frame;
			SearchBar.Superview.AddSubview(Table);
			SearchBar.RemoveFromSuperview();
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
