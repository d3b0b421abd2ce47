using UIKit;
using ProgLib.Instruments;

namespace ProgLib.Themes
{
	/// <summary>
	/// The app's look as the dash's controls take it: the reverse of the highlight (white on the
	/// bar) is the bar's colour, over the tinted text.
	/// </summary>
	public class Dash : Theme
	{
		public UIColor ReverseHighlightColor => ProgLibApplication.CurrentApplication?.Theme?.BarColor;
	}
}
