// Stand-in for UIKit.UITapGestureRecognizer (Xamarin.iOS): what a tap on its view does. A tap is
// played by Tap.
using System;
using Foundation;

namespace UIKit
{
	public class UITapGestureRecognizer : NSObject
	{
		readonly Action action;

		public UITapGestureRecognizer (Action action)
		{
			this.action = action;
		}

		public virtual nint NumberOfTapsRequired { get; set; } = 1;

		public void Tap ()
		{
			action ();
		}
	}
}
