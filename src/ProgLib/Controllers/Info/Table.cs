using UIKit;

namespace ProgLib.Controllers.Info
{
	/// <summary>
	/// The colours of the buttons on a table's screens: white keys with dark titles.
	/// </summary>
	public static class Table
	{
		public static UIColor BtnColor { get; } = UIColor.White;

		public static UIColor BtnTextColor { get; } = UIColor.Black;
	}
}
