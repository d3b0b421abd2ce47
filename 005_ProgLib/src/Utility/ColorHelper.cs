using UIKit;

namespace ProgLib.Utility
{
	/// <summary>
	/// Images for the buttons.
	/// </summary>
	public static class ColorHelper
	{
		/// <summary>
		/// The image of that name in the app's bundle.
		/// </summary>
		public static UIImage GetImage(string image)
		{
			return UIImage.FromBundle(image);
		}
	}
}
