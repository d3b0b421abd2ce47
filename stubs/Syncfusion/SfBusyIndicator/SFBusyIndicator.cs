// Stand-in for Syncfusion.SfBusyIndicator.iOS.SFBusyIndicator: a view that shows an animation and
// a title while work goes on. It holds its settings; Show and Hide make it visible or not; nothing
// is drawn.
using CoreGraphics;
using UIKit;

namespace Syncfusion.SfBusyIndicator.iOS
{
	public class SFBusyIndicator : UIView
	{
		public SFBusyIndicator (CGRect frame) : base (frame)
		{
			Hidden = true;
		}

		public SFBusyIndicatorAnimationType AnimationType { get; set; }

		public nfloat ViewBoxWidth { get; set; }

		public nfloat ViewBoxHeight { get; set; }

		public UIColor TextColor { get; set; }

		public string Title { get; set; }

		public bool EnableAnimation { get; set; }

		public bool IsVisible { get; set; }

		public void Show ()
		{
			Hidden = false;
		}

		public void Hide ()
		{
			Hidden = true;
		}
	}
}
