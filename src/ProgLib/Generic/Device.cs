using UIKit;

namespace ProgLib.Generic
{
	/// <summary>
	/// The device the app runs on.
	/// </summary>
	public static class Device
	{
		public static bool IsTablet => UIDevice.CurrentDevice.UserInterfaceIdiom == UIUserInterfaceIdiom.Pad;
	}
}
