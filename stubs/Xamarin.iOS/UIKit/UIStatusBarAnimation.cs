// Stand-in for UIKit.UIStatusBarAnimation (Xamarin.iOS): how the status bar changes.
namespace UIKit
{
	public enum UIStatusBarAnimation : long
	{
		None
	}
}
