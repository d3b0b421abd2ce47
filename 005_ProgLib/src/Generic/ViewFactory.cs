using CoreGraphics;
using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Screen;

namespace ProgLib.Generic
{
	/// <summary>
	/// The screens that the data controllers open (MetaSingleton.ViewFactory), each new.
	/// </summary>
	public class ViewFactory
	{
		/// <summary>The table designer of the Plus edition.</summary>
		public TableDesignScreenController TableDesignScreenController => new TableDesignScreenController();

		/// <summary>The create-table screen: the table designer.</summary>
		public TableDesignScreenController CreateTableScreenController => new TableDesignScreenController();

		/// <summary>The grid a script's result shows in, its rows' layout its only button.</summary>
		public GridScreenController ScriptTableViewController => new MainGridScreenController { Screen = new ScreenData { ButtonsType = new[] { ButtonType.Rows } } };

		/// <summary>The size a popup starts at.</summary>
		public CGSize PopupRectangleSize => new CGSize(600, 400);
	}
}
