// Stand-in for UIKit.UIBarButtonItem (Xamarin.iOS): a button on a bar, a system one, an image or
// a view of its own; Appearance holds the defaults set for every bar button item. Tap plays the
// user's tap on it.
using System;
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

		public UIBarButtonItem ()
		{
		}

		public UIBarButtonItem (UIBarButtonSystemItem systemItem)
		{
			SystemItem = systemItem;
		}

		public UIBarButtonItem (UIBarButtonSystemItem systemItem, EventHandler handler) : this (systemItem)
		{
			Clicked += handler;
		}

		public UIBarButtonItem (UIView customView)
		{
			CustomView = customView;
		}

		public UIBarButtonItem (UIImage image, UIBarButtonItemStyle style, EventHandler handler)
		{
			Image = image;
			Style = style;
			Clicked += handler;
		}

		public UIBarButtonItem (string title, UIBarButtonItemStyle style, EventHandler handler)
		{
			Title = title;
			Style = style;
			Clicked += handler;
		}

		public event EventHandler Clicked;

		public virtual string Title { get; set; }

		public virtual UIBarButtonSystemItem SystemItem { get; }

		public virtual UIImage Image { get; set; }

		public virtual UIBarButtonItemStyle Style { get; set; }

		public virtual UIView CustomView { get; set; }

		public virtual nfloat Width { get; set; }

		public virtual UIColor TintColor { get; set; }

		/// <summary>The user taps the item.</summary>
		public void Tap ()
		{
			Clicked?.Invoke (this, EventArgs.Empty);
		}
	}
}
