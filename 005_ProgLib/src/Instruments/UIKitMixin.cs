using Foundation;
using UIKit;
using CoreGraphics;
using ObjCRuntime;
using EvviVio.Instruments;

namespace ProgLib.Instruments
{
	public static class UIKitMixin
	{
		// Used to try to free-up managed heap memory.
		// ref: http://stackoverflow.com/questions/31795827/xamarin-ios-some-strategies-resources-to-avoid-memory-warnings
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DisposeEx(this UIView view)
        {
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveAndDisposeChildSubViews(this UIView view)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void RemoveFromSuperviewAndDispose(this UIView view)
		{
		}

		// Special dispose interface
		public interface ISpecialDisposable
		{
			/// <summary>
			/// Because it is nested in a static class, implementers name it
			/// UIKitMixin.ISpecialDisposable. It does not extend IDisposable, so a using statement
			/// never calls it.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			void SpecialDispose();
		}
	}
}
