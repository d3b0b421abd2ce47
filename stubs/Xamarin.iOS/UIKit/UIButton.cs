// Stand-in for UIKit.UIButton (Xamarin.iOS): a button, its title, colours and images for each
// state; Appearance holds the defaults set for every button.
using System.Collections.Generic;
using CoreGraphics;

namespace UIKit
{
	/// <summary>
	/// Keeps each title, title colour, image and background image per control state in its own
	/// dictionary, and only the titles can be read back.
	/// </summary>
	public class UIButton : UIControl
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

		public UIButton ()
		{
		}

		public UIButton (CGRect frame) : base (frame)
		{
		}

		readonly Dictionary<UIControlState, string> titles = new Dictionary<UIControlState, string> ();
		readonly Dictionary<UIControlState, UIColor> titleColors = new Dictionary<UIControlState, UIColor> ();
		readonly Dictionary<UIControlState, UIImage> backgroundImages = new Dictionary<UIControlState, UIImage> ();

		public virtual void SetTitle (string title, UIControlState forState)
		{
			titles[forState] = title;
		}

		/// <summary>
		/// A state with no title of its own gives null in this stub, unlike UIKit, which falls back
		/// to the title set for the normal state.
		/// </summary>
		public virtual string Title (UIControlState state)
		{
			return titles.TryGetValue (state, out string title) ? title : null;
		}

		public virtual void SetTitleColor (UIColor color, UIControlState forState)
		{
			titleColors[forState] = color;
		}

		public virtual void SetBackgroundImage (UIImage image, UIControlState forState)
		{
			backgroundImages[forState] = image;
		}

		public virtual UIEdgeInsets ContentEdgeInsets { get; set; }
	}
}
