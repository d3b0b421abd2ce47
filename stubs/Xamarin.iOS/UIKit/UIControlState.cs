// Stand-in for UIKit.UIControlState (Xamarin.iOS): the states a control's look is set for.
using System;

namespace UIKit
{
	[Flags]
	public enum UIControlState : ulong
	{
		Normal = 0,
		Highlighted = 1,
		Disabled = 2,
		Selected = 4
	}
}
