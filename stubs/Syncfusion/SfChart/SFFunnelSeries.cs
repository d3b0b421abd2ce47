// Stand-in for Syncfusion.SfChart.iOS.SFFunnelSeries: a funnel.
namespace Syncfusion.SfChart.iOS
{
	public class SFFunnelSeries : SFTriangularSeries
	{
	}
}
