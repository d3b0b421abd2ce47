using System.Collections.Generic;
using System.Linq;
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

		/// <summary>
		/// The colour of a name in the colour tables (ColorNames), or of a "#RRGGBB" text; null for
		/// any other.
		/// </summary>
		public static UIColor GetColor(string color)
		{
			var hex = ProgLib.Instruments.ColorNames.ColorDictionaries?.Values.Select(names => names.GetValueOrDefault(color)).FirstOrDefault(h => h != null) ?? color;
			if (hex == null || hex.Length != 7 || hex[0] != '#' || !int.TryParse(hex.Substring(1), System.Globalization.NumberStyles.HexNumber, null, out int rgb))
				return null;
			return UIColor.FromRGB(rgb >> 16, (rgb >> 8) & 0xFF, rgb & 0xFF);
		}
	}
}
