// Stand-in for UIKit.UIView (Xamarin.iOS): a view holds its frame, colour and visibility;
// nothing is drawn. Appearance holds the defaults set for every view.
using System.Collections.Generic;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIView : NSObject
	{
		public UIView ()
		{
		}

		public UIView (CGRect frame)
		{
			Frame = frame;
		}

		public static UIViewAppearance Appearance { get; } = new UIViewAppearance ();

		public virtual CGRect Frame { get; set; }

		public virtual UIColor BackgroundColor { get; set; }

		public virtual bool Hidden { get; set; }

		public class UIViewAppearance
		{
			public virtual UIColor BackgroundColor { get; set; }

			public virtual UIColor TintColor { get; set; }
		}

		readonly List<UIView> subviews = new List<UIView> ();

		public virtual UIView Superview { get; private set; }

		public virtual UIView[] Subviews {
			get { return subviews.ToArray (); }
		}

		public virtual UIColor TintColor { get; set; }

		public virtual bool TranslatesAutoresizingMaskIntoConstraints { get; set; } = true;

		public NSLayoutYAxisAnchor TopAnchor {
			get { return new NSLayoutYAxisAnchor (this, "Top"); }
		}

		public NSLayoutXAxisAnchor LeftAnchor {
			get { return new NSLayoutXAxisAnchor (this, "Left"); }
		}

		public NSLayoutXAxisAnchor RightAnchor {
			get { return new NSLayoutXAxisAnchor (this, "Right"); }
		}

		public NSLayoutYAxisAnchor BottomAnchor {
			get { return new NSLayoutYAxisAnchor (this, "Bottom"); }
		}

		public virtual void AddSubview (UIView view)
		{
			view.RemoveFromSuperview ();
			subviews.Add (view);
			view.Superview = this;
		}

		public virtual void RemoveFromSuperview ()
		{
			Superview?.subviews.Remove (this);
			Superview = null;
		}
	}
}
