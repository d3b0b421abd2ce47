using UIKit;
using EvviVio.Messages;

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

		/// <summary>
		/// The host's label size, used by text fields and the navigation title.
		/// </summary>
		public static nfloat LabelFontSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return UIFont.LabelFontSize; }
		}

		/// <summary>
		/// The host's small system size, used by labels.
		/// </summary>
		public static nfloat SmallFontSize
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return UIFont.SmallSystemFontSize; }
		}

		/// <summary>
		/// The alerts' titles and button, in the language of EvviVio.Messages.
		/// </summary>
		public static string ErrorString
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Resources.error; }
		}

		public static string MessageString
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Resources.information; }
		}

		public static string OkButtonText
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return Resources.ok; }
		}
	}
}
