/*
 * Declares the theming entry points: general and status-bar calls, a re-apply for a screen
 * controller, and ApplyTheme or ApplyBackground extensions for UIKit controls, plus a Tools class.
 * None of these bodies changes any view or state, so they can be called at any point and in any
 * order; the only work done is the null check on UIView. The tinting seen on alerts comes from
 * UIKitMixin's overloads for UIViewController and UIAlertAction, which are different receiver
 * types.
 */
using System.Collections.Generic;
using UIKit;
using ProgLib.Controllers.Screen;
namespace ProgLib.Instruments
{
	public static class ThemeManager
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyThemeGeneral()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyThemeToStatusBar()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ReApplyTheme(BaseScreenController screenController)
		{

		}

        #region UIKit extensions
		/// <summary>
		/// Extension overloads are chosen by the static type of the receiver: a UILabel variable
		/// picks the UILabel overload, but the same label held as UIView picks the UIView one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UINavigationBar navigationBar)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UISearchBar searchBar)
		{
		}

		/// <summary>
		/// Takes the appearance proxy, which UIKit applies to every bar button item, unlike the
		/// overload for a single item below.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplyTheme(this UIBarButtonItem.UIBarButtonItemAppearance barButtonItemAppearance)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIBarButtonItem barButtonItem)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIToolbar toolbar)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UILabel label)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIView view)
		{
			// Extension methods can be called on a null receiver, so this check is what stops a
			// null view here.
			if (view == null)
			{
				return;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ApplyBackground(this UIView view)
        {
            if (view == null)
            {
                return;
            }
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UITextField textField)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UIButton button)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ApplyTheme(this UISwitch @switch)
		{
		}
        #endregion
    }

	public class Tools
	{
		static Dictionary<string, UIColor> loadedColors;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Tools()
		{
		}
	}
}
