// Stand-in for Syncfusion.SfBusyIndicator.iOS.SFBusyIndicatorAnimationType: the busy indicator's
// animations (those the code names).
namespace Syncfusion.SfBusyIndicator.iOS
{
	public enum SFBusyIndicatorAnimationType
	{
		HalfCircle
	}
}
