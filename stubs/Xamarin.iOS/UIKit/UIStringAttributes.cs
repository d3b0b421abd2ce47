// Stand-in for UIKit.UIStringAttributes (Xamarin.iOS): the colour and font of a text.
namespace UIKit
{
	public class UIStringAttributes
	{
		public UIColor ForegroundColor { get; set; }

		public UIFont Font { get; set; }
	}
}
