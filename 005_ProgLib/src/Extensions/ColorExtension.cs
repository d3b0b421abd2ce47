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
    }
}
