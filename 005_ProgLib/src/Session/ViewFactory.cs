using UIKit;
using ProgLib.Bridge;
using ProgLib.Controllers.Detail;
using ProgLib.Controllers.Screen;

namespace ProgLib.Session
{
	/// <summary>
	/// The app's screens that its menus open: the configuration (the preferences), the screen on
	/// top of the app's navigation, and the login's state.
	/// </summary>
	public class ViewFactory
	{
		public UIViewController ConfigurationScreenController
			=> new PreferencesDetailScreenController { Data = ProgLibApplication.CurrentApplication.Preferences };

		public BaseScreenController BurgerScreenController
			=> ((UINavigationController)ProgLibApplication.CurrentApplication.Window.RootViewController).TopViewController as BaseScreenController;

		public LayoutMigrationController LayoutMigrationController { get; } = new LayoutMigrationController();
	}

	/// <summary>
	/// The login's state: read-only (logged out) while the bridge has no token.
	/// </summary>
	public class LayoutMigrationController
	{
		public bool IsReadOnly => string.IsNullOrEmpty(BridgeCaller.Token);

		public void ProcessLogOut()
		{
			BridgeCaller.Token = null;
		}
	}
}
