// Stand-in for UIKit.UIControl (Xamarin.iOS): a view the user works, as a button. A touch is
// played by SendActionForControlEvents, which raises the events of what was done.
using CoreGraphics;
using System;

namespace UIKit
{
	public class UIControl : UIView
	{
		public UIControl ()
		{
		}

		public UIControl (CGRect frame) : base (frame)
		{
		}

		public event EventHandler TouchUpInside;

		public virtual bool Enabled { get; set; } = true;

		public virtual void SendActionForControlEvents (UIControlEvent events)
		{
			if (Enabled && events.HasFlag (UIControlEvent.TouchUpInside))
				TouchUpInside?.Invoke (this, EventArgs.Empty);
		}
	}
}
