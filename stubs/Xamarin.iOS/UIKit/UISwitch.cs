// Stand-in for UIKit.UISwitch (Xamarin.iOS): an on/off control.
using CoreGraphics;

namespace UIKit
{
	public class UISwitch : UIControl
	{
		public UISwitch ()
		{
		}

		public UISwitch (CGRect frame) : base (frame)
		{
		}

		public virtual bool On { get; set; }
	}
}
