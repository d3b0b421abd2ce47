using Foundation;

namespace ProgLib
{
	/// <summary>
	/// Where the app's files are.
	/// </summary>
	public static class ProgEventsLogger
	{
		/// <summary>
		/// The folder of the app bundle's resources (images by theme, under the theme's name).
		/// </summary>
		public static string ResourcesPath()
		{
			return NSBundle.MainBundle.ResourcePath;
		}
	}
}
