// Stand-in for CoreGraphics.CGGradientDrawingOptions (Xamarin.iOS): whether a gradient's end
// colours fill on past its start and end points.
using System;

namespace CoreGraphics
{
	[Flags]
	public enum CGGradientDrawingOptions
	{
		None = 0
	}
}
