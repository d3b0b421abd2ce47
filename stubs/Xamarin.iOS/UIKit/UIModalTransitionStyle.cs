// Stand-in for UIKit.UIModalTransitionStyle (Xamarin.iOS): how a presented controller comes in.
namespace UIKit
{
	public enum UIModalTransitionStyle : long
	{
		CoverVertical = 0
	}
}
