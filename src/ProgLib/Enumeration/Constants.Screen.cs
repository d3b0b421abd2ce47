using System;
using System.Linq;
using CoreGraphics;
using UIKit;

namespace ProgLib.Enumeration
{
	/// <summary>
	/// Names the app's own code shares; this part holds those of the screens.
	/// </summary>
	public partial class Constants
	{
		/// <summary>
		/// The size of the device's screen.
		/// </summary>
		public static CGSize ScreenSize => UIScreen.MainScreen.Bounds.Size;

		/// <summary>
		/// The colours of the screens' parts, at the places ConstantColor names.
		/// </summary>
		public static readonly UIColor[] Palette =
		{
			// ConstantColor.TableCellText: the text of a table's cells, as labels have it.
			UIColor.Black
		};

		/// <summary>
		/// Where the reference stands in the value, a list of names parted by commas: 1 for the
		/// first name, 2 for the second, and 0 when it is not there (case aside).
		/// </summary>
		public static int StringToReference(string value, string reference)
		{
			var names = (value ?? string.Empty).Split(',').Select(name => name.Trim()).ToList();
			return names.FindIndex(name => string.Equals(name, reference, StringComparison.OrdinalIgnoreCase)) + 1;
		}

		/// <summary>
		/// The member of the enum that the text names (case aside).
		/// </summary>
		public static T StringToReference<T>(string value) where T : struct, Enum
		{
			return Enum.Parse<T>(value, true);
		}

		public static class AppData
		{
			/// <summary>
			/// The states a button is drawn in.
			/// </summary>
			public enum ButtonStates
			{
				Normal,
				Disabled
			}
		}
	}
}
