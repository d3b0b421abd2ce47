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

		/// <summary>
		/// The Plus edition. Nothing in the program sets it: it stays false.
		/// </summary>
		public bool IsPlus { get; set; }

		/// <summary>The screens that the data controllers open.</summary>
		public ProgLib.Generic.ViewFactory ViewFactory { get; } = new ProgLib.Generic.ViewFactory();
	}

	public class LayoutItem
	{
		public string TableImageName { get; set; }
	}
}
