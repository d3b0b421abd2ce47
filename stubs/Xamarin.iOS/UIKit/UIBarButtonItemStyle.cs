// Stand-in for UIKit.UIBarButtonItemStyle (Xamarin.iOS): how a bar button looks.
namespace UIKit
{
	public enum UIBarButtonItemStyle : long
	{
		Plain = 0
	}
}
