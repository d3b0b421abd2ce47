// Stand-in for UIKit.UIReturnKeyType (Xamarin.iOS): what the keyboard's return key says.
namespace UIKit
{
	public enum UIReturnKeyType
	{
		Default,
		Go,
		Done
	}
}
