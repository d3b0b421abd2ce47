// Stand-in for UIKit.UISearchBar (Xamarin.iOS): a search field (its text field read by key), its
// text and its Cancel button. The user's typing and the Cancel tap are told to the delegate
// (TextChanged, CancelButtonClicked).
using CoreGraphics;

namespace UIKit
{
	public class UISearchBar : UIView
	{
		public UISearchBar ()
		{
		}

		public UISearchBar (CGRect frame) : base (frame)
		{
		}

		/// <summary>The search field inside the bar (read by key, "searchField").</summary>
		readonly UITextField searchField = new UITextField ();

		public virtual UISearchBarDelegate Delegate { get; set; }

		public virtual string Text { get; set; }

		public virtual bool ShowsCancelButton { get; set; }
	}
}
