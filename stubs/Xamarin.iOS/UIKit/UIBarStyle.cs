// Stand-in for UIKit.UIBarStyle (Xamarin.iOS): how a bar looks.
namespace UIKit
{
	public enum UIBarStyle : long
	{
		Default,
		Black
	}
}
