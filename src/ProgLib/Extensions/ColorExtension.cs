using System;
using System.Runtime.CompilerServices;
using UIKit;

namespace ProgLib.Extensions
{
	/// <summary>
	/// Color helpers; the shared Random is created once, when the type initializes.
	/// </summary>
	public static class ColorExtension
	{
		private static readonly Random Random = new Random();

		[MethodImpl(MethodImplOptions.NoInlining)]
		static ColorExtension()
		{
		}

		/// <summary>
		/// The colour lightened by the amount given, from 0 (as it is) to 1 (white); its alpha
		/// stays.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UIColor HighlightColor(this UIColor color, float amount)
		{
			color.GetRGBA(out nfloat red, out nfloat green, out nfloat blue, out nfloat alpha);
			return new UIColor(red + (1 - red) * amount, green + (1 - green) * amount, blue + (1 - blue) * amount, alpha);
		}
    }
}
