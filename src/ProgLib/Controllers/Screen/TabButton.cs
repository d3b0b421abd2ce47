using System;
using UIKit;

namespace ProgLib.Controllers.Screen
{
	/// <summary>
	/// A tab's button: its title in a text field that renames the tab when its editing ends, and
	/// its look. Click, Delete and Rename tell the multi-tab screen.
	/// </summary>
	public class TabButton : UIView
	{
		public TabButton()
		{
			AddSubview(TextField);
			TextField.EditingDidEnd += (sender, e) => Rename?.Invoke(this, e);
		}

		public UITextField TextField { get; } = new UITextField();

		public string Title
		{
			get => TextField.Text;
			set => TextField.Text = value;
		}

		public event EventHandler Click;
		public event EventHandler Delete;
		public event EventHandler Rename;

		public UIColor HighlightColor { get; set; }
		public UIColor SelectedTabBorderColor { get; set; }
		public string DeleteButtonImage { get; set; }
	}

	/// <summary>
	/// The widths in the tab bar: the add button's, the space after it and a fixed first tab's.
	/// </summary>
	public static class TabView
	{
		public const double AddButtonWidth = 44;
		public const double OffSetSpace = 8;
		public const double StickTabWidth = 120;
	}
}
