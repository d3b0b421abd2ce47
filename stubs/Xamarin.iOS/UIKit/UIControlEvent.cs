// Stand-in for UIKit.UIControlEvent (Xamarin.iOS): what the user does to a control.
using System;

namespace UIKit
{
	[Flags]
	public enum UIControlEvent : ulong
	{
		TouchUpInside = 1 << 6,
		ValueChanged = 1 << 12,
		EditingChanged = 1 << 17,
		EditingDidEnd = 1 << 18
	}
}
