/*
 * Settings menu with three items. The first moves to the configuration screen with a
 * cross-dissolve, and Login fetches a token under a progress overlay. Logout clears the burger
 * screen's actions and logs out; if the layout migration controller is read-only, it shows an
 * already-logged-out alert instead. Login and Logout share one ServerDataController made with the
 * menu.
 */
using BrideDex.MacrosLib;
using ProgLib.Bridge;
using ProgLib.Helpers;
using ProgLib.Controllers.Data;
using ProgLib.Controllers.Screen;
using ProgLib.Session;
using UIKit;

namespace ProgLib.Generic
{
	public class PopupSettings : PopupMenu
	{ 
		public PopupSettings(BaseScreenController screenController)
			: base(screenController)
		{
			AddPopupItem("\ue606", "Button-Settings_32x32.png", (popupitem) =>
			{
				TransitionHelper.TransitionToScreenController(screenController, MetaSingleton.Instance.ViewFactory.ConfigurationScreenController, UIViewAnimationOptions.TransitionCrossDissolve);
			});


			var dataController = new ServerDataController();
			AddPopupItem("Login", null, (popupitem) =>
			{
				dataController.SetLayout();
				// The progress overlay is closed on the main thread first; a fault, which the main
				// thread's continuation passes over, closes it and shows its message as an alert.
				ProgressHelper.Process(Utilities.UILocalize("Menu.Login"),
										async () => await dataController.GetTokenAsync()
										.ContinueOnMainThread(_ =>
										{
											ProgressHelper.Close();
										})
										.ContinueOnAnyThread(t =>
							{
								if (t.IsFaulted)
								{
									ProgressHelper.Close();
									PlatformClient.Instance.ShowAlert(t.Exception.Message);
								}
								else t.Wait();
							})
				);
			});
			AddPopupItem("Logout", null, (popupitem) =>
			{
				// SetLayout runs both before and after the logout step.
				dataController.SetLayout();
				MetaSingleton.Instance.ViewFactory.BurgerScreenController.ClearActions();
                var layoutMigrationController = MetaSingleton.Instance.ViewFactory.LayoutMigrationController;
				if (layoutMigrationController.IsReadOnly)
					PlatformClient.Instance.ShowAlert(Utilities.UILocalize("Login.alreadyLoggedOut"));
				else layoutMigrationController.ProcessLogOut();
				dataController.SetLayout();
			});
		}
	}
}
