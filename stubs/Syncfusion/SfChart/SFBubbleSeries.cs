// Stand-in for Syncfusion.SfChart.iOS.SFBubbleSeries: a series of bubbles.
namespace Syncfusion.SfChart.iOS
{
	public class SFBubbleSeries : SFXyDataSeries
	{
	}
}
