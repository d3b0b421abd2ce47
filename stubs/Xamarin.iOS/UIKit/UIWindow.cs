// Stand-in for UIKit.UIWindow (Xamarin.iOS): a window holds its root controller and its level;
// made key and visible, it is the application's key window, and a root that was not on screen
// appears.
using CoreGraphics;

namespace UIKit
{
	public class UIWindow : UIView
	{
		public UIWindow (CGRect frame) : base (frame)
		{
			Hidden = true;
		}

		public virtual UIViewController RootViewController { get; set; }

		public virtual bool IsKeyWindow {
			get { return UIApplication.SharedApplication.KeyWindow == this; }
		}

		public virtual void MakeKeyAndVisible ()
		{
			UIApplication.SharedApplication.KeyWindow = this;
			if (Hidden)
				RootViewController?.Appear (false);
			Hidden = false;
		}

		public virtual nfloat WindowLevel { get; set; } = UIWindowLevel.Normal;
	}
}
