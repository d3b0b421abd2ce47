// Stand-in for UIKit.UITableViewCell (Xamarin.iOS): a row of a table view, its text label and the
// view its content goes in.
using CoreGraphics;

namespace UIKit
{
	public class UITableViewCell : UIView
	{
		UIView contentView;
		UILabel textLabel;

		public UITableViewCell ()
		{
		}

		public UITableViewCell (CGRect frame) : base (frame)
		{
		}

		public virtual UIView ContentView {
			get { return contentView ??= new UIView (Bounds); }
		}

		public virtual UILabel TextLabel {
			get { return textLabel ??= new UILabel (); }
		}
	}
}
