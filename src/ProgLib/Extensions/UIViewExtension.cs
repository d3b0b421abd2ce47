using System.Runtime.CompilerServices;
using UIKit;

namespace ProgLib.Extensions
{
	public static class UIViewExtension
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void FillParent(this UIView subView)
		{
			// Precondition: the view must already have a superview; otherwise parent is null and
			// the next anchor call throws.
			UIView parent = subView.Superview;
			// Without this, autoresizing-mask constraints would conflict with the four edge
			// constraints.
			subView.TranslatesAutoresizingMaskIntoConstraints = false;
			subView.TopAnchor.ConstraintEqualTo(parent.TopAnchor).Active = true;
			subView.LeftAnchor.ConstraintEqualTo(parent.LeftAnchor).Active = true;
			subView.RightAnchor.ConstraintEqualTo(parent.RightAnchor).Active = true;
			subView.BottomAnchor.ConstraintEqualTo(parent.BottomAnchor).Active = true;
		}

		/// <summary>
		/// Styles a server kind's control by the app's theme: a text's colour is the theme's tint;
		/// a field's span takes the label colour, a row the bar colour, as background.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetStyle(this UIView view, ProgLib.Controls.ControlType controlType, string themeScheme, string style)
		{
			var theme = ProgLibApplication.CurrentApplication?.Theme;
			if (theme == null)
				return;
			if (view is UILabel label)
				label.TextColor = theme.TintColor;
			else if (view is UITextField field)
				field.TextColor = theme.TintColor;
			view.BackgroundColor = style == ProgLib.Instruments.Theme.PropControlSpan ? theme.LabelColor : theme.BarColor;
		}

		/// <summary>
		/// A scroll view added to the view, the view's size.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UIScrollView AddScrollView(this UIView view)
		{
			var scrollView = new UIScrollView(view.Bounds);
			view.AddSubview(scrollView);
			return scrollView;
		}

	}
}
