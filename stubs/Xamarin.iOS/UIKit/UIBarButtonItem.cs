// Stand-in for UIKit.UIBarButtonItem (Xamarin.iOS): a button on a bar; Appearance holds the
// defaults set for every bar button item.
using System.Collections.Generic;
using Foundation;

namespace UIKit
{
	public class UIBarButtonItem : NSObject
	{
		public static UIBarButtonItemAppearance Appearance { get; } = new UIBarButtonItemAppearance ();

		public class UIBarButtonItemAppearance
		{
			readonly Dictionary<UIControlState, UIStringAttributes> titleTextAttributes = new Dictionary<UIControlState, UIStringAttributes> ();

			public virtual UIColor TintColor { get; set; }

			public virtual void SetTitleTextAttributes (UIStringAttributes attributes, UIControlState state)
			{
				titleTextAttributes[state] = attributes;
			}
		}
	}
}
