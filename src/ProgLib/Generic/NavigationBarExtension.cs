using UIKit;

namespace ProgLib.Generic
{
	public static class NavigationBarExtension
	{
		/// <summary>The bar takes the colour, as the screens' content has it.</summary>
		public static void SetColors(this UINavigationBar navigationBar, UIColor color)
		{
			navigationBar.BarTintColor = color;
		}
	}
}
