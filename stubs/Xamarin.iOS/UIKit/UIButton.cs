// Stand-in for UIKit.UIButton (Xamarin.iOS): a button; Appearance holds the defaults set for
// every button.
using System.Collections.Generic;

namespace UIKit
{
	public class UIButton : UIView
	{
		public static new UIButtonAppearance Appearance { get; } = new UIButtonAppearance ();

		public class UIButtonAppearance : UIViewAppearance
		{
			readonly Dictionary<UIControlState, UIColor> titleColors = new Dictionary<UIControlState, UIColor> ();

			public virtual void SetTitleColor (UIColor color, UIControlState forState)
			{
				titleColors[forState] = color;
			}
		}

		readonly Dictionary<UIControlState, UIImage> images = new Dictionary<UIControlState, UIImage> ();

		public virtual void SetImage (UIImage image, UIControlState forState)
		{
			images[forState] = image;
		}
	}
}
