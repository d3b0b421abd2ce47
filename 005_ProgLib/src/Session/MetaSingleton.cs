namespace ProgLib.Session
{
	/// <summary>
	/// What the app's screens share while it runs: the bridge they reach (its credential, set at
	/// the start) and the layout's images.
	/// </summary>
	public class MetaSingleton
	{
		public static MetaSingleton Instance { get; } = new MetaSingleton();

		public EvviVio.Model.Database.Bridge CurrentCredential { get; set; }

		public LayoutItem LayoutItem { get; } = new LayoutItem();

		/// <summary>The app's server: where its help pages are.</summary>
		public EvviVio.Model.Database.Server Server { get; set; } = new EvviVio.Model.Database.Server();

		/// <summary>The app's screens that its menus open.</summary>
		public ViewFactory ViewFactory { get; } = new ViewFactory();
	}

	public class LayoutItem
	{
		public string TableImageName { get; set; }
	}
}
