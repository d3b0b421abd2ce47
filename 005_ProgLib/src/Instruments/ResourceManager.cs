using UIKit;
using EvviVio.Instruments;
using EvviVio.Model.Translation;
using ProgLib.Controllers.Translation;
using CoreGraphics;
using ProgLib.Controllers.Screen;

namespace ProgLib.Instruments
{
	public static class ResourceManager
	{
		/// <summary>
		/// Only a static initializer or the static constructor of this class can assign this
		/// get-only property.
		/// </summary>
		public static UIDeviceOrientation CurrentOrientation
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get;
		}
	}
}
