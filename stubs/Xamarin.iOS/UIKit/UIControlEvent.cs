// Stand-in for UIKit.UIControlEvent (Xamarin.iOS): what the user does to a control.
using System;

namespace UIKit
{
	[Flags]
	public enum UIControlEvent : ulong
	{
		TouchUpInside = 1 << 6
	}
}
