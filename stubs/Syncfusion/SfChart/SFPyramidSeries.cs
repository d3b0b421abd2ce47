// Stand-in for Syncfusion.SfChart.iOS.SFPyramidSeries: a pyramid.
namespace Syncfusion.SfChart.iOS
{
	public class SFPyramidSeries : SFTriangularSeries
	{
	}
}
