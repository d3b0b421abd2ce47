using CoreGraphics;
using Foundation;
using UIKit;
using EvviVio.Enumeration;

namespace ProgLib.Helpers
{
	public static class TextExtension
	{
		/// <summary>
		/// The size the text takes in the font, as the measurer given finds it.
		/// </summary>
		public static CGSize StringSize(this string text, UIFont font, MeasurementType measurementType)
		{
			return new NSString(text ?? string.Empty).StringSize(font);
		}

		/// <summary>
		/// The font of a menu's items: the label size, half as big again for the large style.
		/// </summary>
		public static UIFont GetUIFont(this MenuStyle style)
		{
			return UIFont.SystemFontOfSize(style == MenuStyle.Large ? UIFont.LabelFontSize * 1.5 : UIFont.LabelFontSize);
		}
	}
}
