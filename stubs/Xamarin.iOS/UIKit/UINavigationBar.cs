// Stand-in for UIKit.UINavigationBar (Xamarin.iOS): the bar over the screens; Appearance holds
// the defaults set for every navigation bar; its colour and its top screen's item.
namespace UIKit
{
	public class UINavigationBar : UIView
	{
		public static new UINavigationBarAppearance Appearance { get; } = new UINavigationBarAppearance ();

		public class UINavigationBarAppearance : UIViewAppearance
		{
			public virtual UIStringAttributes TitleTextAttributes { get; set; }
		}

		public virtual bool Translucent { get; set; } = true;

		public virtual UIStringAttributes TitleTextAttributes { get; set; }

		public virtual UIColor BarTintColor { get; set; }

		internal UINavigationController Controller { get; set; }

		/// <summary>The item of the screen on top of the bar's navigation controller.</summary>
		public virtual UINavigationItem TopItem => Controller?.TopViewController?.NavigationItem;
	}
}
