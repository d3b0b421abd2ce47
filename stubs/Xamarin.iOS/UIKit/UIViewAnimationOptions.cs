// Stand-in for UIKit.UIViewAnimationOptions (Xamarin.iOS): how an animation runs.
using System;

namespace UIKit
{
	[Flags]
	public enum UIViewAnimationOptions : ulong
	{
		CurveEaseInOut = 0,
		TransitionCrossDissolve = 5 << 20
	}
}
