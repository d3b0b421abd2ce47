using CoreGraphics;
using UIKit;
using EvviVio.Enumeration;
using EvviVio.Model.Screens;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;
using ProgLib.Session;

namespace ProgLib.Generic
{
	/// <summary>
	/// The screens that the data controllers and menus open (MetaSingleton.ViewFactory), each new;
	/// the screen on top and the login's state.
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

		/// <summary>The configuration: the app's preferences, as their detail.</summary>
		public UIViewController ConfigurationScreenController
			=> new PreferencesDetailScreenController { Data = ProgLibApplication.CurrentApplication.Preferences };

		/// <summary>The screen on top of the app's navigation.</summary>
		public BaseScreenController BurgerScreenController
			=> ((UINavigationController)ProgLibApplication.CurrentApplication.Window.RootViewController).TopViewController as BaseScreenController;

		/// <summary>The login's state.</summary>
		public LayoutMigrationController LayoutMigrationController { get; } = new LayoutMigrationController();
	}
}
