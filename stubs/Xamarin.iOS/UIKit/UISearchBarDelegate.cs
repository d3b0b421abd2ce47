// Stand-in for UIKit.UISearchBarDelegate (Xamarin.iOS): what a search bar tells of its user's
// typing and of the Cancel tap.
using Foundation;

namespace UIKit
{
	public class UISearchBarDelegate : NSObject
	{
		public virtual void TextChanged (UISearchBar searchBar, string searchText)
		{
		}

		public virtual void CancelButtonClicked (UISearchBar searchBar)
		{
		}
	}
}
