using System.IO;
using UIKit;
using EvviVio.Messages;
using EvviVio.Model.Database;
using ProgLib.Controllers.Screen;
using ProgLib.Instruments;

namespace ProgLib
{
	/// <summary>
	/// Application delegate that holds the theme, preferences and bridge URLs used by the rest of
	/// the library.
	/// </summary>
	public class ProgLibApplication : UIApplicationDelegate
	{
		#region Fields

		private static ProgLibApplication currentApplication;
		private UIWindow window;
		private string urlBridge;
		private string urlBridgeMatrix;
		private Preferences preferences;
		private Theme theme;

		#endregion

		#region Properties

		/// <summary>
		/// A file that a screen posts to be created is named in the file browser, over the screen
		/// on top of the window's navigation; it is then written where the user saved it, under the
		/// extension it has.
		/// </summary>
		static ProgLibApplication ()
		{
			MessageToPost.Register(ProgMessages.CreateFile, file =>
			{
				var fileInfo = (EvviVio.Model.Gui.FileInfo)file;
				((OrientationScreenController)((UINavigationController)currentApplication.Window.RootViewController).TopViewController)
					.ShowFileBrowser(ProgLib.Enumerations.FileBrowserType.Save, fileInfo.FileName, saved =>
					{
						fileInfo.FileName = Path.ChangeExtension(saved.LocalFileName, null);
						fileInfo.Delegate();
					});
			});
			// A web page is exported by mail, its address as the mail's text, once the screen that
			// sends it has closed.
			MessageToPost.Register(ProgMessages.TableExport, page =>
			{
				var screen = (OrientationScreenController)((UINavigationController)currentApplication.Window.RootViewController).TopViewController;
				screen.BeginInvokeOnMainThread(() => MailSender.SendMail(((WebPageObject)page).Url, ((WebPageObject)page).Url, screen));
			});
			// The changes a screen makes to the local database's records are applied to it.
			MessageToPost.Register(ProgMessages.DatabaseChanges, changes =>
			{
				foreach (var change in ((DatabaseChangesPackage)changes).Bridges ?? new())
					if (change.ProgEvent == EvviVio.Enumeration.ProgEvent.Edit && change.Data is EvviVio.Model.Database.Bridge bridge)
						EvviVio.Database.Repository.UpdateBridge(bridge);
			});
		}

		public ProgLibApplication ()
		{
			// Each new instance replaces the static reference, so CurrentApplication is the last
			// one constructed unless it is set explicitly.
			currentApplication = this;
		}

		/// <summary>How the app shows a date and time.</summary>
		public const string DateTimeFormatString = "yyyy-MM-dd HH:mm";

		public static ProgLibApplication CurrentApplication {
			get { return currentApplication; }
			set { currentApplication = value; }
		}

		public override UIWindow Window {
			get { return window; }
			set { window = value; }
		}

		public string UrlBridge {
			get { return urlBridge; }
			set { urlBridge = value; }
		}

		public string UrlBridgeMatrix {
			set { urlBridgeMatrix = value; }
		}

		/// <summary>
		/// Theme must be assigned before these colour getters are read, because they pass straight
		/// through without a null check.
		/// </summary>
		public UIColor TintColor {
			get { return theme.TintColor; }
		}

		public UIColor BarColor {
			get { return theme.BarColor; }
		}

		public UIColor ImageColor {
			get { return theme.ImageColor; }
		}

		public UIColor TilesColor {
			get { return theme.TilesColor; }
		}

		public Preferences Preferences {
			get { return preferences; }
			set { preferences = value; }
		}

		public Theme Theme {
			get { return theme; }
			set { theme = value; }
		}

		public string PackageName {
			get {
				// This default is used when preferences are unset or their PackageName is null or
				// empty.
				string packageName = "Wlib.Files.WlibActivity.view";

				if (preferences != null)
				if (!string.IsNullOrEmpty(preferences.PackageName))
					packageName = preferences.PackageName;

				return packageName;
			}
		}

		#endregion

		#region Methods

		public override void OnResignActivation (UIApplication application)
		{
		}

		public override void DidEnterBackground (UIApplication application)
		{
		}

		public override void WillEnterForeground (UIApplication application)
		{
		}

		public override void OnActivated (UIApplication application)
		{
		}

		public override void WillTerminate (UIApplication application)
		{
		}

		#endregion
	}
}
