// Stand-in for UIKit.UIAlertAction (Xamarin.iOS): an alert's button, its title, style and
// handler. Tap plays the user's tap on it.
using System;
using Foundation;

namespace UIKit
{
	public class UIAlertAction : NSObject
	{
		Action<UIAlertAction> handler;

		/// <summary>The title's colour, which the host keeps to itself; set by key ("titleTextColor").</summary>
		UIColor titleTextColor;

		public static UIAlertAction Create (string title, UIAlertActionStyle style, Action<UIAlertAction> handler)
		{
			return new UIAlertAction { Title = title, Style = style, handler = handler };
		}

		public virtual string Title { get; private set; }

		public virtual UIAlertActionStyle Style { get; private set; }

		internal UIAlertController Controller { get; set; }

		/// <summary>The user taps the button: its alert is dismissed, then its handler runs.</summary>
		public void Tap ()
		{
			Controller?.DismissViewController (true, null);
			handler?.Invoke (this);
		}
	}
}
