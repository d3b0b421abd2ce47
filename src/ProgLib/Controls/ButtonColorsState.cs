using CoreGraphics;
using UIKit;
using ProgLib.Enumeration;

namespace ProgLib.Controls
{
	/// <summary>
	/// The backgrounds of the buttons in their states, and the theme their images are in.
	/// </summary>
	public static class ButtonColorsState
	{
		/// <summary>
		/// The folder, under the resources, of the images of the app's theme.
		/// </summary>
		public const string NightLuck = "NightLuck";

		/// <summary>
		/// A background of the height given, one point wide to be stretched: its upper half in the
		/// first colour, its lower half in the second, with a line of one point along its top in the
		/// third and along its bottom in the fourth (none where that colour is null).
		/// </summary>
		public static UIImage CreateBgImageFixHeight(int height, UIColor color, UIColor bottomColor, UIColor lineColor, UIColor bottomLineColor)
		{
			UIGraphics.BeginImageContext(new CGSize(1, height));
			var context = UIGraphics.GetCurrentContext();
			context.SetFillColor(color.CGColor);
			context.FillRect(new CGRect(0, 0, 1, height / 2));
			context.SetFillColor(bottomColor.CGColor);
			context.FillRect(new CGRect(0, height / 2, 1, height - height / 2));
			if (lineColor != null)
			{
				context.SetFillColor(lineColor.CGColor);
				context.FillRect(new CGRect(0, 0, 1, 1));
			}
			if (bottomLineColor != null)
			{
				context.SetFillColor(bottomLineColor.CGColor);
				context.FillRect(new CGRect(0, height - 1, 1, 1));
			}
			var image = UIGraphics.GetImageFromCurrentImageContext();
			UIGraphics.EndImageContext();
			return image;
		}

		/// <summary>
		/// The theme's image of that name, for a button on the inverted (dark) bar.
		/// </summary>
		public static UIImage CreateInvertImageFromFile(string name)
		{
			return UIImage.FromFile(ProgEventsLogger.ResourcesPath() + "/" + NightLuck + "/" + name + ".png");
		}

		/// <summary>
		/// As above, for a button in the state given: a disabled one is drawn at half its alpha.
		/// </summary>
		public static UIImage CreateBgImageFixHeight(int height, UIColor color, UIColor bottomColor, Constants.AppData.ButtonStates state)
		{
			nfloat alpha = state == Constants.AppData.ButtonStates.Disabled ? (nfloat)0.5 : 1;
			return CreateBgImageFixHeight(height, color.ColorWithAlpha(alpha), bottomColor.ColorWithAlpha(alpha), null, null);
		}
	}
}
