// Stand-in for UIKit.UIColor (Xamarin.iOS): a colour holds its red, green, blue and alpha
// components, each from 0 to 1; it is also read and made as hue, saturation and brightness.
using System;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	/// <summary>
	/// Holds a colour as four components fixed when it is made; the named colours and the RGB,
	/// white and HSB factories all reduce to those components, and GetHSBA works hue, saturation
	/// and brightness back out of them, so an HSB colour is read back through RGB.
	/// </summary>
	public class UIColor : NSObject
	{
		readonly nfloat red, green, blue, alpha;

		public UIColor (nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
			this.alpha = alpha;
		}

		public static UIColor White { get; } = new UIColor (1, 1, 1, 1);

		public static UIColor Black { get; } = new UIColor (0, 0, 0, 1);

		/// <summary>Components from 0 to 255.</summary>
		public static UIColor FromRGBA (int red, int green, int blue, int alpha)
		{
			return new UIColor (red / 255.0, green / 255.0, blue / 255.0, alpha / 255.0);
		}

		public static UIColor LightGray { get; } = new UIColor (2 / 3.0, 2 / 3.0, 2 / 3.0, 1);

		public static UIColor DarkGray { get; } = new UIColor (1 / 3.0, 1 / 3.0, 1 / 3.0, 1);

		public static UIColor Clear { get; } = new UIColor (0, 0, 0, 0);

		public static UIColor FromWhiteAlpha (nfloat white, nfloat alpha)
		{
			return new UIColor (white, white, white, alpha);
		}

		/// <summary>Components from 0 to 255.</summary>
		public static UIColor FromRGB (int red, int green, int blue)
		{
			return FromRGBA (red, green, blue, 255);
		}

		/// <summary>Hue, saturation and brightness from 0 to 1, opaque.</summary>
		public static UIColor FromHSB (nfloat hue, nfloat saturation, nfloat brightness)
		{
			nfloat h = (hue - Math.Floor (hue)) * 6, f = h - Math.Floor (h);
			nfloat p = brightness * (1 - saturation), q = brightness * (1 - saturation * f), t = brightness * (1 - saturation * (1 - f));
			switch ((int)Math.Floor (h)) {
			case 0: return new UIColor (brightness, t, p, 1);
			case 1: return new UIColor (q, brightness, p, 1);
			case 2: return new UIColor (p, brightness, t, 1);
			case 3: return new UIColor (p, q, brightness, 1);
			case 4: return new UIColor (t, p, brightness, 1);
			default: return new UIColor (brightness, p, q, 1);
			}
		}

		public virtual UIColor ColorWithAlpha (nfloat alpha)
		{
			return new UIColor (red, green, blue, alpha);
		}

		public virtual CGColor CGColor {
			get { return new CGColor (red, green, blue, alpha); }
		}

		public virtual void GetRGBA (out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha)
		{
			red = this.red;
			green = this.green;
			blue = this.blue;
			alpha = this.alpha;
		}

		public virtual bool GetHSBA (out nfloat hue, out nfloat saturation, out nfloat brightness, out nfloat alpha)
		{
			nfloat max = Math.Max (red, Math.Max (green, blue)), min = Math.Min (red, Math.Min (green, blue)), range = max - min;
			brightness = max;
			saturation = max == 0 ? 0 : range / max;
			if (range == 0)
				hue = 0;
			else if (max == red)
				hue = ((green - blue) / range + 6) % 6 / 6;
			else if (max == green)
				hue = ((blue - red) / range + 2) / 6;
			else
				hue = ((red - green) / range + 4) / 6;
			alpha = this.alpha;
			return true;
		}
	}
}
