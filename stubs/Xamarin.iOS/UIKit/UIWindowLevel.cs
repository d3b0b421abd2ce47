// Stand-in for UIKit.UIWindowLevel (Xamarin.iOS): the levels windows are stacked at.
namespace UIKit
{
	public static class UIWindowLevel
	{
		public static readonly nfloat Normal = 0;

		public static readonly nfloat StatusBar = 1000;
	}
}
